/*
 * Registers the builders for the nap screen, the nap network list, its buttons and its travel
 * screen, and the nap music player. It also registers the hint panel and five hint data assets,
 * and adds the hint manager and the fast-travel button to a given HUD. The timed screens work
 * through animation events: each clip calls methods at set times, so those times fix the order of
 * the steps.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Make;

// The nap and nap-network prefabs (UI Prefabs), the nap music, the game hints with their
// panel, and the HUD's part: the hint manager and the fast-travel button.
public static class NapsAndHints
{
    public static void Register()
    {
        Engine.Asset("UI Prefabs/SleepCanvas", SleepCanvas);
        Engine.Asset("UI Prefabs/NapNetwork", NapNetwork);
        Engine.Asset("UI Prefabs/NapNetworkButton", NapNetworkButton);
        Engine.Asset("UI Prefabs/NapNetworkTransition", NapNetworkTransition);
        // Music.Player's third argument defaults to true, so this player keeps a night version,
        // unlike the battle and victory players that Music registers with false.
        Engine.Asset("Tools/Nap", () => Music.Player("Nap", "event:/Music/Nap"));
        Engine.Asset("Tools/GameHintPanel", GameHintPanel);
        Hint("Moving", 1, "Getting around", "Hold the pointer where you want your cat to go.");
        Hint("Minimap", 2, "The minimap", "The map fills in as you explore. Zoom it with + and -.");
        Hint("Naps", 3, "Naps", "Claim the beds you find. A nap in one brings the whole party back to full health.");
        Hint("Shinies", 0, "Shinies", "Shops take shinies. Look for them everywhere.");
        Hint("Find Fetch", 0, "Finding Fetch", "Fetch hides out past the yard.", "Find Fetch");
    }

    public static void Hud(GameObject hud)
    {
        Obj("GameHints", hud, typeof(GameHintManager));
        // The button's target is the ConversationEvents asset, loaded from Resources while the HUD
        // is built, so a click runs AccessNapNetwork on that asset.
        Button("Button-FastTravel", hud, Resources.Load("ConversationEvents"), "AccessNapNetwork");
    }

    static void Hint(string asset, int order, string title, string text, string quest = null)
    {
        // A hint is tied to a quest only when one is passed: Find Fetch gets TiedToQuest true and
        // TiedToQuestName "Find Fetch", the others false and null.
        Engine.Asset("Game Hints/" + asset, () => new GameHints
            { name = asset, Order = order, Title = title, Hint = text, TiedToQuest = quest != null, TiedToQuestName = quest });
    }

    // Shown until tapped away (trigger Exit) or for 15 seconds.
    static GameObject GameHintPanel()
    {
        GameObject panel = Obj("GameHintPanel", null, typeof(Animator), typeof(GeneralFunctions));
        Animator animator = panel.Get<Animator>();
        Engine.OnAnimation(animator, "Exit", 0.5f, "DestroySelf");
        Engine.OnAnimation(animator, null, 15f, "DestroySelf");
        Obj("TitleText", panel, typeof(TextMeshProUGUI));
        Obj("Text", panel, typeof(TextMeshProUGUI));
        // Closing fires Exit on the panel's own animator, so the panel leaves through the Exit
        // clip and is destroyed half a second later.
        Button("Button-CloseHint", panel, animator, "SetTrigger", "Exit");
        return panel;
    }

    // The clip plays once: sound, refresh, reload the scene, recover (which ends it).
    static GameObject SleepCanvas()
    {
        GameObject canvas = Obj("SleepCanvas", null, typeof(Canvas));
        GameObject sleep = Obj("Sleep", canvas, typeof(Animator), typeof(TakeNap));
        Label("Text-Sleep", sleep, "Zzz...");
        Animator animator = sleep.Get<Animator>();
        // The four events sit 0.3 s apart on one clip. Sleep holds both the Animator and TakeNap
        // because Unity sends animation events to components on the animator's own object.
        Engine.OnAnimation(animator, null, 1.0f, "PlaySound");
        Engine.OnAnimation(animator, null, 1.3f, "RefreshScene");
        Engine.OnAnimation(animator, null, 1.6f, "LoadNewScene");
        Engine.OnAnimation(animator, null, 1.9f, "FullRecovery");
        return canvas;
    }

    static GameObject NapNetwork()
    {
        GameObject canvas = Obj("NapNetwork", null, typeof(Canvas), typeof(Animator), typeof(NapNetworkManager));
        Engine.OnAnimation(canvas.Get<Animator>(), "Close", 0.5f, "Destroy");
        Label("Text-NapNetwork", canvas, "The Nap Network");
        canvas.Get<NapNetworkManager>().ScrollContent = Obj("ScrollContent", canvas);
        // As with the hint panel, the close button only sets the Close trigger; the 0.5 s Destroy
        // event on that clip removes the canvas.
        Button("Button-CloseNapNetwork", canvas, canvas.Get<Animator>(), "SetTrigger", "Close");
        return canvas;
    }

    static GameObject NapNetworkButton()
    {
        GameObject button = Obj("NapNetworkButton", null, typeof(Button), typeof(NapNetworkButton));
        NapNetworkButton bed = button.Get<NapNetworkButton>();
        // NapNetworkButton is given the text and image components, not their objects.
        bed.Scene = Obj("Scene", button, typeof(TextMeshProUGUI)).Get<TextMeshProUGUI>();
        bed.BedName = Obj("BedName", button, typeof(TextMeshProUGUI)).Get<TextMeshProUGUI>();
        bed.SceneImage = Obj("SceneImage", button, typeof(Image)).Get<Image>();
        return button;
    }

    // The clip plays once: sound, travel to the bed's scene, recover (which ends it).
    static GameObject NapNetworkTransition()
    {
        GameObject canvas = Obj("NapNetworkTransition", null, typeof(Canvas), typeof(Animator), typeof(NapNetworkTravel));
        Label("Text-Travel", canvas, "Off to another bed...");
        Animator animator = canvas.Get<Animator>();
        Engine.OnAnimation(animator, null, 1.0f, "PlaySound");
        Engine.OnAnimation(animator, null, 1.4f, "NapNetworkActivate");
        Engine.OnAnimation(animator, null, 1.8f, "FullRecovery");
        return canvas;
    }
}
