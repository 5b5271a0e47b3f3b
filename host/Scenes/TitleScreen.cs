/*
 * Builds the title scene: its camera, game manager, music, rotating level art, the title buttons,
 * a new-game confirmation and the credits and attributions panels. Every button calls a method on
 * the one GeneralManager that sits on the fade image. Yes calls StartFader, and the fade's
 * "StartGame" state calls StartGame one second in.
 */
using UnityEngine;
using static Make;

// The first scene: new game (with its confirmation), load, options, credits, attributions, quit.
public static class TitleScreen
{
    public static void Build()
    {
        Obj("Main Camera", null, typeof(Camera)).tag = "MainCamera";
        Level.GameManager();
        Music.Player("MusicPlayer", "event:/Music/Title");

        // The three level-art children start switched off. ChangeArt is called 8 s into the art
        // animator's clip, with no state named.
        GameObject art = Obj("TitleLevelArt", null, typeof(TitleLevelArt), typeof(Animator));
        foreach (string level in new[] { "Fort Pawprint", "The Yard", "Fetch's Hideout" })
            art.Get<TitleLevelArt>().LevelArt.Add(Obj("LevelArt-" + level, art).Off());
        Engine.OnAnimation(art.Get<Animator>(), null, 8f, "ChangeArt");

        GameObject canvas = Obj("TitleCanvas", null, typeof(Canvas));
        GameObject fade = Obj("FadeImage", canvas, typeof(UnityEngine.UI.Image), typeof(Animator), typeof(GeneralManager));
        GeneralManager manager = fade.Get<GeneralManager>();
        // StartGame runs only once the fade has played a second of its "StartGame" state.
        Engine.OnAnimation(fade.Get<Animator>(), "StartGame", 1f, "StartGame");
        Button("NewGame", canvas, manager, "PlayClip");
        Button("Load", canvas, manager, "CreateSaveLoad", "Load");
        Button("Options", canvas, manager, "OpenOptions");
        // Credits and Attributions open their panels with true, and each panel's close button
        // calls the same method with false.
        Button("Credits", canvas, manager, "OpenCredits", true);
        Button("Attributions", canvas, manager, "OpenAttributions", true);
        Button("Quit", canvas, manager, "QuitGame");

        GameObject confirm = Obj("ConfirmationContainer", canvas, typeof(Animator));
        Engine.Shows(confirm.Get<Animator>(), "Active");
        Label("Text-Confirm", confirm, "Start a new game?");
        Button("Yes", confirm, manager, "StartFader");
        Button("No", confirm, manager, "CancelNewGame");

        Panel("CreditsCanvas", "Catlandia: a game about cats", "CloseCredits", manager, "OpenCredits");
        Panel("AttributionsCanvas", "Art, music and sounds by their makers", "CloseAttributions", manager, "OpenAttributions");
    }

    /// <summary>
    /// A panel is its own top-level canvas, shown through "Active". Its close button calls method
    /// with false.
    /// </summary>
    static void Panel(string name, string text, string close, GeneralManager manager, string method)
    {
        GameObject panel = Obj(name, null, typeof(Canvas), typeof(Animator));
        Engine.Shows(panel.Get<Animator>(), "Active");
        Label("Text-" + name, panel, text);
        Button(close, panel, manager, method, false);
    }
}
