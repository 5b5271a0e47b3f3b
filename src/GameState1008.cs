using System;
using System.Collections.Generic;

/// <summary>
/// The field names and types match those in GameState, so BinaryFormatter data is read by the same
/// names. This layout has no MapFog, shopsSpecialRestock, NapNetwork, CurrentBed, SaveTime,
/// TimePlayed or OriginalVersion.
/// </summary>
[Serializable]
public class GameState1008
{
    public List<int> catSnaps = new List<int>();

    public float[] currentPosition = new float[3];
    public string currentScene;
    public Dictionary<string, int> inventory = new Dictionary<string, int>();

    // indicates whether a note is unlocked by the player.
    public Dictionary<INote, bool> Notes = new Dictionary<INote, bool>();
    public string DialogueSaveData;

    // these are the info to initialize the cat.
    public cat catSpecs;

    /// <summary>
    /// Shop name, then item name, then count, as in GameState.
    /// </summary>
    public Dictionary<string, Dictionary<string, int>> shops = new Dictionary<string, Dictionary<string, int>>();
    public Dictionary<string, Dictionary<string, int>> shopsSpecial = new Dictionary<string, Dictionary<string, int>>();
    public Dictionary<string, Dictionary<string, int>> restock = new Dictionary<string, Dictionary<string, int>>();

    // saving which cats are in the party.
    public List<CombatantSerializable> combatants = new List<CombatantSerializable>();

    // the mode of the game (explore ect...)
    public string mode;
    public int shinies;
    // Booleans for general changes to the game world.
    // looking at cat mode, maps, environments.
    public Dictionary<string, bool> generalChanges = new Dictionary<string, bool>();

    /// <summary>
    /// Holds the same "combat-N" style flags as GameState.tempGeneralChanges.
    /// </summary>
    public Dictionary<string, bool> tempGeneralChanges = new Dictionary<string, bool>();

    // for restarting time of day on going regular - might expand to live changes.
    public string TimeOfDay;

    public string CurrentLayer;

    public string Version;

    public string LastExit;

    public GameStats gameStats = new GameStats();

    /// <summary>
    /// The properties only wrap the fields; BinaryFormatter stores the fields.
    /// </summary>
    public Dictionary<string, int> Inventory
    {
        get => inventory;
        set => inventory = value;
    }

    public List<int> CatSnaps
    {
        get => catSnaps;
        set => catSnaps = value;
    }

    public float[] CurrentPosition
    {
        get => currentPosition;
        set => currentPosition = value;
    }

    public string CurrentScene
    {
        get => currentScene;
        set => currentScene = value;
    }

    public cat CatSpecs
    {
        get => catSpecs;
        set => catSpecs = value;
    }

    public string Mode
    {
        get => mode;
        set => mode = value;
    }

    public int Shinies
    {
        get => shinies;
        set => shinies = value;
    }

    public List<CombatantSerializable> Combatants
    {
        get => combatants;
        set => combatants = value;
    }

    public Dictionary<string, bool> GeneralChanges
    {
        get => generalChanges;
        set => generalChanges = value;
    }
    
    public GameStats GameStats
    {
        get => gameStats;
        set => gameStats = value;
    }

    public string ActiveCharacter;

    public string ActiveSidekick;
}
