/*
 * Registers the Dialogue Manager asset. Its builder makes the root, the HUD canvas and the top
 * menu, then passes them to the other prefab classes, which add their parts under them.
 */
using UnityEngine;
using static Make;

// "Tools/Dialogue Manager": kept across scenes, it holds the HUD and the menus.
public static class DialogueManagerPrefab
{
    public static void Register()
    {
        Engine.Asset("Tools/Dialogue Manager", Build);
    }

    static GameObject Build()
    {
        GameObject manager = Obj("Dialogue Manager");
        GameObject hud = Obj("HUD", manager, typeof(Canvas), typeof(CameraSetter));
        GameObject top = Obj("TopMenu", hud, typeof(Animator));
        Engine.Shows(top.Get<Animator>(), "up", "down");
        GameObject saving = Obj("SaveGraphic", hud, typeof(Animator), typeof(GeneralFunctions));
        Engine.OnAnimation(saving.Get<Animator>(), "Saving", 1f, "Saved");
        LoadSavePrefab.Hud(hud);
        Obj("NotificationCanvas", manager, typeof(Canvas));
        Menus.Build(manager, top);
        ShopMenus.Build(manager);
        NapsAndHints.Hud(hud);
        // Conversation.Hud finds the HUD by the child name "HUD", so that object must already
        // exist, under that name, before this call.
        Conversation.Hud(manager);
        return manager;
    }
}
