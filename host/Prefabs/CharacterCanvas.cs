using FMODUnity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Make;
using static Menus;

// "CharCanvas" in the Dialogue Manager: the active cat's stats, its slots (ability, headwear, body, collar and charms),
// the switch between the cats, the equipment and ability lists with their info panels; inside it the older character
// menu ("CharacterMenu") with its ability page and unequip buttons, and its equip page ("UI Prefabs/CharacterEquipMenu").
public static class CharacterCanvas
{
    public static void Register()
    {
        Engine.Asset("UI Prefabs/Button-EquipInScroll", EquipButton);
        Engine.Asset("UI Prefabs/Button-AbilityInScroll", AbilityButton);
        Engine.Asset("UI Prefabs/AbilityTextInPanel", () => Label("AbilityTextInPanel", null));
        Engine.Asset("UI Prefabs/CharacterEquipMenu", OlderEquipPage);
    }

    public static GameObject Build(GameObject manager)
    {
        GameObject canvas = Obj("CharCanvas", manager, typeof(Canvas), typeof(StudioEventEmitter), typeof(CharacterMenu));
        canvas.Get<StudioEventEmitter>().Event = "event:/UI/Character Menu";
        GameObject stats = Panel("CharacterPanel", canvas, typeof(CharacterStats));
        foreach (string stat in new[] { "Level", "Strength", "Finesse", "Speed", "Defense", "Charm", "Courage", "Health", "Effort", "Experience" })
            Label("Text-" + stat + "S", stats);

        GameObject closer = Panel("Button-ClosePopUp", canvas, typeof(Button), typeof(CloseParentCanvas));
        Engine.Wire(closer.Get<Button>().onClick, closer.Get<CloseParentCanvas>(), "CloseSpecificMenu");
        Engine.Shows(Slot("Button-Ability", canvas, "Ability", "", closer).AddComponent<Animator>(), "up", "down");
        Engine.Shows(Slot("Button-Headwear", canvas, "Equip", "Headwear", closer).AddComponent<Animator>(), "up", "down");
        Engine.Shows(Slot("Button-Body", canvas, "Equip", "Body", closer).AddComponent<Animator>(), "up", "down");
        GameObject collar = Panel("CollarContainer", canvas);
        foreach (string slot in new[] { "Collar", "Slot1", "Slot2", "Slot3" }) Slot("Button-" + slot, collar, "Equip", slot, closer);

        GameObject equipped = Panel("EquippedPanel", canvas, typeof(EquipMenu));
        Obj("Content-Equipment", equipped);
        EquipMenu equipMenu = equipped.Get<EquipMenu>();
        equipMenu.EquipRemove = Button("Button-Remove", equipped, null, null);
        equipMenu.Closer = closer;
        equipMenu.CharacterInfo = stats;
        GameObject equipInfo = InfoPanel("EquipInfoPanel", canvas, typeof(EquipInfoPanel), "UpdateItem");
        EquipInfoPanel itemInfo = equipInfo.Get<EquipInfoPanel>();
        itemInfo.Title = Label("Equip-Title", equipInfo);
        itemInfo.Description = Label("Equip-Description", equipInfo);
        itemInfo.Stats = Obj("Equip-Stats", equipInfo);
        itemInfo.Immunities = Obj("Equip-Immunities", equipInfo);
        itemInfo.Abilities = Obj("Equip-Abilities", equipInfo);

        GameObject abilities = Panel("AbilityPanel", canvas, typeof(AbilityMenu));
        Obj("Content-Abilities", abilities);
        GameObject abilityInfo = InfoPanel("AbilityInfoPanel", canvas, typeof(AbilityInfoPanel), "UpdateAbility");
        abilities.Get<AbilityMenu>().AbilityInfoPanel = abilityInfo;
        AbilityFields(abilityInfo);
        closer.Get<CloseParentCanvas>().CloseSpecific = new List<GameObject> { equipped, abilities, equipInfo, abilityInfo, closer };

        // the switch's clip turns the panels round, its event switches the cat
        GameObject change = Panel("ChangeChar", canvas, typeof(Button), typeof(ChangeCharacter));
        Label("Text-ActiveCat", change);
        change.Get<ChangeCharacter>().AbilityPanel = abilities;
        foreach (string turn in new[] { "r-up", "r-down" }) Engine.OnAnimation(change.Get<Animator>(), turn, 0.3f, "SwitchCharacter");

        GameObject cancel = Panel("Cancel", canvas, typeof(Button), typeof(CloseParentCanvas));
        Engine.Wire(cancel.Get<Button>().onClick, cancel.Get<CloseParentCanvas>(), "CloseSpecificMenus", true);
        Engine.Wire(cancel.Get<Button>().onClick, cancel.Get<CloseParentCanvas>(), "MinimapReturn");
        OlderMenu(canvas);
        return canvas;
    }

    // A slot button: a tap opens its list (or the abilities), its label names what is in it.
    static GameObject Slot(string name, GameObject parent, string menu, string equipType, GameObject closer)
    {
        GameObject slot = Obj(name, parent, typeof(HoldButton), typeof(EquipButtons));
        EquipButtons buttons = slot.Get<EquipButtons>();
        buttons.menu = menu;
        buttons.equipType = equipType;
        buttons.TargetCloser = closer;
        Label(name.Substring(7) + "Name", slot, name.Substring(7));
        return slot;
    }

