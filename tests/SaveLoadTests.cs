/*
 * Checks making the cat, saving, loading and resetting by driving the started game with host
 * commands, then reading the global game state, scene objects and slot files. The base constructor
 * starts the game before each test, and most tests call NewGame to reach Fort Pawprint first.
 * Saved slots are read back with GameState.LoadState by slot name, such as "1" or "Backup1". Load
 * tests first call Reset to return to the title screen, then load from there. Most tests finish by
 * asserting that Engine.Errors is empty.
 */
using System;
using System.IO;
using System.Linq;
using PixelCrushers.DialogueSystem;
using TMPro;
using UnityEngine;
using Xunit;

// Making the cat, saving to a slot, loading a slot, resetting the game.
public class SaveLoadTests : Play
{
    /// <summary>
    /// Single fails the test if the cat has no renderer with this name, or more than one.
    /// </summary>
    static SpriteRenderer Part(GameObject cat, string name) { return cat.GetComponentsInChildren<SpriteRenderer>().Single(r => r.name == name); }

    /// <summary>
    /// GameObject.Find sees only active objects, so the label must be showing when this is called.
    /// </summary>
    static string Text(string name) { return GameObject.Find(name).GetComponent<TextMeshProUGUI>().text; }

    /// <summary>
    /// As the reset test below shows, this ends on the title screen with the game cleared, so a
    /// following Load must restore everything from the file.
    /// </summary>
    static void Reset() { Do("click Button-Options", "click Button-ResetGame", "click ResetYes"); }

