/*
 * Covers the minimap fog and zoom, the timed hint panel, naps that change the time of day and
 * restore the cats, and fast travel between claimed beds. Each test drives scripted steps and then
 * reads scene objects and CurrentGameState. Fog is a tilemap in which a present tile marks a cell
 * that is still hidden, and cleared points are kept per scene in MapFog, as under the key fp.
 * Wounded and FullyRecovered bracket a nap or a trip so that the restore is visible.
 */
using System;
using System.Linq;
using PixelCrushers.DialogueSystem;
using TMPro;
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using Xunit;

public class NapsAndMapTests : Play
{
    static Tilemap Fog { get { return GameObject.Find("Minimap Fog").GetComponent<Tilemap>(); } }

    /// <summary>
    /// A point is fogged when its world position falls in a cell that still holds a fog tile.
    /// </summary>
    static bool Fogged(SerializableVector3 p) { return Fog.GetTile(Fog.WorldToCell(new Vector3(p.x, p.y, p.z))) != null; }

    static string Hint()
    {
        GameObject panel = GameObject.Find("GameHintPanel(Clone)");
        // Null when no hint panel is showing; otherwise the panel's TitleText, which must be the
        // only one.
        return panel == null ? null : panel.GetComponentsInChildren<TextMeshProUGUI>().Single(t => t.name == "TitleText").text;
    }

    static void Wounded()
    {
        // Health 1 and effort 0 make any restore show up as a change.
        foreach (CombatantFull.CatSave cat in CurrentGameState.combatants) { cat.Health = 1; cat.Effort = 0; }
    }

    static void FullyRecovered()
    {
        Assert.All(CurrentGameState.combatants, c => Assert.Equal((c.MaxHealth, c.MaxEffort), (c.Health, c.Effort)));
    }

    /// <summary>
    /// Where the cat wakes: three units above the bed.
    /// </summary>
    static Vector3 Above(string bed) { return GameObject.Find(bed).transform.position + new Vector3(0, 3, 0); }