    // A panel whose clip comes in on "switch" (and goes on "down"); the clip's event fills it.
    static GameObject InfoPanel(string name, GameObject parent, System.Type panel, string fill)
    {
        GameObject go = Obj(name, parent, typeof(Animator), panel);
        Engine.Shows(go.Get<Animator>(), "switch", "down");
        Engine.OnAnimation(go.Get<Animator>(), "switch", 0.2f, fill);
        return go;
    }

    static GameObject EquipButton()
    {
        GameObject button = Obj("Button-EquipInScroll", null, typeof(HoldButton), typeof(ItemButton));
        Label("EquipName", button);
        Label("EquipCount", button);
        return button;
    }

    static GameObject AbilityButton()
    {
        GameObject button = Obj("Button-AbilityInScroll", null, typeof(Button), typeof(AbilityButton));
        Label("AbilityName", button);
        Label("AbilityCost", button);
        Engine.Wire(button.Get<Button>().onClick, button.Get<AbilityButton>(), "PopUp");
        return button;
    }

    // The older character menu: the cat's name, level and orbs, what it wears with an unequip button each, its picture,
    // the ability page (the cat toggles, its abilities, what it can learn, buy) and the button to its equip page.
    static void OlderMenu(GameObject canvas)
    {
        GameObject page = Panel("CharacterMenu", canvas, typeof(CharacterMenu));
        foreach (string text in new[] { "Text-CharacterName", "Text-CharacterLevel", "Text-AbilityOrbS" }) Label(text, page);
        foreach (string slot in new[] { "Headwear", "Collar", "Slot1", "Slot2", "Slot3" })
            Obj("Unequip-" + slot, Label("Text-" + slot + "E", page), typeof(Button), typeof(Unequip));
        Label("Text-PanelCat", Obj("playerCatPanel", page), "Nugget");
        GameObject sidekick = Obj("sidekickPanel", page);
        Label("Text-PanelCat", sidekick, "Sausage");
        PlayerPrefab.Parts(Obj("catContainer", sidekick));

        GameObject abilities = Obj("CharacterAbility", page, typeof(CharacterAbilityMenu), typeof(ToggleGroup));
        foreach (string cat in new[] { "Nugget", "Sausage" })
            Obj(cat, abilities, typeof(Toggle)).Get<Toggle>().group = abilities.Get<ToggleGroup>();
        Obj("Content-Abilities", abilities);
        Obj("Content-Learn", abilities);
        Label("Text-AbilityName", abilities);
        Label("Text-AbilityDescription", abilities);
        Label("Text-Purchase", Button("Button-AbilityPurchase", abilities, null, null));

        GameObject buttons = Obj("CharacterMenuButtons", page);
        OpenMenu equip = Obj("Button-EquipPage", buttons, typeof(Button), typeof(OpenMenu)).Get<OpenMenu>();
        equip.MenuToOpen = "CharacterEquipMenu";
        equip.KeepParent = true;
        equip.CloseSpecific = "";
        GameObject close = Obj("Button-CloseCharacterMenu", buttons, typeof(Button), typeof(CloseParentCanvas));
        Engine.Wire(close.Get<Button>().onClick, close.Get<CloseParentCanvas>(), "Close", true);
        Switches(close, canvas, false);
    }

    // Both menus find their ability list and remove button by name: while the older menu is open, the canvas's are
    // switched off, and the older menu lists the cat's abilities as it opens.
    public static void Switches(GameObject button, GameObject canvas, bool older)
    {
        UnityEngine.Events.UnityEvent click = button.Get<Button>().onClick;
        Engine.Wire(click, canvas.transform.Find("AbilityPanel").Find("Content-Abilities").gameObject, "SetActive", !older);
        Engine.Wire(click, canvas.transform.Find("EquippedPanel").Find("Button-Remove").gameObject, "SetActive", !older);
        if (older) Engine.Wire(click, canvas.transform.Find("CharacterMenu").GetComponent<CharacterMenu>(), "populateAbilities");
    }

    // Made for the slot last tapped; its clip goes on "down" and its event ends it.
    static GameObject OlderEquipPage()
    {
        GameObject page = Panel("CharacterEquipMenu", null, typeof(Canvas), typeof(GeneralFunctions), typeof(CharacterEquipMenu));
        Engine.OnAnimation(page.Get<Animator>(), "down", 0.5f, "DestroySelf");
        Obj("Content-Equipment", Obj("EquipScroll", page));
        Button("Button-Remove", page, null, null);
        return page;
    }

    // An ability's details, as AbilityInfoPanel fills them (here and in the battle menu).
    public static void AbilityFields(GameObject panel)
    {
        AbilityInfoPanel info = panel.Get<AbilityInfoPanel>();
        info.Title = Label("Ability-Title", panel);
        info.Description = Label("Ability-Description", panel);
        info.Targets = Label("Ability-Targets", panel);
        info.Uses = Obj("Ability-Uses", panel);
        info.Power = Label("Ability-Power", panel);
        info.Effort = Label("Ability-Effort", panel);
        info.Applies = Obj("Ability-Applies", panel);
    }
}
