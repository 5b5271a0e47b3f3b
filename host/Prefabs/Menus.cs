using System;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Make;

// The in-game menus of the Dialogue Manager: the top menu's buttons, the inventory ("InvCanvas"), the notes
// ("NotesCanvas") and the holder of the menus made from prefabs ("Menus"/"MenuHolder"); the debug menu prefab; the icons
// and the stat pop-up the menus show; and, on the player's cat, the hold that raises the top menu.
public static class Menus
{
    // the notes to find, by their factory keys (ConcreteNote)
    static readonly string[] notes = { "FortPawprintOrders", "HowToBeACat", "CoriandersBlend", "ShopScript", "ReginaldsDreamDiary",
        "FetchNotesPage1", "FetchNotesPage2", "FetchNotesPage3", "FetchNotesPage4", "FetchNotesPage5", "TheCorvidCommonwealth",
        "BarkplugsPlans", "ExistenceOfTheCaticorn", "TheOrderOfTheCaticorn", "CaticornAndTheWoods", "TroubleAtTheTallHouse",
        "AnExtraVest", "BullDozersLoveNote", "ExpandingTheNapNetwork", "EngineTroubles", "DiaryPage", "JackHammersLoveLetter",
        "LaketailsResortPlan", "JackHammersLog" };

    public static void Register()
    {
        Engine.Asset("UI Prefabs/DebugMenu", DebugMenu);
        Engine.Asset("Tools/CombatAnimations/CombatAnimation-Status", StatusPopUp);
        Engine.Asset("Tools/LevelUpNugget", () => LevelUp("LevelUpNugget"));
        Engine.Asset("Tools/LevelUpSidekick", () => LevelUp("LevelUpSidekick"));
        foreach (string stat in new[] { "Strength", "Finesse", "Speed", "Defense", "Charm", "Courage" })
        {
            Icon("UI Prefabs/Icon_" + stat);
            Icon("UI Prefabs/Icon_" + stat + " Up Menu");
        }
        // the icons of each status effect (the effects of items and abilities): in lists, and in the pop-up
        foreach (Type t in typeof(StatusEffect).GetNestedTypes().Where(t => !t.IsAbstract && typeof(StatusEffect.statusEffect).IsAssignableFrom(t)))
        {
            ConstructorInfo made = t.GetConstructors()[0];
            object[] args = made.GetParameters().Select(p => p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
            string status = ((StatusEffect.statusEffect)made.Invoke(args)).Name;
            Icon("UI Prefabs/Icons/" + status);
            Icon("UI Prefabs/Icon_" + status);
        }
        CharacterCanvas.Register();
    }

    public static void Build(GameObject manager, GameObject top)
    {
        Obj("MenuHolder", Obj("Menus", manager));
        GameObject character = CharacterCanvas.Build(manager);
        Inventory(manager, character.transform.Find("CharacterPanel").gameObject);
        GameObject notesCanvas = Notes(manager);
        GameObject buttons = Obj("MenuButtons", top);
        TopButton("Button-Inventory", buttons, top).MenuToOpen = "InvMenu";
        TopButton("Button-Character", buttons, top).TargetCanvas = character;
        OpenMenu older = TopButton("Button-CharacterMenu", buttons, top);
        older.TargetCanvas = character.transform.Find("CharacterMenu").gameObject;
        CharacterCanvas.Switches(older.gameObject, character, true);
        TopButton("Button-Notes", buttons, top).TargetCanvas = notesCanvas;
        TopButton("Button-Debug", buttons, top).MenuToOpen = "DebugMenu";
        GameObject close = Obj("Button-CloseMenu", buttons, typeof(Button), typeof(CloseParentCanvas));
        Engine.Wire(close.Get<Button>().onClick, close.Get<CloseParentCanvas>(), "Close", true);
    }

    static OpenMenu TopButton(string name, GameObject parent, GameObject top)
    {
        OpenMenu open = Obj(name, parent, typeof(Button), typeof(OpenMenu)).Get<OpenMenu>();
        open.TopMenu = top;
        open.CloseSpecific = "";
        return open;
    }

    /// <summary>An object with an animator whose clip moves it on screen with "up" and off with "down".</summary>
    public static GameObject Panel(string name, GameObject parent, params Type[] components)
    {
        GameObject go = Obj(name, parent, components);
        Engine.Shows(go.AddComponent<Animator>(), "up", "down");
        return go;
    }

    public static GameObject Tmp(string name, GameObject parent, string text = "")
    {
        GameObject go = Obj(name, parent, typeof(TextMeshProUGUI));
        go.Get<TextMeshProUGUI>().text = text;
        return go;
    }

    // On the player's cat: holding it raises the top menu (OpenCharMenu); what it wears on its body (Bodywear), in front,
    // behind and on the tail.
    public static void OnCat(GameObject catFull)
    {
        catFull.AddComponent<HoldButton>();
        catFull.AddComponent<OpenCharMenu>();
        GameObject wear = Obj("BodywearContainer", catFull.transform.Find("body").gameObject);
        Obj("Bodywear", wear, typeof(SpriteRenderer), typeof(Bodywear));
        Obj("Bodywear-Back", wear, typeof(SpriteRenderer));
        Obj("Bodywear-Tail", wear, typeof(SpriteRenderer));
    }

    // The inventory: the tabs and the list, the shinies, the selected item with a use button for each cat, the back button.
    static void Inventory(GameObject manager, GameObject characterPanel)
    {
        GameObject canvas = Obj("InvCanvas", manager, typeof(Canvas), typeof(InventoryMenu), typeof(CloseOnTapAway));
        canvas.Get<CloseOnTapAway>().transformsToClose.AddRange(new[] { "BackgroundPanel", "ShiniesContainer", "ItemInfoContainer", "InvBackButton" });
        GameObject tabs = Panel("BackgroundPanel", canvas, typeof(ToggleGroup));
        foreach (string tab in new[] { "Button-Usable", "Button-Accessories", "Button-Key" })
            Obj(tab, tabs, typeof(Toggle)).Get<Toggle>().group = tabs.Get<ToggleGroup>();
        Obj("Content-Items", tabs, typeof(RectTransform));
        Label("Text-Shinies", Panel("ShiniesContainer", canvas));
        GameObject info = Panel("ItemInfoContainer", canvas);
        Tmp("Text-ItemName", info);
        Tmp("Text-ItemDescription", info);
        Obj("Image-Item", info, typeof(Image));
        foreach (string use in new[] { "Button-UsePlayer", "Button-UseSidekick" })
        {
            GameObject button = Obj(use, info, typeof(Button), typeof(Combatant), typeof(UseItem));
            button.Get<Combatant>().Name = use == "Button-UsePlayer" ? "Nugget" : "Sausage";
            Label("Text-Cat", button);
            UseItem useItem = button.Get<UseItem>();
            useItem.characterStats = characterPanel.Get<CharacterStats>();
            useItem.TargetHealth = Bar("HealthBar", button, "HP");
            useItem.TargetEffort = Bar("EffortBar", button, "EP");
        }
        GameObject back = Panel("InvBackButton", canvas, typeof(Button));
        Engine.Wire(back.Get<Button>().onClick, canvas.Get<CloseOnTapAway>(), "Close");
        Engine.Wire(back.Get<Button>().onClick, canvas.Get<CloseOnTapAway>(), "MinimapReturn");
    }

    static GameObject Bar(string name, GameObject parent, string type)
    {
        GameObject bar = Obj(name, parent, typeof(BarSizeManager));
        bar.Get<BarSizeManager>().Mask = Obj("Mask", bar);
        bar.Get<BarSizeManager>().Type = type;
        return bar;
    }

    // The notes: a button for each note (its title, or "???" while locked), the note's page (title, body, picture) and close.
    // The list is checked each time the canvas comes up.
    static GameObject Notes(GameObject manager)
    {
        GameObject canvas = Panel("NotesCanvas", manager, typeof(Canvas), typeof(NotesMenu));
        Engine.OnAnimation(canvas.Get<Animator>(), "up", 0f, "CheckAllNotes");
        NotesMenu menu = canvas.Get<NotesMenu>();
        GameObject body = Panel("NotesBody", canvas, typeof(NotesBody));
        Engine.OnAnimation(body.Get<Animator>(), "down", 0.3f, "ChangeNote");
        menu.Scrollable = body.Get<NotesBody>().Scrollable = Obj("NoteScroll", body, typeof(RectTransform));
        menu.NoteBodyTitle = Tmp("Text-NoteTitle", menu.Scrollable);
        menu.NoteBodyText = Tmp("Text-NoteBody", menu.Scrollable);
        menu.NoteBodyImage = Obj("Image-Note", menu.Scrollable, typeof(Image));
        GameObject select = Obj("NotesSelectPanel", canvas);
        foreach (string note in notes)
        {
            GameObject button = Obj("Note-" + note, select, typeof(Button), typeof(Image), typeof(NoteButton));
            NoteButton noteButton = button.Get<NoteButton>();
            noteButton.Name = note;
            noteButton.NotesBodyPanel = body;
            Tmp("Text-Note", button);
            Obj("Picture", button, typeof(Image));
            Engine.Wire(button.Get<Button>().onClick, noteButton, "SelectNote");
        }
        GameObject close = Obj("Button-CloseNotes", Obj("NotesButtons", canvas), typeof(Button), typeof(CloseParentCanvas));
        Engine.Wire(close.Get<Button>().onClick, close.Get<CloseParentCanvas>(), "Close", true);
        return canvas;
    }

    // "UI Prefabs/DebugMenu", opened into the MenuHolder: its fields and buttons, and cancel (which ends it).
    static GameObject DebugMenu()
    {
        GameObject canvas = Panel("DebugMenu", null, typeof(Canvas), typeof(GeneralFunctions), typeof(DebugMenu));
        Engine.OnAnimation(canvas.Get<Animator>(), "down", 0.5f, "DestroySelf");
        foreach (string field in new[] { "HealthToChange", "ExperienceToChange", "ItemCountToAdd", "ItemsCountToAdd" })
            Obj(field, canvas, typeof(InputField));
        Label("SelectedItem", Obj("AddItemDropdown", canvas, typeof(Dropdown)));
        Obj("Dropdown-Quests", canvas, typeof(Dropdown));
        foreach (string button in new[] { "Button-Reset", "Button-HealthChange", "Button-ExperienceToChange", "Button-AddItem", "Button-AddItems" })
            Button(button, canvas, null, null);
        GameObject cancel = Obj("Button-Cancel", Obj("DebugButtons", canvas), typeof(Button), typeof(CloseParentCanvas));
        Engine.Wire(cancel.Get<Button>().onClick, cancel.Get<CloseParentCanvas>(), "Close", true);
        return canvas;
    }

    // The pop-up over a combatant given a status in battle, or over a cat when a stat rises ("<Stat> Up Menu"): its
    // icon, then its clip, then it goes.
    static GameObject StatusPopUp()
    {
        GameObject popUp = Obj("CombatAnimation-Status", null, typeof(Animator), typeof(StatusAnimationController), typeof(GeneralFunctions));
        foreach (string trigger in new[] { "up", "down", "up-menu" })
            Engine.OnAnimation(popUp.Get<Animator>(), trigger, 1.5f, "DestroySelf");
        return popUp;
    }

    // A cat's new level, shown for a few seconds (the clip's event ends it).
    static GameObject LevelUp(string name)
    {
        GameObject canvas = Obj(name, null, typeof(Canvas));
        GameObject panel = Obj("LevelUpPanel", canvas, typeof(Animator), typeof(LevelUpInfo));
        Engine.OnAnimation(panel.Get<Animator>(), null, 3f, "Destroy");
        panel.Get<LevelUpInfo>().Name = Label("Text-LevelUpCat", panel);
        panel.Get<LevelUpInfo>().Level = Label("Text-LevelUpLevel", panel);
        return canvas;
    }

    static void Icon(string path)
    {
        string name = path.Substring(path.LastIndexOf('/') + 1);
        Engine.Asset(path, () => Label(name.StartsWith("Icon_") ? name : "Icon_" + name, null, name.Replace("Icon_", "")));
    }
}
