/*
 * Holds one save-game snapshot and moves game state between it and the live state in
 * CurrentGameState. InitializeGame clears the live state and seeds a new game: inventory, notes,
 * shops, party, world-change flags, map fog, stats and nap spots. SaveGame copies the live state
 * into a fresh GameState, turning every item-keyed dictionary into one keyed by item name, and
 * writes it with BinaryFormatter under Application.persistentDataPath, after first copying the
 * previous save to a backup file. LoadState reads a slot back, and LoadGame pushes its fields into
 * CurrentGameState, rebuilding item objects by name. LoadGame then recreates the Dialogue Manager
 * and the Player, and loads the saved scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using PixelCrushers.DialogueSystem;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// BinaryFormatter writes the whole object graph, so every field type reached from here, including
/// cat, INote, GameStats, CombatantSerializable and SerializableVector3, must itself be
/// serializable.
/// </summary>
[Serializable]
public class GameState
{
    /// <summary>
    /// On load the list is emptied and refilled element by element, not replaced, so the live list
    /// keeps its reference.
    /// </summary>
    public List<int> catSnaps = new List<int>();

    /// <summary>
    /// Holds x, y, z; LoadGame turns these three values back into the player's Vector3 position.
    /// </summary>
    public float[] currentPosition = new float[3];
    public string currentScene;
    /// <summary>
    /// Item name to count; the live inventory is keyed by Item.item objects, and Item.GetItemByName
    /// turns names back into items on load.
    /// </summary>
    public Dictionary<string, int> inventory = new Dictionary<string, int>();

    // indicates whether a note is unlocked by the player.
    public Dictionary<INote, bool> Notes = new Dictionary<INote, bool>();
    /// <summary>
    /// Text from PersistentDataManager.GetSaveData, handed back to
    /// PersistentDataManager.ApplySaveData when loading.
    /// </summary>
    public string DialogueSaveData;

    // these are the info to initialize the cat.
    public cat catSpecs;

    /// <summary>
    /// Shop name mapped to item name and count, filled from CurrentGameState.Shops when saving.
    /// </summary>
    public Dictionary<string, Dictionary<string, int>> shops = new Dictionary<string, Dictionary<string, int>>();
    /// <summary>
    /// Same shape as shops, filled from CurrentGameState.ShopsSpecial.
    /// </summary>
    public Dictionary<string, Dictionary<string, int>> shopsSpecial = new Dictionary<string, Dictionary<string, int>>();
    /// <summary>
    /// Same shape, filled from CurrentGameState.Restock; new games seed restock amounts only for
    /// PromoShop1.
    /// </summary>
    public Dictionary<string, Dictionary<string, int>> restock = new Dictionary<string, Dictionary<string, int>>();
    /// <summary>
    /// Older saves can deserialize with this null, which is why LoadGame checks it before reading.
    /// </summary>
    public Dictionary<string, Dictionary<string, int>> shopsSpecialRestock = new Dictionary<string, Dictionary<string, int>>();

    // saving which cats are in the party.
    public List<CombatantSerializable> combatants = new List<CombatantSerializable>();

    // the mode of the game (explore ect...)
    public string mode;
    /// <summary>
    /// Currency count; a new game starts at 200.
    /// </summary>
    public int shinies;
    // Booleans for general changes to the game world.
    // looking at cat mode, maps, environments.
    public Dictionary<string, bool> generalChanges = new Dictionary<string, bool>();

    /// <summary>
    /// Saved from and loaded into CurrentGameState.TempGeneralChangesScene;
    /// InitializeTempGeneralChanges fills it with keys "combat-1" to "combat-99".
    /// </summary>
    public Dictionary<string, bool> tempGeneralChanges = new Dictionary<string, bool>();

    // booleans for setting map fog
    public Dictionary<string, Dictionary<SerializableVector3, bool>> MapFog = new Dictionary<string, Dictionary<SerializableVector3, bool>>();

    // for restarting time of day on going regular - might expand to live changes.
    public string TimeOfDay;

    /// <summary>
    /// Layer name, not number, of the player object; LoadGame turns it back with
    /// LayerMask.NameToLayer.
    /// </summary>
    public string CurrentLayer;

    /// <summary>
    /// Application.version at save time, while OriginalVersion keeps the version the game was
    /// started with.
    /// </summary>
    public string Version;

    /// <summary>
    /// Copied between CurrentGameState.LastExit and the save without change.
    /// </summary>
    public string LastExit;

    /// <summary>
    /// Replaced by reference in SaveGame and LoadGame; InitializeGameStats writes the defaults into
    /// this instance.
    /// </summary>
    public GameStats gameStats = new GameStats();

    /// <summary>
    /// The properties below only wrap their fields; setting one swaps the reference and copies
    /// nothing.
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

    /// <summary>
    /// Set to "Player" for a new game, and LoadGame sets "Player" again after loading the saved
    /// value.
    /// </summary>
    public string ActiveCharacter;

    public string ActiveSidekick;

    /// <summary>
    /// Local time from DateTime.Now.ToString(), so its text follows the current culture's format.
    /// </summary>
    public string SaveTime;

    /// <summary>
    /// Copied from CurrentGameState.TimePlayedInSeconds and back; a new game resets that counter to
    /// 0.
    /// </summary>
    public int TimePlayed;

    /// <summary>
    /// Set once in InitializeGame from Application.version and carried through every save and load.
    /// </summary>
    public string OriginalVersion;

    /// <summary>
    /// Each tuple holds a place name, a nap spot name and a flag; a new game has four entries, and
    /// the first two have the flag set.
    /// </summary>
    public List<Tuple<string, string, bool>> NapNetwork = new List<Tuple<string, string, bool>>();

    /// <summary>
    /// Tuple equality compares items, so this equals the matching NapNetwork entry even though it
    /// is a separate object.
    /// </summary>
    public Tuple<string, string, bool> CurrentBed;

    /// <summary>
    /// Order matters: ClearCurrentGameState must come first, because InitializeNotes,
    /// InitializeShopInventories and InitializeGeneralChanges use Dictionary.Add, which throws when
    /// a key is already present.
    /// </summary>
    public void InitializeGame()
    {
        ClearCurrentGameState();
        // Instance fields such as ActiveCharacter are set on this object first and then copied
        // into CurrentGameState.
        CurrentGameState.TimePlayedInSeconds = 0;
        CurrentGameState.OriginalVersion = Application.version;
        ActiveCharacter = "Player";
        ActiveSidekick = "Sausage";
        CurrentGameState.mode = "explore";

        // A new game uses exit-based spawning with this exit pairing, while LoadGame sets
        // PairedExit to null and places the player from the saved position.
        CurrentGameState.SpawnType = "Exit";

        CurrentGameState.PairedExit = "TStoFP";

        Item.InitializeInventory();

        InitializeNotes();
        InitializeShopInventories();
        // The party order is Nugget first, then Sausage, and SaveGame keeps that order when it
        // writes the list.
        CurrentGameState.combatants.Add(new CombatantFull.CatSave("Nugget"));
        CurrentGameState.ActiveCharacter = ActiveCharacter;
        CurrentGameState.ActiveSidekick = ActiveSidekick;

        CurrentGameState.combatants.Add(new CombatantFull.CatSave("Sausage"));
        // Makes this instance's GeneralChanges and MapFog dictionaries the live ones, so later
        // changes to either object show in both.
        InitializeGeneralChanges();

        InitializeGameStats();

        CurrentGameState.shinies = 200;
        InitializeNapNetwork();
    }

    //add network of naps, new bed or nap spot is added after walking into the bed/spot.
    //2nd params is name of Nap tied to specific Bed, could be multiple naps per bed?
    public void InitializeNapNetwork()
    {
        // Entries are appended to this instance's list, so calling this twice on the same object
        // gives duplicate entries.
        this.NapNetwork.Add (new Tuple<string, string, bool>("Fort Pawprint", "Nugget's Bed", true));
        this.NapNetwork.Add(new Tuple<string, string, bool>("Fetch's Hideout", "Cozy Nook", true));
        this.NapNetwork.Add(new Tuple<string, string, bool>("The Yard", "Pipe Dreams", false));
        this.NapNetwork.Add(new Tuple<string, string, bool>("The Tall House - Top", "The Throne", false));
        // Shares the list by reference instead of copying it.
        CurrentGameState.NapNetwork = this.NapNetwork;
        CurrentBed = new Tuple<string, string, bool>("Fort Pawprint", "Nugget's Bed", true);
        CurrentGameState.CurrentBed = CurrentBed;
    }



    /// <summary>
    /// Empties the live collections in place; MapFog and NapNetwork are not cleared here, because
    /// InitializeGeneralChanges and InitializeNapNetwork assign new references to them.
    /// </summary>
    public void ClearCurrentGameState()
    {
        CurrentGameState.inventory.Clear();
        CurrentGameState.Shops.Clear();
        CurrentGameState.ShopsSpecial.Clear();
        CurrentGameState.Restock.Clear();
        CurrentGameState.ShopsSpecialRestock.Clear();
        CurrentGameState.combatants.Clear();
        CurrentGameState.GeneralChanges.Clear();
        CurrentGameState.TempGeneralChangesScene.Clear();
        CurrentGameState.Notes.Clear();
        // Resets the Dialogue System database state while keeping the loaded databases, so a new
        // game's dialogue variables start fresh.
        PixelCrushers.DialogueSystem.DialogueManager.ResetDatabase(PixelCrushers.DialogueSystem.DatabaseResetOptions.KeepAllLoaded);
    }

    // each time we run the game, we will clear out the notes unlocked and reinitialize them to
    // ensure it is up to date.
    public void InitializeNotes()
    {
        // Every note starts locked (false); each key is a new object from ConcreteNote.GetNote,
        // and a repeated key would make Add throw.
        CurrentGameState.Notes.Add(new ConcreteNote().GetNote("FortPawprintOrders"), false);
        CurrentGameState.Notes.Add(new ConcreteNote().GetNote("HowToBeACat"), false);
        CurrentGameState.Notes.Add(new ConcreteNote().GetNote("CoriandersBlend"), false);
        CurrentGameState.Notes.Add(new ConcreteNote().GetNote("ShopScript"), false);
        CurrentGameState.Notes.Add(new ConcreteNote().GetNote("ReginaldsDreamDiary"), false);
        CurrentGameState.Notes.Add(new ConcreteNote().GetNote("Placeholder"), false);
        CurrentGameState.Notes.Add(new ConcreteNote().GetNote("FetchNotesPage1"), false);
        CurrentGameState.Notes.Add(new ConcreteNote().GetNote("FetchNotesPage2"), false);
        CurrentGameState.Notes.Add(new ConcreteNote().GetNote("FetchNotesPage3"), false);
        CurrentGameState.Notes.Add(new ConcreteNote().GetNote("FetchNotesPage4"), false);
        CurrentGameState.Notes.Add(new ConcreteNote().GetNote("FetchNotesPage5"), false);
        CurrentGameState.Notes.Add(new ConcreteNote().GetNote("TheCorvidCommonwealth"), false);
        CurrentGameState.Notes.Add(new ConcreteNote().GetNote("BarkplugsPlans"), false);
        CurrentGameState.Notes.Add(new ConcreteNote().GetNote("ExistenceOfTheCaticorn"), false);
        CurrentGameState.Notes.Add(new ConcreteNote().GetNote("TheOrderOfTheCaticorn"), false);
        CurrentGameState.Notes.Add(new ConcreteNote().GetNote("CaticornAndTheWoods"), false);
        CurrentGameState.Notes.Add(new ConcreteNote().GetNote("TroubleAtTheTallHouse"), false);
        CurrentGameState.Notes.Add(new ConcreteNote().GetNote("AnExtraVest"), false);
        CurrentGameState.Notes.Add(new ConcreteNote().GetNote("BullDozersLoveNote"), false);
        CurrentGameState.Notes.Add(new ConcreteNote().GetNote("ExpandingTheNapNetwork"), false);
        CurrentGameState.Notes.Add(new ConcreteNote().GetNote("EngineTroubles"), false);
        CurrentGameState.Notes.Add(new ConcreteNote().GetNote("DiaryPage"), false);
        CurrentGameState.Notes.Add(new ConcreteNote().GetNote("JackHammersLoveLetter"), false);
        CurrentGameState.Notes.Add(new ConcreteNote().GetNote("LaketailsResortPlan"), false);
        CurrentGameState.Notes.Add(new ConcreteNote().GetNote("JackHammersLog"), false);
    }

    /// <summary>
    /// The ContainsKey check on Shops alone guards all four Add calls, so the four dictionaries are
    /// expected to gain or lack PromoShop1 together.
    /// </summary>
    public void InitializeShopInventories()
    {
        // first shop:
        if (!CurrentGameState.Shops.ContainsKey("PromoShop1"))
        {
            // Keys are new Item.item objects; SaveGame stores only each key's Name, and LoadGame
            // gets the item back through Item.GetItemByName.
            Dictionary<Item.item, int> shopInventory = new Dictionary<Item.item, int>();
            shopInventory.Add(new Item.item.LemonWedge(), 5);
            shopInventory.Add(new Item.item.OldFish(), 5);
            shopInventory.Add(new Item.item.Stick(), 15);
            shopInventory.Add(new Item.item.LimeHelmet(), 1);
            shopInventory.Add(new Item.item.StrawberryDonut(), 1);
            shopInventory.Add(new Item.item.Firecracker(), 1);
            shopInventory.Add(new Item.item.Catnip(), 1);
            shopInventory.Add(new Item.item.KnifefishCharm(), 1);
            shopInventory.Add(new Item.item.KnifefishTreat(), 1);
            shopInventory.Add(new Item.item.FishyCollar(), 1);
            CurrentGameState.Shops.Add("PromoShop1", shopInventory);
            // A separate restock table for the same shop, covering three of the stocked items with
            // larger counts than the starting stock, such as LemonWedge 10 against 5.
            Dictionary<Item.item, int> restockInventory = new Dictionary<Item.item, int>();
            restockInventory.Add(new Item.item.LemonWedge(), 10);
            restockInventory.Add(new Item.item.OldFish(), 10);
            restockInventory.Add(new Item.item.Stick(), 25);
            CurrentGameState.Restock.Add("PromoShop1", restockInventory);
            // The special stock and its restock table are kept apart from the regular stock under
            // the same shop key.
            Dictionary<Item.item, int> shopSpecial = new Dictionary<Item.item, int>();
            shopSpecial.Add(new Item.item.HeftyStone(), 1);
            CurrentGameState.ShopsSpecial.Add("PromoShop1", shopSpecial);
            Dictionary<Item.item, int> shopSpecialRestock = new Dictionary<Item.item, int>();
            shopSpecialRestock.Add(new Item.item.DeliciousFish(), 50);
            shopSpecialRestock.Add(new Item.item.DeliciousMilk(), 50);
            shopSpecialRestock.Add(new Item.item.PufferfishCharm(), 10);
            CurrentGameState.ShopsSpecialRestock.Add("PromoShop1", shopSpecialRestock);
        }
    }

    // Placeholder until game is fully planned out, lets us more easily demo things now.
    public void InitializeGeneralChanges()
    {
        // maps
        List<string> maps = new List<string>
        {
            "fp",
            "ww",
            "wwc",
            "wwn",
            "wwl",
            "wwf",
            "wwlc",
            "wwb",
            "wwbr",
            "cs",
            "cshh",

            "csbd",
            "tth-1",
            "tth-2",
            "tth-3",
            "tth-4",
            "tth-5",
            "tth-t",
        };

        // boolean changes

        List<string> changes = new List<string>
        {
            "item",
            "boulder",
            "bridge",
            "note",
            "jump",
            "fence"
        };

        // Builds keys of the form change-map-index, such as "bridge-wwc-7". That gives 6 changes ×
        // 18 maps × 99 indices (1 to 99) = 10,692 flags, all set to false.
        foreach (string change in changes)
        {
            foreach (string map in maps)
            {
                for (int i = 1; i < 100; i++)
                {
                    // Adds to this instance's dictionary, which must not already hold these keys,
                    // or Add throws.
                    GeneralChanges.Add(change + "-" + map + "-" + i, false);
                }
            }
        }

        CurrentGameState.GeneralChanges = GeneralChanges;

        // next step is to add the maps to the map fog.
        foreach (string map in maps)
        {
            // Each map gets an empty fog table keyed by position; the maps listed here match those
            // used for the change flags.
            MapFog.Add(map, new Dictionary<SerializableVector3, bool>());
        }
        CurrentGameState.MapFog = MapFog;
    }

    // so that we can have new general changes added without wiping the game.
    public Dictionary<string, bool> UpdateGeneralChangesTTH(Dictionary<string, bool> GeneralChangesToUpdate)
    {
        // Adds the same flag pattern for the nine cs and tth maps to an existing dictionary: 6 × 9
        // × 99 = 5,346 keys. The dictionary passed in is changed in place and also returned.
        List<string> maps = new List<string>
        {
            "cs",
            "cshh",

            "csbd",
            "tth-1",
            "tth-2",
            "tth-3",
            "tth-4",
            "tth-5",
            "tth-t",
        };
        List<string> changes = new List<string>
        {
            "item",
            "boulder",
            "bridge",
            "note",
            "jump",
            "fence"
        };

        foreach (string change in changes)
        {
            foreach (string map in maps)
            {
                for (int i = 1; i < 100; i++)
                {
                    // Throws if the dictionary already has any of these keys, such as "item-cs-1",
                    // so it only suits dictionaries that lack all nine maps.
                    GeneralChangesToUpdate.Add(change + "-" + map + "-" + i, false);
                }
            }
        }

        return GeneralChangesToUpdate;
    }

    /// <summary>
    /// Adds an empty fog table for each of the nine cs and tth maps to the given dictionary in
    /// place and returns that same dictionary; Add throws if any map key already exists.
    /// </summary>
    public Dictionary<string, Dictionary<SerializableVector3, bool>> UpdateMapFogTTH(Dictionary<string, Dictionary<SerializableVector3, bool>> MapFogToUpdate)
    {
        List<string> maps = new List<string>
        {
            "cs",
            "cshh",

            "csbd",
            "tth-1",
            "tth-2",
            "tth-3",
            "tth-4",
            "tth-5",
            "tth-t",
        };
        foreach (string map in maps)
        {
            MapFogToUpdate.Add(map, new Dictionary<SerializableVector3, bool>());
        }
        return MapFogToUpdate;
    }

    // Current intent: initialize the Temp General Changes with combat flags, 
    // to be used on gaining wolf forms. Perhaps other things.
    public void InitializeTempGeneralChanges()
    {
        // Yields 99 keys, "combat-1" to "combat-99", all false, added to this instance's
        // tempGeneralChanges.
        List<string> temp = new List<string>
        {
            "combat",
        };

        foreach (string change in temp)
        {
                for (int i = 1; i < 100; i++)
                {
                    tempGeneralChanges.Add(change + "-" + i, false);
                }
        }

        // The live TempGeneralChangesScene becomes this instance's dictionary, not a copy.
        CurrentGameState.TempGeneralChangesScene = tempGeneralChanges;
    }

    public void InitializeGameStats()
    {
        gameStats.lastShopOpened = "";
        // Seeded with a fixed timestamp in the past, together with the restock interval of 1 set
        // below.
        gameStats.shopsLastRestocked = new DateTime(2017, 1, 1, 0, 0, 1);
        gameStats.restockMinutes = 1;
        gameStats.CombatHintsViewed = 0;
        gameStats.ViewCombatHints = true;
        gameStats.MinimapLarge = true;
        gameStats.MinimapSmall = false;
        gameStats.MinimapHidden = true;
        gameStats.MinimapEnabled = true;
        gameStats.MasterVolume = 1f;
        gameStats.CombatHintsEnabled = true;
        gameStats.QuestHintsEnabled = true;
        gameStats.Difficulty = "Classic";

        // Shares this instance's GameStats object with the live state.
        CurrentGameState.GameStats = this.GameStats;
    }

    // save the current game state
    public static void SaveGame(string Slot)
    {
        // While Saving is set, a call does nothing at all, and that includes the save graphic
        // triggers.
        if (!CurrentGameState.Saving)
        {
            CurrentGameState.Saving = true;

            // The same array is reused after writing to send the "Saved" trigger, so the objects
            // named SaveGraphic found here get both triggers.
            GameObject[] allObjects = UnityEngine.Object.FindObjectsOfType<GameObject>();

            foreach (GameObject GO in allObjects)
            {
                if (GO.name == "SaveGraphic")
                {
                    GO.GetComponent<Animator>().SetTrigger("Saving");
                }
            }

            // A fresh instance gives empty dictionaries and lists for the conversion loops below
            // to fill.
            GameState gm = new GameState();

            // Assigned by reference, so the serializer writes whatever the live fog table holds at
            // Serialize time.
            gm.MapFog = CurrentGameState.MapFog;

            gm.SaveTime = DateTime.Now.ToString();

            gm.TimePlayed = CurrentGameState.TimePlayedInSeconds;

            gm.OriginalVersion = CurrentGameState.OriginalVersion;

            // this is a string can be retrieved by Application.version in a later version.
            gm.Version = Application.version;
            gm.LastExit = CurrentGameState.LastExit;
            gm.tempGeneralChanges = CurrentGameState.TempGeneralChangesScene;
            gm.CatSnaps = CurrentGameState.catSnaps;

            // Live inventory keys are item objects; only each item's Name is stored, so two items
            // with the same Name would make Add throw.
            foreach (KeyValuePair<Item.item, int> entry in CurrentGameState.inventory)
            {
                gm.Inventory.Add(entry.Key.Name, entry.Value);
            }

            gm.CurrentPosition = GeneralManager.currentPosition();
            gm.CurrentScene = SceneManager.GetActiveScene().name;

            gm.CatSpecs = CurrentGameState.catSpecs;
            gm.Mode = CurrentGameState.mode;

            // creating a serializable cat object rather than use cat directly like it was. Otherwise,
            // I need to make so many fields serializable.
            foreach (CombatantFull.CatSave cat in CurrentGameState.combatants)
            {
                // Each CatSave is turned into a CombatantSerializable, and LoadGame copies the
                // fields back one by one.
                gm.combatants.Add(new CombatantSerializable(cat));
            }

            gm.Shinies = CurrentGameState.shinies;
            gm.GeneralChanges = CurrentGameState.GeneralChanges;

            // shops,shopsSpecial, restock serializable structure.
            foreach (KeyValuePair<string, Dictionary<Item.item, int>> shop in CurrentGameState.Shops)
            {
                Dictionary<string, int> temp = new Dictionary<string, int>();
                foreach(KeyValuePair<Item.item,int> itemSlot in shop.Value)
                {
                    temp.Add(itemSlot.Key.Name, itemSlot.Value);
                }
                gm.shops.Add(shop.Key, temp);
            }

            foreach (KeyValuePair<string, Dictionary<Item.item, int>> shop in CurrentGameState.ShopsSpecial)
            {
                Dictionary<string, int> temp = new Dictionary<string, int>();
                foreach (KeyValuePair<Item.item, int> itemSlot in shop.Value)
                {
                    temp.Add(itemSlot.Key.Name, itemSlot.Value);
                }
                gm.shopsSpecial.Add(shop.Key, temp);
            }

            foreach (KeyValuePair<string, Dictionary<Item.item, int>> shop in CurrentGameState.Restock)
            {
                Dictionary<string, int> temp = new Dictionary<string, int>();
                foreach (KeyValuePair<Item.item, int> itemSlot in shop.Value)
                {
                    temp.Add(itemSlot.Key.Name,itemSlot.Value);
                }
                gm.restock.Add(shop.Key, temp);
            }

            foreach (KeyValuePair<string, Dictionary<Item.item, int>> shop in CurrentGameState.ShopsSpecialRestock)
            {
                Dictionary<string, int> temp = new Dictionary<string, int>();
                foreach (KeyValuePair<Item.item, int> itemSlot in shop.Value)
                {
                    temp.Add(itemSlot.Key.Name, itemSlot.Value);
                }
                gm.shopsSpecialRestock.Add(shop.Key, temp);
            }

            // The layer is stored by name and turned back with LayerMask.NameToLayer in LoadGame.
            gm.CurrentLayer = LayerMask.LayerToName(GameManager.instance.player.layer);

            // Notes are stored with their INote keys as objects, not names, so the note
            // implementations are serialized directly.
            gm.Notes = CurrentGameState.Notes;

            gm.ActiveCharacter = CurrentGameState.ActiveCharacter;

            gm.ActiveSidekick = CurrentGameState.ActiveSidekick;

            gm.TimeOfDay = CurrentGameState.TimeOfDay;

            gm.GameStats = CurrentGameState.GameStats;

            gm.NapNetwork = CurrentGameState.NapNetwork;
            gm.CurrentBed = CurrentGameState.CurrentBed;

            // add the pixelcrushers dialogue info to the save file.
            gm.DialogueSaveData = PersistentDataManager.GetSaveData();

            // For example, Slot "2" gives SaveGame2.cat, with SaveGameBackup2.cat as its backup.
            var path = Path.Combine(Application.persistentDataPath, "SaveGame" + Slot + ".cat");

            var backupPath = Path.Combine(Application.persistentDataPath, "SaveGameBackup" + Slot + ".cat");

            // The old save is read before the FileMode.Create below truncates it. A backup is
            // written only if the old file deserializes, and any failure falls through to the
            // normal save.
            if (File.Exists(path))
            {
                FileStream backup = new FileStream(path, FileMode.Open);
                BinaryFormatter bf = new BinaryFormatter { Binder = new SaveFileBinder() };
                try
                {
                    GameState oldsave = (GameState)bf.Deserialize(backup);
                    using (FileStream backupFile = File.Open(backupPath, FileMode.Create))
                    {
                        bf.Serialize(backupFile, oldsave);
                    }
                }
                catch
                {
                    // just proceed to the regular saving.
                }
                backup.Close();
            }

            // FileMode.Create overwrites an existing file or makes a new one.
            FileStream save = new FileStream(path, FileMode.Create);
            BinaryFormatter bff = new BinaryFormatter();
            bff.Serialize(save, gm);
            save.Close();

            foreach (GameObject GO in allObjects)
            {
                if (GO.name == "SaveGraphic")
                {
                    GO.GetComponent<Animator>().SetTrigger("Saved");
                }
            }
            // saving done.
        }
    }

    // Load all of the objects
    public static GameState LoadState(string slot)
    {

        var path = Path.Combine(Application.persistentDataPath, "SaveGame" + slot + ".cat");

        // With no file for the slot, a new GameState is returned: empty collections, null strings,
        // position 0,0,0 and TimePlayed 0.
        if (File.Exists(path))
        {
            // Uses the same SaveFileBinder as the backup step; errors from Deserialize reach the
            // caller, and as returns null when the root object is not a GameState.
            BinaryFormatter bf = new BinaryFormatter { Binder = new SaveFileBinder() };
            using (FileStream save = new FileStream(path, FileMode.Open))
            {
                // deserialize
                GameState gm = bf.Deserialize(save) as GameState;
                save.Close();
                return gm;
            }
        }

        return new GameState();
    }

    // pass all relevant state data to game manager.
    public static void LoadGame(string Slot)
    {
        // Most collections below are taken by reference from the loaded snapshot, while inventory,
        // shops, catSnaps and combatants are rebuilt into the live collections.
        GameState gm = LoadState(Slot);

        CurrentGameState.MapFog = gm.MapFog;

        CurrentGameState.TimePlayedInSeconds = gm.TimePlayed;

        CurrentGameState.OriginalVersion = gm.OriginalVersion;

        CurrentGameState.LastExit = gm.LastExit;

        CurrentGameState.currentScene = gm.CurrentScene;

        CurrentGameState.TempGeneralChangesScene = gm.tempGeneralChanges;

        CurrentGameState.currentPosition = gm.CurrentPosition;
        CurrentGameState.catSpecs = gm.CatSpecs;
        CurrentGameState.mode = gm.Mode;
        CurrentGameState.shinies = gm.shinies;
        CurrentGameState.GeneralChanges = gm.GeneralChanges;

        CurrentGameState.GameStats = gm.GameStats;
        // Notes come only from the save; InitializeNotes is not run again, so the set of notes is
        // whatever the file held.
        CurrentGameState.Notes = gm.Notes;

        CurrentGameState.ActiveCharacter = gm.ActiveCharacter;

        CurrentGameState.ActiveSidekick = gm.ActiveSidekick;
        CurrentGameState.catSnaps.Clear();
        // want to load catsnaps before scene loads.
        foreach (int catSnap in gm.CatSnaps)
        {
            CurrentGameState.catSnaps.Add(catSnap);
        }



        // need to clear item.inventory dict and replace it with the loaded gm.inventory dict.
        CurrentGameState.inventory.Clear();
        // The inventory is seeded first, then the saved counts are written with the indexer. Saved
        // items overwrite the seeded entries, and seeded items missing from the save keep their
        // seeded values.
        Item.InitializeInventory();
        foreach (KeyValuePair<string, int> entry in gm.Inventory)
        {
            CurrentGameState.inventory[Item.GetItemByName(entry.Key)] = entry.Value;
        }


        //Initialize shops.
        CurrentGameState.Shops.Clear();
        CurrentGameState.ShopsSpecial.Clear();
        CurrentGameState.Restock.Clear();
        CurrentGameState.ShopsSpecialRestock.Clear();
        foreach (KeyValuePair<string, Dictionary<string, int>> shop in gm.shops)
        {
            Dictionary<Item.item, int> temp = new Dictionary<Item.item, int>();
            foreach(KeyValuePair<string,int> itemSlots in shop.Value)
            {
                // The item returned for each saved name becomes the key, and Add throws if two
                // names map to equal items.
                temp.Add(Item.GetItemByName(itemSlots.Key), itemSlots.Value);
            }
            CurrentGameState.Shops.Add(shop.Key, temp);
        }

        foreach (KeyValuePair<string, Dictionary<string, int>> shop in gm.shopsSpecial)
        {
            Dictionary<Item.item, int> temp = new Dictionary<Item.item, int>();
            foreach (KeyValuePair<string, int> itemSlots in shop.Value)
            {
                temp.Add(Item.GetItemByName(itemSlots.Key), itemSlots.Value);
            }
            CurrentGameState.ShopsSpecial.Add(shop.Key, temp);
        }

        foreach(KeyValuePair<string, Dictionary<string, int>> shop in gm.restock)
        {
            Dictionary<Item.item, int> temp = new Dictionary<Item.item, int>();
            foreach (KeyValuePair<string, int> itemSlots in shop.Value)
            {
                temp.Add(Item.GetItemByName(itemSlots.Key), itemSlots.Value);
            }
            CurrentGameState.Restock.Add(shop.Key, temp);
        }

        // saves made before the special restock was saved have none.
        if (gm.shopsSpecialRestock != null)
        {
            foreach (KeyValuePair<string, Dictionary<string, int>> shop in gm.shopsSpecialRestock)
            {
                Dictionary<Item.item, int> temp = new Dictionary<Item.item, int>();
                foreach (KeyValuePair<string, int> itemSlots in shop.Value)
                {
                    temp.Add(Item.GetItemByName(itemSlots.Key), itemSlots.Value);
                }
                CurrentGameState.ShopsSpecialRestock.Add(shop.Key, temp);
            }
        }

        // Each cat is rebuilt from its name, then every saved stat and level field overwrites what
        // the constructor set.
        CurrentGameState.combatants.Clear();
        foreach (CombatantSerializable cat in gm.Combatants)
        {
            CombatantFull.CatSave temp = new CombatantFull.CatSave(cat.Name);

            temp.Name = cat.Name;
            temp.StatsBase = cat.StatsBase;
            temp.StatsCurrent = cat.StatsCurrent;
            temp.StatsEquipBoost = cat.StatsEquipBoost;
            temp.StatsPermaBoost = cat.StatsPermaBoost;
            temp.StatsBuffBoost = cat.StatsBuffBoost;
            temp.ExposureBonus = cat.ExposureBonus;
            temp.Level = cat.Level;
            temp.MaxLevel = cat.MaxLevel;
            temp.HealthBase = cat.HealthBase;
            temp.MaxHealth = cat.MaxHealth;
            temp.Health = cat.Health;
            temp.EffortBase = cat.EffortBase;
            temp.MaxEffort = cat.MaxEffort;
            temp.Effort = cat.Effort;
            temp.Experience = cat.Experience;

            // as gives null when the name resolves to an item of another type.
            temp.EquippedBody = Item.GetItemByName(cat.EquippedBodywear) as Item.item.Body;
            temp.EquippedHeadwear = Item.GetItemByName(cat.EquippedHeadwear) as Item.item.Headwear;
            temp.EquippedCollar = Item.GetItemByName(cat.EquippedCollar) as Item.item.Collar;

            // Charms are written into the equipped collar's charm array at slots 0 to 2, so a
            // saved charm name needs a non-null EquippedCollar.
            if(cat.EquippedCharmA != null)
                temp.EquippedCollar.charm[0] = Item.GetItemByName(cat.EquippedCharmA) as Item.item.Charm;
            if (cat.EquippedCharmB != null)
                temp.EquippedCollar.charm[1] = Item.GetItemByName(cat.EquippedCharmB) as Item.item.Charm;
            if (cat.EquippedCharmC != null)
                temp.EquippedCollar.charm[2] = Item.GetItemByName(cat.EquippedCharmC) as Item.item.Charm;

            CurrentGameState.combatants.Add(temp);
        }

        CurrentGameState.TimeOfDay = gm.TimeOfDay;

        CurrentGameState.NapNetwork = gm.NapNetwork;
        CurrentGameState.CurrentBed = gm.CurrentBed;

        // same as start/initialize game, we want to reload the Dialogue Manager
        GameObject dialogue = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Tools/Dialogue Manager")) as GameObject;
        dialogue.name = "Dialogue Manager";
        UnityEngine.Object.DontDestroyOnLoad(dialogue);
        // this is how we set Lua vaariables after a save.
        // This needs to be set before Player prefab transitions to new map, or questentry checks will not work.
        PersistentDataManager.ApplySaveData(gm.DialogueSaveData, DatabaseResetOptions.KeepAllLoaded);

        // The saved active character is overridden here: the Player prefab is always the active
        // character after a load.
        CurrentGameState.ActiveCharacter = "Player";
        GameObject character = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Player")) as GameObject;
        character.name = "Player";
        // The saved layer name is applied to the new Player instance, which is also kept across
        // scene loads.
        character.layer = LayerMask.NameToLayer(gm.CurrentLayer);
        UnityEngine.Object.DontDestroyOnLoad(character);

        // A null PairedExit means the player is placed by the saved position rather than by an
        // exit pairing.
        CurrentGameState.PairedExit = null;

        // SceneManager.LoadScene finishes on the next frame, and the position below is set on the
        // persistent Player object that carries over into the new scene.
        SceneManager.LoadScene(CurrentGameState.currentScene);
        character.transform.position = new Vector3(CurrentGameState.currentPosition[0], CurrentGameState.currentPosition[1], CurrentGameState.currentPosition[2]);

        // Logs one Dialogue System variable as a bool after its save data has been applied.
        Debug.Log("Miscellaneous/Quest/ShowLakeFabradolt is " + DialogueLua.GetVariable("Miscellaneous/Quest/ShowLakeFabradolt").asBool.ToString());
        
    }
   
}
