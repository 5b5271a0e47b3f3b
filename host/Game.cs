using UnityEngine;

// What the Unity player holds: the scenes of the build and the assets under Resources. Start loads the first scene.
public static class Game
{
    public static void Register()
    {
        Engine.Scene("Title Screen", TitleScreen.Build);
        Engine.Scene("CustomizeCat", CustomizeCat.Build);
        Engine.Scene("Fort Pawprint", FortPawprint.Build);
        Engine.Scene("The Yard", TheYard.Build);
        Engine.Scene("Fetch's Hideout", FetchsHideout.Build);
        Tools.Register();
        PlayerPrefab.Register();
        DialogueManagerPrefab.Register();
        LoadSavePrefab.Register();
        ShopMenus.Register();
        NapsAndHints.Register();
        Menus.Register();
        Conversation.Register();
        Combat.Register();
    }

    public static void Start()
    {
        // Reset empties every registry first, so Register fills a fresh player on each Start.
        Engine.Reset();
        Register();
        // A name not registered above is only logged, and no scene loads.
        Engine.Start("Title Screen");
    }
}