    [Fact]
    public void TheCatMadeInTheEditorIsThePlayersCatInFortPawprint()
    {
        // Each Shape, Pattern or Color click applies to the part selected last, so the order
        // matters: body gets shape 1, pattern 2 and a black background, then the ears get shape 2.
        NewGame("click Part-body", "click Shape-1", "click Pattern-2", "click Coloring-Background", "click Color-Black",
            "click Part-ears", "click Shape-2");

        cat made = CurrentGameState.catSpecs;
        Assert.Equal("Fat", made.BodyType);
        // The single ears click sets both ear1 and ear2 to 2, and head keeps 0 because it was
        // never chosen; body shape 1 is named "Fat" above.
        Assert.Equal(new[] { 1, 2, 2, 0 }, new[] { made.PartType["body"], made.PartType["ear1"], made.PartType["ear2"], made.PartType["head"] });
        GameObject player = GameManager.instance.player;
        // The expected sprite names carry the part and the shape picked in the editor, and the
        // pattern sprite's name begins with the chosen pattern 2.
        Assert.Equal("catline-body-1-0", Part(player, "body").sprite.name);
        Assert.Equal("2-body-1-0", Part(player, "bodyPattern").sprite.name);
        Assert.Equal("catback-ear2-2-0", Part(player, "ear2Background").sprite.name);
        // The black background gives the body background a red channel of 0.1, while the head
        // background, never coloured, stays at 1.
        Assert.Equal(0.1f, Part(player, "bodyBackground").color.r);
        Assert.Equal(1f, Part(player, "headBackground").color.r);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheEditorSetsAllFourLegsColoursThePatternFirstAndNamesEachBodyShape()
    {
        // These are NewGame's steps without Done, so the test stays in the editor and can read
        // catSpecs in the middle of editing.
        Do("click NewGame", "click Yes", "wait 1.5", "click Begin", "click Part-legs", "click Shape-2", "click Color-Orange", "click Part-body", "click Shape-2");
        // Body shape 2 is "Skinny" and shape 0 is "Normal", so together with "Fat" for shape 1
        // each shape index has its own name.
        Assert.Equal("Skinny", CurrentGameState.catSpecs.BodyType);
        Do("click Shape-0");

        Assert.Equal("Normal", CurrentGameState.catSpecs.BodyType);
        // One click on the legs part sets all four leg entries.
        Assert.All(new[] { "legs1", "legs2", "legs3", "legs4" }, leg => Assert.Equal(2, CurrentGameState.catSpecs.PartType[leg]));
        // Orange goes into the pattern colour, whose green is 0.6, while the background colour
        // keeps a green of 1.
        Assert.Equal(0.6f, CurrentGameState.catSpecs.PatternColor["legs4"][1]);
        Assert.Equal(1f, CurrentGameState.catSpecs.BackgroundColor["legs4"][1]);
        Assert.Equal("catline-legs3-2-0", Part(GameObject.Find("Player"), "legs3").sprite.name);
    }

    [Fact]
    public void SaveFromTheHudWritesTheSlotFile()
    {
        NewGame();
        // Moving before saving lets the slot check below see that the position was written. The
        // HUD's save menu does not show the autosave slot.
        Do("move 0 4", "click Button-Save");
        Assert.False(OnScreen("SlotAuto"));
        Do("click Slot1");

        Assert.True(File.Exists(Path.Combine(DataDir, "SaveGame1.cat")));
        Assert.StartsWith("Fort Pawprint", Text("Text-Slot1"));
        Assert.Equal("Empty", Text("Text-Slot2"));
        // After "move 0 4" the saved y coordinate is above 1, so the position after the move is
        // the one stored.
        Assert.True(GameState.LoadState("1").CurrentPosition[1] > 1);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ASecondSaveWaitsForTheSaveGraphicThenKeepsTheFirstAsBackup()
    {
        NewGame();
        // The first save stores the 200 shinies a new game starts with.
        Do("click Button-Save", "click Slot1");
        CurrentGameState.shinies = 5;
        // A second click straight after the first is ignored, so the slot still holds 200.
        Do("click Slot1");
        Assert.Equal(200, GameState.LoadState("1").Shinies);

        // After the one-second wait a new save is accepted: the slot now holds 5, and the earlier
        // 200 moves to "Backup1".
        Do("wait 1", "click Slot1");
        Assert.Equal(5, GameState.LoadState("1").Shinies);
        Assert.Equal(200, GameState.LoadState("Backup1").Shinies);
    }

    [Fact]
    public void ALoadFromTheTitleScreenGivesBackTheSavedGame()
    {
        // Body shape 2 is chosen so the cat's appearance can be checked after the load.
        NewGame("click Part-body", "click Shape-2");
        Do("move 0 4");
        // Each change below touches a different part of the state the save must carry: layer,
        // party level and health, inventory, shinies, shop stock, world changes, notes, nap
        // network, time of day, and the Dialogue System's Lua variable and quest state.
        GameManager.instance.player.layer = LayerMask.NameToLayer("Level2");
        CurrentGameState.combatants[0].Level = 4;
        CurrentGameState.combatants[1].Health = 50;
        CurrentGameState.inventory[Item.GetItemByName("Lemon Wedge")] = 1;
        CurrentGameState.shinies = 77;
        Item.item stick = CurrentGameState.Shops["PromoShop1"].Keys.Single(i => i.Name == "Stick");
        CurrentGameState.Shops["PromoShop1"][stick] = 2;
        CurrentGameState.GeneralChanges["boulder-fp-1"] = true;
        CurrentGameState.Notes[CurrentGameState.Notes.Keys.First()] = true;
        CurrentGameState.NapNetwork[2] = Tuple.Create("The Yard", "Pipe Dreams", true);
        CurrentGameState.TimeOfDay = "Night";
        DialogueLua.SetVariable("Met Fetch", true);
        QuestLog.SetQuestState("Find Fetch", QuestState.Active);
        Do("click Button-Save");
        // The position is taken with the save menu open, just before the slot is written.
        float[] at = GeneralManager.currentPosition();
        // The test moves away after saving, so the restored position can only come from the file.
        Do("click Slot1", "wait 1", "click Cancel", "move 5 -3");
        Reset();
        Do("click Load", "click Slot1", "wait 1");

        Assert.Equal("Fort Pawprint", Scene);
        GameObject player = GameManager.instance.player;
        // Exactly one PlayerMobility means loading did not leave a second player behind.
        Assert.Single(UnityEngine.Object.FindObjectsOfType<PlayerMobility>());
        Assert.Equal(new Vector3(at[0], at[1], at[2]), player.transform.position);
        Assert.Equal("Level2", LayerMask.LayerToName(player.layer));
        Assert.Equal(4, CurrentGameState.combatants[0].Level);
        Assert.Equal(50, CurrentGameState.combatants[1].Health);
        Assert.Equal(1, CurrentGameState.inventory[Item.GetItemByName("Lemon Wedge")]);
        Assert.Equal(77, CurrentGameState.shinies);
        Assert.Equal(2, CurrentGameState.Shops["PromoShop1"].Single(p => p.Key.Name == "Stick").Value);
        Assert.True(CurrentGameState.GeneralChanges["boulder-fp-1"]);
        // Exactly one note is true: the first, set above.
        Assert.Single(CurrentGameState.Notes.Values, true);
        Assert.True(CurrentGameState.NapNetwork[2].Item3);
        Assert.Equal("Night", CurrentGameState.TimeOfDay);
        Assert.True(DialogueLua.GetVariable("Met Fetch").asBool);
        Assert.Equal(QuestState.Active, QuestLog.GetQuestState("Find Fetch"));
        Assert.Equal("catline-body-2-0", Part(player, "body").sprite.name);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ClosingAMenuAutosavesAndTheTitleScreenLoadsOnlyFilledSlots()
    {
        NewGame();
        Do("move 0 4");
        // Closing a bare menu through CloseOnTapAway is what triggers the autosave here.
        new GameObject("Menu").AddComponent<CloseOnTapAway>().Close();
        float[] at = GeneralManager.currentPosition();
        Do("wait 1");
        Reset();
        Do("click Load");
        // Slot1 was never saved, so its button is disabled, while the autosave slot's label
        // carries the "Autosave: " prefix.
        Assert.False(GameObject.Find("Slot1").GetComponent<UnityEngine.UI.Button>().interactable);
        Assert.StartsWith("Autosave: Fort Pawprint", Text("Text-SlotAuto"));
        Do("click SlotAuto", "wait 1");

        Assert.Equal("Fort Pawprint", Scene);
        // Only the y coordinate is compared.
        Assert.Equal(at[1], GameManager.instance.player.transform.position.y);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ResetFromTheOptionsAsksThenGoesBackToTheTitleScreenWithTheGameCleared()
    {
        NewGame();
        // ResetNo hides the prompt without resetting, and the options menu stays open, so
        // Button-ResetGame is clicked again without reopening it.
        Do("click Button-Options", "click Button-ResetGame");
        Assert.True(OnScreen("Text-ResetConfirm"));
        Do("click ResetNo");
        Assert.False(OnScreen("Text-ResetConfirm"));
        Do("click Button-ResetGame", "click ResetYes");

        Assert.Equal("Title Screen", Scene);
        Assert.Empty(CurrentGameState.combatants);
        Assert.Null(CurrentGameState.catSpecs);
        Assert.Null(GameObject.Find("Player"));
        Assert.Null(GameObject.Find("Dialogue Manager"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheDebugMenusResetClearsTooSoALoadAfterALoadIsNotDoubled()
    {
        NewGame();
        Do("click Button-Save", "click Slot1", "wait 1");
        // Resetting and loading twice checks that state is not piled up across loads.
        for (int i = 0; i < 2; i++)
        {
            // The component is added to an inactive object, so Unity does not run its Awake or
            // OnEnable and only Reset runs.
            GameObject debug = new GameObject("DebugMenu");
            debug.SetActive(false);
            debug.AddComponent<DebugMenu>().Reset();
            Do("wait 0.1", "click Load", "click Slot1", "wait 1");
        }

        Assert.Equal("Fort Pawprint", Scene);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<PlayerMobility>());
        // One shop and two combatants after two loads show that each load replaced the state
        // instead of adding to it.
        Assert.Single(CurrentGameState.Shops);
        Assert.Equal(2, CurrentGameState.combatants.Count);
        Assert.Empty(Engine.Errors);
    }
}
