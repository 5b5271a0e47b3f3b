/*
 * Sends the conversation system's events to the scene by hand and checks their effects: quests and
 * variables, camera focus, expressions, items, sidekicks and other actors, achievements,
 * teleports, fast travel, and the quest marks. ByPatches puts the player beside Patches. Each
 * "send" in Do calls the named handler on the named object, with its parameters joined by "#". One
 * case checks that those parameters are read the same way whatever decimal separator the machine
 * uses. Tick builds a single quest-list row in the engine and runs one step to see whether its
 * tick lights.
 */
using System.Globalization;
using System.Linq;
using PixelCrushers.DialogueSystem;
using Steamworks;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets._2D;
using Xunit;

public class ConversationTests : Play
{
    static GameObject Find(string name) { return GameObject.Find(name); }

    static int Count(string item) { return CurrentGameState.inventory[Item.GetItemByName(item)]; }

    static Transform Part(string cat, string part) { return Find(cat).GetComponentsInChildren<Transform>().First(t => t.name == part); }

    // A new game, then through the exit to the yard and up to Patches.
    static void ByPatches()
    {
        NewGame();
        Do("touch FPtoTY", "wait 1", "touch Patches");
    }

    [Fact]
    public void TalkingToPatchesSetsTheQuestAndTheConversationGivesAnItemAnAchievementAndATeleport()
    {
        ByPatches();
        // Standing by Patches shows the talk button.
        Assert.True(OnScreen("TalkButton"));
        Do("click TalkButton", "wait 1.5");
        Assert.Equal(QuestState.Active, QuestLog.GetQuestEntryState("Find the Yarn", 1));
        Assert.True(DialogueLua.GetVariable("Met Patches").asBool);
        Assert.True(Find("Objective-Yarn").transform.Find("Icon").gameObject.activeSelf);

        // ConvoSetup comes first: it makes TempConvoFocus, which the camera and the sidekick
        // attach to.
        Do("send ConversationEvents ConvoSetup Patches", "send ConversationEvents ChangeExpression Patches#omg",
            "send Patches GiveItem Tasty Fish#2", "send ConversationEvents CreateSidekick",
            "send ConversationEvents SetAchievement FIRST_FRIEND", "send ConversationEvents MissionComplete");
        Assert.False(OnScreen("TalkButton"));
        Assert.Same(Find("TempConvoFocus").transform, Find("MainCameraPlayerFollow").GetComponent<Camera2DFollow>().target);
        Assert.Equal("expression-omg-0", Part("Patches", "face").GetComponent<SpriteRenderer>().sprite.name);
        // The two given fish join the three a new game holds, for 5.
        Assert.Equal(5, Count("Tasty Fish"));
        Assert.Equal("Tasty Fish x2", Find("NotificationCanvas").GetComponentInChildren<TextMeshProUGUI>().text);
        Assert.Same(Find("TempConvoFocus").transform, Find("Sidekick").transform.parent);
        Assert.Contains("FIRST_FRIEND", SteamAchievements.Set);
        Assert.True(OnScreen("Text-MissionComplete"));

        // the end: the player moves again, the camera follows it, the focus goes and the cats made for the talk with it
        Do("send Patches EnablePlayerMobility", "wait 0.1");
        // Ending mobility destroys the focus and the sidekick, and the talk button comes back.
        Assert.Null(Find("TempConvoFocus"));
        Assert.Null(Find("Sidekick"));
        Assert.True(OnScreen("TalkButton"));
        Do("send ConversationEvents Teleport Fort Pawprint", "wait 1");
        Assert.Equal("Fort Pawprint", Scene);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ItemParametersComeInNameAndCountPairs()
    {
        ByPatches();
        // GiveItem names an item with an optional count after "#". Moon Rock matches no item, so
        // nothing is added. TakeItem with no count takes one Old Milk, 3 becoming 2. ChangeItem
        // takes name and count pairs: Old Fish +2, Tasty Fish −1 (3 to 2), and the trailing lone
        // Catnip changes nothing, leaving 3.
        Do("send Patches GiveItem Catnip#3", "send Patches GiveItem Moon Rock#1", "send Patches TakeItem Old Milk",
            "send ConversationEvents ChangeItem Old Fish#2#Tasty Fish#-1#Catnip");
        Assert.Equal(3, Count("Catnip"));
        Assert.Null(Item.GetItemByName("Moon Rock"));
        Assert.Equal(2, Count("Old Milk"));
        Assert.Equal(2, Count("Old Fish"));
        Assert.Equal(2, Count("Tasty Fish"));
        Do("send Patches PlaceCharacterRelativeToPlayer Patches#1#-2#0", "send Patches FlipCharacter Patches#1");
        Assert.Equal(new Vector3(5, 0, 0), Find("Patches").transform.position);
        // Flipping mirrors catContainer, giving a negative x scale.
        Assert.True(Part("Patches", "catContainer").localScale.x < 0);

        // the parameters' decimal point is read as one where the computer writes a decimal comma
        CultureInfo culture = CultureInfo.CurrentCulture, comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        comma.NumberFormat.NumberDecimalSeparator = ",";
        comma.NumberFormat.NumberGroupSeparator = ".";
        // The culture is static, so the finally below restores it whatever the asserts do, keeping
        // the comma away from later cases.
        CultureInfo.CurrentCulture = comma;
        try
        {
            Do("send Patches PlaceCharacterRelativeToPlayer Patches#1.5#-2#0");
            // The point is still read as 1.5, half a unit right of where 1 put Patches; a comma
            // culture would otherwise read it differently.
            Assert.Equal(5.5f, Find("Patches").transform.position.x, 3);
            // The same reading holds when PlaceCharacter is called directly.
            new GameObject().AddComponent<ReferenceFunctions>().PlaceCharacter(new[] { "Patches", "0.5", "0", "0" });
            Assert.Equal(4.5f, Find("Patches").transform.position.x, 3);
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ActorsAreMadeTurnedAndSentAway()
    {
        ByPatches();
        Do("send ConversationEvents ConvoSetup Patches", "send ConversationEvents CreateOtherCat Patches");
        GameObject copy = Find("TempConvoFocus").transform.Find("Patches").gameObject;
        // The copy of Patches made for the talk cannot walk.
        Assert.False(copy.GetComponent<PlayerMobility>().enabled);
        Assert.NotEqual(Find("TempConvoFocus").transform.position.y, copy.transform.position.y);
        // The wait gives the sidekick time to leave before the check.
        Do("send ConversationEvents CreateSidekick", "send ConversationEvents DestroySidekick", "wait 1.1");
        Assert.Null(Find("Sidekick"));

        // Sausage steps out of the party to talk, and away again
        Do("send Patches PopSidekick");
        Assert.Null(Find("sidekick"));
        // PopSidekick removes the party's sidekick and puts a talking copy half a unit above the
        // player.
        Assert.Equal(GameManager.instance.player.transform.position + new Vector3(0, 0.5f, 0), Find("sidekickConvo").transform.position);
        Do("send ConversationEvents TriggerAwayOn sidekickConvo", "wait 1.1");
        Assert.Null(Find("sidekickConvo"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheObjectiveMarkerAndTheQuestTickFollowTheEntryStates()
    {
        ByPatches();
        GameObject icon = Find("Objective-Yarn").transform.Find("Icon").gameObject;
        Assert.False(icon.activeSelf);
        QuestLog.SetQuestState("Find the Yarn", QuestState.Active);
        QuestLog.SetQuestEntryState("Find the Yarn", 1, QuestState.Active);
        // The marker follows the entry's state only after a frame, hence the waits.
        Do("wait 1");
        Assert.True(icon.activeSelf);
        QuestLog.SetQuestEntryState("Find the Yarn", 1, QuestState.Success);
        Do("wait 1");
        Assert.False(icon.activeSelf);

        // the quest list's tick: lit for the entry whose text it shows once that entry succeeds
        QuestDatabase.Entry("Find the Yarn", 1, "Ask Patches about the yarn");
        QuestDatabase.Entry("Find the Yarn", 2, "Bring the yarn home");
        QuestLog.SetQuestEntryState("Find the Yarn", 2, QuestState.Active);
        // Entry 1 has succeeded, so its row's tick is opaque. Active entry 2, and text matching no
        // entry, stay clear.
        Assert.Equal(1, Tick("Ask Patches about the yarn").a);
        Assert.Equal(0, Tick("Bring the yarn home").a);
        Assert.Equal(0, Tick("Something else").a);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// Builds a row whose text and quest-name child say which entry it is, starts its tick clear,
    /// runs one engine step and returns the tick's colour, so alpha 1 means lit.
    /// </summary>
    static Color Tick(string text)
    {
        GameObject row = null;
        Engine.Build(() =>
        {
            row = Make.Obj("Entry", null, typeof(TextMeshProUGUI), typeof(QuestIconSetter));
            row.GetComponent<TextMeshProUGUI>().text = text;
            row.GetComponent<QuestIconSetter>().QuestIcon = Make.Obj("Tick", row, typeof(Image));
            row.GetComponent<QuestIconSetter>().QuestIcon.GetComponent<Image>().color = new Color(1, 1, 1, 0);
            row.GetComponent<QuestIconSetter>().QuestName = Make.Obj("Find the Yarn", row);
        });
        Engine.Step();
        return row.transform.Find("Tick").GetComponent<Image>().color;
    }

    [Fact]
    public void FastTravelAndAchievementsHangOnTheirSwitches()
    {
        NewGame();
        int pressed = 0;
        GameObject button = Find("Button-FastTravel");
        // Counts the button's presses, to show the conversation can press it while it is disabled.
        button.GetComponent<Button>().onClick.AddListener(() => pressed++);
        Do("wait 0.1", "send ConversationEvents DisableFastTravel");
        Assert.False(button.GetComponent<Button>().interactable);
        // the conversation presses it all the same
        Do("send ConversationEvents ReturnToCamp", "send ConversationEvents EnableFastTravel");
        Assert.Equal(1, pressed);
        Assert.True(button.GetComponent<Button>().interactable);

        // With Steam off, SetAchievement records nothing.
        GameManager.instance.Steam = false;
        Do("send ConversationEvents SetAchievement NO_STEAM");
        Assert.DoesNotContain("NO_STEAM", SteamAchievements.Set);
        Assert.Empty(Engine.Errors);
    }
}
