/*
 * Checks the global CurrentGameState in three ways: the starting values InitializeGame sets, a
 * full round trip through a numbered save slot, and that loading refuses a file holding foreign
 * types. Save files are written and read under DataDir, which the base class points GAME_DATA_DIR
 * at. A slot named "1" therefore lands in SaveGame1.cat there.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Xunit;

public class GameStateTests : Fresh
{
    /// <summary>
    /// Looks the count up by the Item object GetItemByName returns, so inventory counts are keyed
    /// by item rather than by name string.
    /// </summary>
    static int Count(string item) { return CurrentGameState.inventory[Item.GetItemByName(item)]; }

    [Fact]
    public void NewGameGivesThePartyItemsNotesShopsAndBeds()
    {
        new GameState().InitializeGame();

        Assert.Equal(new[] { "Nugget", "Sausage" }, CurrentGameState.combatants.Select(c => c.Name));
        Assert.Equal(200, CurrentGameState.shinies);
        Assert.Equal(3, Count("Tasty Fish"));
        Assert.Equal(3, Count("Lemon Wedge"));
        Assert.Equal(25, CurrentGameState.Notes.Count);
        Assert.DoesNotContain(true, CurrentGameState.Notes.Values);
        Assert.Equal(15, CurrentGameState.Shops["PromoShop1"].Single(p => p.Key.Name == "Stick").Value);
        Assert.Equal(4, CurrentGameState.NapNetwork.Count);
        Assert.Equal("Nugget's Bed", CurrentGameState.CurrentBed.Item2);
        Assert.Equal("TStoFP", CurrentGameState.PairedExit);
    }

    [Fact]
    public void SaveToASlotThenLoadGivesTheGameBack()
    {
        Engine.Asset("Tools/Dialogue Manager", () => new GameObject("Dialogue Manager"));
        Engine.Asset("Player", () => new GameObject("Player"));
        // GameManager.instance has to exist before the next line gives it a player whose position
        // the save then records.
        Engine.Build(() => new GameObject("GameManager").AddComponent<GameManager>());
        GameManager.instance.player = new GameObject("Player");
        // This position comes back after loading as currentPosition {4, -2, 0}, so saving reads it
        // from the player's transform.
        GameManager.instance.player.transform.position = new Vector3(4, -2, 0);
        new GameState().InitializeGame();
        CurrentGameState.catSpecs = new cat();
        CurrentGameState.inventory[Item.GetItemByName("Lemon Wedge")] = 7;
        CurrentGameState.shinies = 42;
        CurrentGameState.combatants[0].Level = 3;
        CurrentGameState.Shops["PromoShop1"][CurrentGameState.Shops["PromoShop1"].Keys.First(k => k.Name == "Stick")] = 2;
        CurrentGameState.Notes[CurrentGameState.Notes.Keys.First(n => n.getName() == "How To Be A Cat")] = true;
        DialogueLua.SetVariable("Met Fetch", true);
        // Taken before saving and may be null, so the check after loading compares whatever hat
        // Nugget started with.
        string beret = CurrentGameState.combatants[0].EquippedHeadwear?.Name;

        GameState.SaveGame("1");
        Assert.True(File.Exists(Path.Combine(DataDir, "SaveGame1.cat")));
        // Clearing both the game state and the dialogue variables first means every value checked
        // below had to come from the file.
        CurrentGameState.ResetGame();
        DialogueManager.ResetDatabase(DatabaseResetOptions.KeepAllLoaded);
        GameState.LoadGame("1");

        Assert.Equal(7, Count("Lemon Wedge"));
        Assert.Equal(42, CurrentGameState.shinies);
        Assert.Equal(3, CurrentGameState.combatants[0].Level);
        Assert.Equal(beret, CurrentGameState.combatants[0].EquippedHeadwear?.Name);
        Assert.Equal(2, CurrentGameState.Shops["PromoShop1"].Single(p => p.Key.Name == "Stick").Value);
        Assert.True(CurrentGameState.Notes.Single(n => n.Key.getName() == "How To Be A Cat").Value);
        Assert.True(DialogueLua.GetVariable("Met Fetch").asBool);
        Assert.Equal(new[] { 4f, -2f, 0f }, CurrentGameState.currentPosition);
        // The test never sets this restock count, so the 10 has to survive the round trip without
        // help.
        Assert.Equal(10, CurrentGameState.ShopsSpecialRestock["PromoShop1"].Single(p => p.Key.Name == "Pufferfish Charm").Value);

        // loaded again while the game runs: the shops are replaced, not added to
        GameState.LoadGame("1");
        Assert.Equal(2, CurrentGameState.Shops["PromoShop1"].Single(p => p.Key.Name == "Stick").Value);
    }

    [Fact]
    public void ASaveFileHoldingAnythingButTheGamesOwnTypesIsRefused()
    {
        Directory.CreateDirectory(DataDir);
        using (FileStream file = File.Create(Path.Combine(DataDir, "SaveGame1.cat")))
        {
            // A well-formed serialized stream whose only oddity is the type it holds, so the
            // refusal below comes from that type and not from a damaged file.
            new BinaryFormatter().Serialize(file, new System.Collections.ArrayList { "not a game" });
        }

        Assert.Throws<SerializationException>(() => GameState.LoadState("1"));
    }
}
