/*
 * Tests the title screen's prompts and the new-game path. The first test opens and shuts each
 * prompt and ends with Quit, which sets Engine.QuitRequested. The second checks where NewGame
 * leaves the player and what the new game starts with.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleAndNewGameTests : Play
{
    [Fact]
    public void TitleScreenPromptsOpenAndCloseAndQuitEnds()
    {
        Assert.Equal("Title Screen", Scene);
        Do("click Credits");
        Assert.True(OnScreen("Text-CreditsCanvas"));
        Do("click CloseCredits", "click Attributions");
        Assert.False(OnScreen("Text-CreditsCanvas"));
        Assert.True(OnScreen("Text-AttributionsCanvas"));
        Do("click CloseAttributions", "click NewGame");
        Assert.True(OnScreen("Text-Confirm"));
        Do("click No");
        Assert.False(OnScreen("Text-Confirm"));
        Do("click Options");
        Assert.True(OnScreen("Text-Options"));
        Do("click CloseOptions");
        // GameObject.Find returns null whether the options text is gone or only inactive.
        Assert.Null(GameObject.Find("Text-Options"));
        Do("wait 9");
        // After nine seconds exactly one piece of level art is active.
        Assert.Single(GameObject.FindObjectsOfType<TitleLevelArt>()[0].LevelArt, a => a.activeSelf);
        Do("click Quit");
        Assert.True(Engine.QuitRequested);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void NewGameGoesThroughTheCatEditorToFortPawprintAtItsExit()
    {
        NewGame();

        Assert.Equal("Fort Pawprint", Scene);
        GameObject player = GameManager.instance.player;
        // The player stands on the StartPoint inside the TStoFP exit, and that exit is recorded as
        // LastExit.
        GameObject startPoint = GameObject.Find("TStoFP").GetComponentsInChildren<Transform>().First(t => t.name == "StartPoint").gameObject;
        Assert.Equal(startPoint.transform.position, player.transform.position);
        Assert.Equal("TStoFP", CurrentGameState.LastExit);
        // A new game starts with Nugget and Sausage, 200 shinies and the scene name in capitals.
        Assert.Equal(new[] { "Nugget", "Sausage" }, CurrentGameState.combatants.Select(c => c.Name));
        Assert.Equal(200, CurrentGameState.shinies);
        Assert.Equal("FORT PAWPRINT", GameObject.Find("Text-SceneName").GetComponent<UnityEngine.UI.Text>().text);
        Assert.NotNull(GameObject.Find("Dialogue Manager"));
        Assert.Empty(Engine.Errors);
    }
}
