using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Make;

// "Tools/LoadSave", the save and load slots; the HUD's buttons that reach it and the options; the reset in the options.
public static class LoadSavePrefab
{
    public static void Register()
    {
        Engine.Asset("Tools/LoadSave", Build);
    }

    static GameObject Build()
    {
        GameObject root = Obj("LoadSave", null, typeof(Canvas), typeof(Animator), typeof(LoadSaveManager), typeof(GeneralManager));
        LoadSaveManager manager = root.Get<LoadSaveManager>();
        Engine.OnAnimation(root.Get<Animator>(), "away", 0.5f, "DestroySelf");
        manager.SlotPanel = Obj("SlotPanel", root, typeof(SaveLoad));
        foreach (string slot in new[] { "Slot1", "Slot2", "Slot3" }) Slot(slot, manager.SlotPanel);
        manager.AutoslotPanel = Obj("AutoslotPanel", manager.SlotPanel);
        Slot("SlotAuto", manager.AutoslotPanel);
        manager.SaveConfirm = Label("SaveConfirm", root, "Tap a slot to save there");
        Button("Cancel", root, manager, "Cancel");
        return root;
    }

    static void Slot(string name, GameObject panel)
    {
        Obj("Text-" + name, Button(name, panel, null, null), typeof(TextMeshProUGUI));
    }

    // On the HUD: save (the slots in save mode) and the options.
    public static void Hud(GameObject hud)
    {
        GeneralManager manager = hud.AddComponent<GeneralManager>();
        Button("Button-Save", hud, manager, "CreateSaveLoad", "Save");
        Button("Button-Options", hud, manager, "OpenOptions");
    }

    // In the options: reset the game, after a yes to the question.
    public static void ResetPanel(GameObject options)
    {
        ResetGame reset = Obj("ResetGame", options, typeof(ResetGame)).Get<ResetGame>();
        reset.resetButton = Button("Button-ResetGame", reset.gameObject, null, null).Get<Button>();
        reset.confirmationWindow = Obj("ResetConfirm", reset.gameObject).Off();
        Label("Text-ResetConfirm", reset.confirmationWindow, "Reset the game? What is not saved is lost.");
        reset.yesButton = Button("ResetYes", reset.confirmationWindow, null, null).Get<Button>();
        reset.noButton = Button("ResetNo", reset.confirmationWindow, null, null).Get<Button>();
    }
}