    [Fact]
    public void WalkingClearsFogAndTheMapButtonsChangeTheMap()
    {
        NewGame();
        Do("click Button-HideMap", "move -5 5", "click Button-ZoomOut", "click Button-MapSize");

        // Walking records cleared points, and none of them still holds a fog tile.
        Assert.NotEmpty(CurrentGameState.MapFog["fp"]);
        Assert.All(CurrentGameState.MapFog["fp"].Keys, p => Assert.False(Fogged(p)));
        // A far cell, (20, -20), keeps its fog.
        Assert.True(Fog.GetTile(new Vector3Int(20, -20, 0)) != null);
        // One zoom-out brings the camera size to 60.
        Assert.Equal(60, GameObject.Find("MinimapCamera").GetComponent<Camera>().orthographicSize);
        Assert.False(CurrentGameState.GameStats.MinimapHidden);
        Assert.True(CurrentGameState.GameStats.MinimapSmall);
        // Button-MapSize sets MinimapSmall and the Animator's Small flag together.
        Assert.True(GameObject.Find("Minimap").GetComponent<Animator>().GetBool("Small"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AHintShowsItsTitleAndTextAfterItsDelay()
    {
        NewGame();
        Do("wait 45");
        // No hint shows at 45 seconds; by 55 seconds the first one has appeared.
        Assert.Null(Hint());
        Do("wait 10");

        Assert.Equal("Getting around", Hint());
        Assert.True(OnScreen("Text"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ANapSwitchesTheTimeOfDayAndWakesTheCatAtTheBedRecovered()
    {
        NewGame();
        Wounded();
        // The nap event carries the time of day to switch to, here Night.
        Do("click NapButton", "send ConversationEvents TakeNap Night", "wait 3");

        Assert.Equal("Fort Pawprint", Scene);
        Assert.Equal("Night", CurrentGameState.TimeOfDay);
        Assert.Equal(Above("Bed-Nugget's Bed"), GameManager.instance.player.transform.position);
        FullyRecovered();
        // Night shows fireflies and removes the sunbeam.
        Assert.NotNull(GameObject.Find("Fireflies"));
        Assert.Null(GameObject.Find("Sunbeam"));
        Assert.Null(GameObject.Find("SleepCanvas(Clone)"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AClaimedBedIsListedAndTravelledTo()
    {
        NewGame();
        // Going to The Yard and napping there claims Pipe Dreams before the cat comes back.
        Do("touch FPtoTY", "wait 2", "click NapButton", "touch TYtoFP", "wait 2");
        Wounded();
        Do("click Button-FastTravel", "wait 0.5", "click Pipe Dreams", "wait 3");

        // NapNetwork entries are (scene, bed, claimed).
        Assert.Contains(Tuple.Create("The Yard", "Pipe Dreams", true), CurrentGameState.NapNetwork);
        Assert.Equal("The Yard", Scene);
        Assert.Equal(Above("Bed-Pipe Dreams"), GameManager.instance.player.transform.position);
        FullyRecovered();
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ClearedFogStaysClearedOnEnteringAgainAndOnLoading()
    {
        NewGame();
        Do("move -5 5", "move 5 -5");
        // Snapshot of the cleared points, checked after leaving and returning, and again after a
        // save and load.
        SerializableVector3[] cleared = CurrentGameState.MapFog["fp"].Keys.ToArray();
        Do("touch FPtoTY", "wait 2", "touch TYtoFP", "wait 2");
        Assert.Equal("Fort Pawprint", Scene);
        Assert.All(cleared, p => Assert.False(Fogged(p)));
        Do("send SaveGraphic SaveGame 1");

        // Restarts the game and clears the state, so only the save in slot 1 can bring the cleared
        // fog back.
        Game.Start();
        CurrentGameState.ResetGame();
        Do("send FadeImage LoadGame 1", "wait 1");
        Assert.Equal("Fort Pawprint", Scene);
        Assert.All(cleared, p => Assert.False(Fogged(p)));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ZoomStaysWithinItsBoundsAndScalesTheIcons()
    {
        NewGame();
        Transform icon = GameObject.Find("Minimap Icon").transform;
        Do("click Button-ZoomIn", "click Button-ZoomIn");
        Assert.Equal(20, GameObject.Find("MinimapCamera").GetComponent<Camera>().orthographicSize);
        Assert.Equal(0.5f, icon.localScale.x);
        // Three zoom-outs from 20 stop at 60; in both checks the icon scale equals the camera size
        // divided by 40.
        Do("click Button-ZoomOut", "click Button-ZoomOut", "click Button-ZoomOut");
        Assert.Equal(60, GameObject.Find("MinimapCamera").GetComponent<Camera>().orthographicSize);
        Assert.Equal(1.5f, icon.localScale.x, 3);
    }

    [Fact]
    public void OrderedHintsComeFirstAndQuestHintsOnlyWhileTheirQuestIsActive()
    {
        NewGame();
        // Each 53-second wait brings the next hint, and the first two follow their fixed order.
        Do("wait 53");
        Assert.Equal("Getting around", Hint());
        Do("wait 53");
        Assert.Equal("The minimap", Hint());
        // Finding Fetch enters the rotation only once its quest is Active.
        QuestLog.SetQuestState("Find Fetch", QuestState.Active);
        Do("wait 53");
        Assert.Equal("Finding Fetch", Hint());
        Do("wait 53");
        Assert.Equal("Naps", Hint());
        // With quest hints turned off, no hint shows in the next wait.
        CurrentGameState.GameStats.QuestHintsEnabled = false;
        Do("wait 53");
        Assert.Null(Hint());
    }

    [Fact]
    public void NightMakerMakesItNightAndTheGatesFollowTheTimeOfDay()
    {
        // Only a bed and a NightMaker exist; a single Engine.Step is enough for night to take
        // effect.
        Engine.Build(() => { Beds.Build("Nugget's Bed", 0, 0, "TStoFP"); new GameObject("Night").AddComponent<NightMaker>(); });
        Engine.Step();

        Assert.Equal("Night", CurrentGameState.TimeOfDay);
        Assert.NotNull(GameObject.Find("Fireflies"));
        Assert.Null(GameObject.Find("Sunbeam"));
    }

    [Fact]
    public void BedsClaimOnlyThemselvesAndUnknownOnesCannotBeTravelledTo()
    {
        NewGame();
        Do("touch FPtoTY", "wait 2", "click NapButton", "touch TYtoFP", "wait 2", "touch FPtoTY", "wait 2");
        Assert.Equal("NAP", GameObject.Find("NapButtonText").GetComponent<TextMeshProUGUI>().text);
        // Only the three visited beds are claimed; the fourth stays false.
        Assert.Equal(new[] { true, true, true, false }, CurrentGameState.NapNetwork.Select(b => b.Item3));

        // An unknown bed is listed as ???; choosing it leaves the cat in The Yard with the network
        // still open.
        Do("click Button-FastTravel", "wait 0.5", "click ???", "wait 3");
        Assert.Equal("The Yard", Scene);
        Assert.NotNull(GameObject.Find("NapNetwork(Clone)"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void FastTravelCanBeTurnedOffAndEnteringAScenePutsItBack()
    {
        NewGame();
        // After DisableFastTravel, the network does not open.
        Do("send ConversationEvents DisableFastTravel", "click Button-FastTravel", "wait 0.5");
        Assert.Null(GameObject.Find("NapNetwork(Clone)"));
        Do("touch FPtoTY", "wait 2");
        // Entering The Yard turns the fast travel button back on.
        Assert.True(GameManager.FastTravelButton.GetComponent<Button>().interactable);
        Do("click Button-FastTravel", "wait 0.5");
        Assert.NotNull(GameObject.Find("NapNetwork(Clone)"));
    }
}
