/*
 * Static fields hold all progress of the running game, from place and time to party, money,
 * inventory, shop stocks, flags, map fog, notes and beds, so scripts read and write them without
 * an instance. ResetGame gives every field the value its initializer gives. It builds new empty
 * collections instead of clearing the old ones, so a reference kept elsewhere to an old collection
 * still holds the previous game's data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

// The live state of the game being played. GameState copies it into a save file and back.
public static class CurrentGameState
{
    public static string mode = "explore";
    public static string currentScene;
    public static float[] currentPosition = new float[3];
    public static int CurrentLayer;
    public static string SpawnType;
    public static string PairedExit;
    public static string LastExit;
    public static string TimeOfDay = "Day";
    /// <summary>
    /// GameManager.Update adds whole seconds here and keeps the fraction for later.
    /// </summary>
    public static int TimePlayedInSeconds;
    public static string OriginalVersion;
    public static bool Saving;
    public static bool InConvo;
    public static bool Sleeping;
    public static bool NapNetworkTravel;

    public static cat catSpecs;
    public static string ActiveCharacter;
    public static string ActiveSidekick;
    public static List<CombatantFull.CatSave> combatants = new List<CombatantFull.CatSave>();

    /// <summary>
    /// ChangeANumber divides this by a unit price to cap how many can be bought.
    /// </summary>
    public static int shinies;
    /// <summary>
    /// Item to count; a count may fall to 0 and stay, and ShopSellMenu hides such entries from its
    /// list. Lookups use the selected item or the object returned by Item.GetItemByName, so keys
    /// must match those under the item's equality.
    /// </summary>
    public static Dictionary<Item.item, int> inventory = new Dictionary<Item.item, int>();
    public static List<int> catSnaps = new List<int>();

    /// <summary>
    /// Shop name to stock; ChangeANumber finds an item in a shop's stock by Name, not by key.
    /// </summary>
    public static Dictionary<string, Dictionary<Item.item, int>> Shops = new Dictionary<string, Dictionary<Item.item, int>>();
    /// <summary>
    /// The stock used when the selected buy button shows LIMITED.
    /// </summary>
    public static Dictionary<string, Dictionary<Item.item, int>> ShopsSpecial = new Dictionary<string, Dictionary<Item.item, int>>();
    public static Dictionary<string, Dictionary<Item.item, int>> Restock = new Dictionary<string, Dictionary<Item.item, int>>();
    public static Dictionary<string, Dictionary<Item.item, int>> ShopsSpecialRestock = new Dictionary<string, Dictionary<Item.item, int>>();

    public static Dictionary<string, bool> GeneralChanges = new Dictionary<string, bool>();
    public static Dictionary<string, bool> GeneralChangesScene = new Dictionary<string, bool>();
    public static Dictionary<string, bool> TempGeneralChangesScene = new Dictionary<string, bool>();
    /// <summary>
    /// Per string key, fog tiles keyed by SerializableVector3, whose equality needs exactly the
    /// same floats.
    /// </summary>
    public static Dictionary<string, Dictionary<SerializableVector3, bool>> MapFog = new Dictionary<string, Dictionary<SerializableVector3, bool>>();

    public static Dictionary<INote, bool> Notes = new Dictionary<INote, bool>();

    public static List<Tuple<string, string, bool>> NapNetwork = new List<Tuple<string, string, bool>>();
    public static Tuple<string, string, bool> CurrentBed;

    public static GameStats GameStats = new GameStats();

    public static string[] ExpressionParameters;

    // back to the state before a game is started or loaded: the player and the Dialogue Manager kept across scenes
    // go too, and the game starts again at the Title Screen.
    public static void ResetGame()
    {
        mode = "explore";
        currentScene = null;
        currentPosition = new float[3];
        CurrentLayer = 0;
        SpawnType = null;
        PairedExit = null;
        LastExit = null;
        TimeOfDay = "Day";
        TimePlayedInSeconds = 0;
        OriginalVersion = null;
        Saving = false;
        InConvo = false;
        Sleeping = false;
        NapNetworkTravel = false;

        catSpecs = null;
        ActiveCharacter = null;
        ActiveSidekick = null;
        combatants = new List<CombatantFull.CatSave>();

        shinies = 0;
        inventory = new Dictionary<Item.item, int>();
        catSnaps = new List<int>();

        Shops = new Dictionary<string, Dictionary<Item.item, int>>();
        ShopsSpecial = new Dictionary<string, Dictionary<Item.item, int>>();
        Restock = new Dictionary<string, Dictionary<Item.item, int>>();
        ShopsSpecialRestock = new Dictionary<string, Dictionary<Item.item, int>>();

        GeneralChanges = new Dictionary<string, bool>();
        GeneralChangesScene = new Dictionary<string, bool>();
        TempGeneralChangesScene = new Dictionary<string, bool>();
        MapFog = new Dictionary<string, Dictionary<SerializableVector3, bool>>();

        Notes = new Dictionary<INote, bool>();

        NapNetwork = new List<Tuple<string, string, bool>>();
        CurrentBed = null;

        GameStats = new GameStats();

        ExpressionParameters = null;

        // Both checks let a reset run when no GameManager or player exists.
        if (GameManager.instance != null && GameManager.instance.player != null)
        {
            // Only the player object is destroyed, not the GameManager, so instance.player then
            // refers to a destroyed object.
            GameObject.Destroy(GameManager.instance.player);
        }
        // GameObject.Find matches an active object by its exact name, so an inactive Dialogue
        // Manager is left in place.
        GameObject dialogueManager = GameObject.Find("Dialogue Manager");
        if (dialogueManager != null)
        {
            GameObject.Destroy(dialogueManager);
        }
        SceneManager.LoadScene("Title Screen");
    }
}
