using FMODUnity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Make;

// What a battle loads from Resources: the transition, the battle UI with the cats ("Tools/CombatBits"), the combat
// animations, the damage texts and the status icons.
public static class Combat
{
    static readonly string[] stats = { "Strength", "Finesse", "Speed", "Defense", "Charm", "Courage" };
    static readonly string[] statuses = { "Down", "Lazy", "Sleep", "Distracted", "Shocked", "Afraid", "Blinded", "Bleeding",
        "Poison", "Enrage", "Nervous", "ScratchLock", "BiteLock", "PounceLock", "AttackLock", "DodgeLock", "GuardLock",
        "ParryLock", "DefenseLock", "Exposure", "Amped", "Decharged", "Regen", "Buzzed", "Electric Shield" };
    // the clips of the abilities' animations met in the encounters (the items' and the run's have their own shape)
    static readonly string[] animations = { "Default", "Scratch", "Bite", "Pounce", "Enslashen", "Sink Teeth", "Body Smash",
        "Precision Strike", "Toothy Nip", "Charge", "Barking Orders" };

    public static void Register()
    {
        Engine.Asset("Tools/CombatTransition", Transition);
        Engine.Asset("Tools/CombatBits", Bits);
        Engine.Asset("Tools/EffortIncreaseText", () => Fading(Obj("EffortIncreaseText", null, typeof(Text)), null, 1.5f));
        foreach (string name in animations)
            Engine.Asset("Tools/CombatAnimations/CombatAnimation-" + name, () => Animation(name, 0.6f, 0.8f));
        Engine.Asset("Tools/CombatAnimations/CombatAnimation-Item-Ally", () => Animation("Item-Ally", 0.6f, 0));
        Engine.Asset("Tools/CombatAnimations/CombatAnimation-Item-Enemy", () => Animation("Item-Enemy", 0.6f, 0));
        Engine.Asset("Tools/CombatAnimations/CombatAnimation-Run", () => Animation("Run", 0, 0.6f));
        Engine.Asset("Tools/CombatAnimations/CombatAnimation-Status", StatusPopUp);
        Engine.Asset("UI Prefabs/DamageCanvas", () => Obj("DamageCanvas", null, typeof(Canvas)));
        foreach (string kind in new[] { "", "-Word", "-Dead", "-Critical", "-Exposed" })
            Engine.Asset("UI Prefabs/DamageText" + kind, () => DamageText(kind));
        Engine.Asset("UI Prefabs/Button-AbilityInScrollBattle", () => ListButton("AbilityName", "AbilityCost", false));
        Engine.Asset("UI Prefabs/Button-ItemInScrollBattle", () => ListButton("ItemName", "ItemCount", true));
        foreach (string name in statuses) Icon(name);
        foreach (string stat in stats)
            foreach (string change in new[] { "+", "-", " Up", " Down" }) Icon(stat + change);
        foreach (string stat in new[] { "Strength", "Charm", "Speed" })
            Engine.Asset("UI Prefabs/Icon_" + stat, () => Obj("Icon_" + stat, null, typeof(Image)));
    }

    // The fade to battle: its clip moves the cats onto the battle field.
    static GameObject Transition()
    {
        GameObject root = Obj("CombatTransition");
        GameObject fader = Obj("Fader", root, typeof(SceneTransition), typeof(Animator));
        Engine.OnAnimation(fader.Get<Animator>(), "Transition", 0.5f, "BattleTransition");
        return root;
    }

    // The battle UI: the encounter title, the battle menu, the cats as they fight, the rewards panel.
    static GameObject Bits()
    {
        GameObject bits = Obj("CombatBits");
        Obj("CombatManager", bits, typeof(CombatManager));
        GameObject title = Obj("EncounterTitle", bits, typeof(Canvas), typeof(Animator), typeof(EncounterTitle));
        title.Get<EncounterTitle>().Text = Label("Text-Encounter", title);
        Engine.OnAnimation(title.Get<Animator>(), "Start", 1.5f, "StartBattle");

        GameObject canvas = Obj("BattleCanvas", bits, typeof(Canvas));
        GameObject menu = Obj("Battle Menu", canvas, typeof(BattleMenu), typeof(Animator));
        Engine.Shows(menu.Get<Animator>(), "PlayerTurnUp", "PlayerTurnDown");
        BattleMenu battle = menu.Get<BattleMenu>();
        battle.ScratchButton = Button("Scratch", menu, null, null);
        battle.BiteButton = Button("Bite", menu, null, null);
        battle.PounceButton = Button("Pounce", menu, null, null);
        battle.RunButton = Button("Run", menu, null, null);
        foreach (GameObject move in new[] { battle.ScratchButton, battle.BiteButton, battle.PounceButton, battle.RunButton })
            move.AddComponent<AbilityButton>();
        battle.MewgicButton = Button("Mewgic", menu, null, null);
        battle.ItemButton = Button("Item", menu, null, null);
        battle.ItemMewgic = Obj("ItemMewgic", menu, typeof(Animator), typeof(ItemOrMewgic));
        battle.ItemMewgic.Get<ItemOrMewgic>().BattleMenu = menu;
        Engine.Shows(battle.ItemMewgic.Get<Animator>(), "ItemUp", "ItemDown");
        Engine.OnAnimation(battle.ItemMewgic.Get<Animator>(), "ItemUp", 0.1f, "SwitchStock");
        battle.MewgicMenu = Obj("MewgicMenu", battle.ItemMewgic);
        Obj("Content-BattleAbilities", battle.MewgicMenu);
        battle.ItemMenu = Obj("ItemMenu", battle.ItemMewgic);
        Obj("Content-BattleItems", battle.ItemMenu);
        battle.HelpButton = Button("HelpButton", menu, null, null);
        // dodge, guard and parry answer the enemy's turn
        GameObject defense = Obj("DefenseMenu", canvas);
        battle.DodgeButton = Button("Dodge", defense, null, null);
        battle.GuardButton = Button("Guard", defense, null, null);
        battle.ParryButton = Button("Parry", defense, null, null);
        battle.Cancel = Button("Cancel", canvas, battle, "CancelTarget");
        battle.Cancel.AddComponent<Animator>();
        Engine.Shows(battle.Cancel.Get<Animator>(), "in", "out");
        battle.AbilityInfo = AbilityInfo(canvas);
        battle.HelpContainer = Obj("HelpContainer", canvas, typeof(Animator));
        battle.Critical = Obj("Critical", canvas, typeof(Image), typeof(Animator));
        GameObject hints = Obj("CombatHintCanvas", bits, typeof(Canvas));
        battle.CombatHints = Obj("CombatHints", hints, typeof(Animator));
        Engine.Shows(battle.CombatHints.Get<Animator>(), "Active");

        Cat("CombatPlayer", bits, "Nugget", true);
        Cat("CombatSidekick", bits, "Sausage", false);
        Rewards(bits);
        return bits;
    }

    // Shown while a target is picked: what the ability does and what it costs.
    static GameObject AbilityInfo(GameObject canvas)
    {
        GameObject holder = Obj("AbilityInfoHolder", canvas, typeof(Animator));
        Engine.Shows(holder.Get<Animator>(), "out", "in");
        GameObject panel = Obj("AbilityInfo", holder, typeof(AbilityInfoPanel), typeof(Animator));
        AbilityInfoPanel info = panel.Get<AbilityInfoPanel>();
        info.Title = Label("Text-Title", panel);
        info.Description = Label("Text-Description", panel);
        info.Targets = Label("Text-Targets", panel);
        info.Power = Label("Text-Power", panel);
        info.Effort = Label("Text-Effort", panel);
        info.Uses = Obj("Uses", panel);
        info.Applies = Obj("Applies", panel);
        return panel;
    }

    static void Rewards(GameObject bits)
    {
        GameObject rewards = Obj("RewardsCanvas", bits, typeof(Canvas), typeof(Animator));
        Engine.Shows(rewards.Get<Animator>(), "up", "down");
        foreach (string cat in new[] { "Nugget", "Sausage" })
            Label(cat + "ExperienceNumber", rewards).AddComponent<ExperienceCounter>().Type = "XP";
        Label("ShiniesText", rewards);
        Label("ItemRewardText", rewards);
        Button("ContinueButton", rewards, null, null);
    }

    // A cat as it fights: its body, its bars and its target button.
    static void Cat(string name, GameObject bits, string cat, bool isPlayer)
    {
        GameObject combatant = Fighter(name, bits, 0.5f);
        combatant.Get<Combatant>().Name = cat;
        GameObject container = Obj("catContainer", combatant, typeof(PlayerSpritePicker));
        container.Get<PlayerSpritePicker>().Name = cat;
        container.Get<PlayerSpritePicker>().isPlayer = isPlayer;
        GameObject body = PlayerPrefab.Parts(container);
        body.AddComponent<Animator>();
        foreach (Transform part in body.GetComponentsInChildren<Transform>())
            if (part.name == "Headwear") part.gameObject.AddComponent<Headwear>();
        GameObject health = Obj("HealthCanvas", combatant, typeof(Canvas));
        Label("Name", health, cat);
        Bar("HealthBar", health, combatant, "HP");
        Bar("EffortBar", health, combatant, "EP");
        Status(health);
    }

    // What fights, cat or enemy: its attack clips apply the ability after the wind-up; a "Target" button picks it.
    public static GameObject Fighter(string name, GameObject parent, float windUp)
    {
        GameObject combatant = Obj(name, parent, typeof(Combatant), typeof(Animator), typeof(DamageTrigger), typeof(StudioEventEmitter));
        Animator animator = combatant.Get<Animator>();
        Engine.OnAnimation(animator, "AttackGeneric", windUp, "ApplyDamage");
        Engine.OnAnimation(animator, "MewgicGeneric", windUp, "ApplyDamage");
        GameObject target = Obj("TargetCanvas", combatant, typeof(Canvas));
        Button("Target", target, null, null);
        Obj("ArrowUp", target, typeof(Animator), typeof(ArrowTurnOn)).Get<ArrowTurnOn>().Initial = false;
        return combatant;
    }

    public static void Bar(string name, GameObject canvas, GameObject combatant, string type)
    {
        GameObject bar = Obj(name, canvas, typeof(BarSizeManager), typeof(Animator));
        BarSizeManager size = bar.Get<BarSizeManager>();
        size.Mask = Obj("Mask", bar);
        size.Combatant = combatant;
        size.Type = type;
        if (type != "EX") size.BarText = Obj(type, bar, typeof(TextMeshProUGUI)).Get<TextMeshProUGUI>();
    }

    // The statuses a combatant has, one icon at a time.
    public static void Status(GameObject canvas)
    {
        GameObject status = Obj("Status", canvas, typeof(StatusDisplay));
        status.Get<StatusDisplay>().Panel = Obj("Panel", status).Off();
    }

    static void Icon(string status)
    {
        Engine.Asset("UI Prefabs/Icons/" + status, () =>
        {
            GameObject icon = Obj(status, null, typeof(Image), typeof(Animator));
            Label("StatusName", icon, status);
            return icon;
        });
    }

    // An ability's clip on its target: the damage (or heal), then its statuses, then the clip ends.
    static GameObject Animation(string name, float damage, float status)
    {
        GameObject animation = Obj("CombatAnimation-" + name, null, typeof(CombatAnimation), typeof(Animator));
        Animator clip = animation.Get<Animator>();
        if (damage > 0) Engine.OnAnimation(clip, null, damage, "DisplayDamage");
        if (status > 0) Engine.OnAnimation(clip, null, status, "ApplyStatus");
        Engine.OnAnimation(clip, null, 0.9f, "DestroySelf");
        return animation;
    }

    // The icon that pops over a combatant given a status.
    static GameObject StatusPopUp()
    {
        GameObject popUp = Obj("CombatAnimation-Status", null, typeof(StatusAnimationController), typeof(Animator), typeof(GeneralFunctions));
        foreach (string trigger in new[] { "up", "down", "up-menu" })
            Engine.OnAnimation(popUp.Get<Animator>(), trigger, 1f, "DestroySelf");
        return popUp;
    }

    static GameObject DamageText(string kind)
    {
        GameObject text = Obj("DamageText" + kind, null, typeof(TextMeshProUGUI), typeof(Animator), typeof(DamageText));
        if (kind == "-Critical") text.Get<TextMeshProUGUI>().text = "CRITICAL!";
        if (kind == "-Exposed") text.Get<TextMeshProUGUI>().text = "EXPOSED!";
        foreach (string trigger in new[] { "normal", "shine" })
            Engine.OnAnimation(text.Get<Animator>(), trigger, 1.5f, "DestroyParent");
        return text;
    }

    static GameObject ListButton(string nameText, string numberText, bool tmp)
    {
        GameObject button = Obj("Button", null, typeof(Button), typeof(AbilityButton));
        System.Type text = tmp ? typeof(TextMeshProUGUI) : typeof(Text);
        Obj(nameText, button, text);
        Obj(numberText, button, text);
        if (tmp) Obj("Image", button, typeof(Image));
        return button;
    }

    // A text that its clip takes away after a while.
    static GameObject Fading(GameObject go, string trigger, float seconds)
    {
        go.AddComponent<Animator>();
        go.AddComponent<GeneralFunctions>();
        Engine.OnAnimation(go.Get<Animator>(), trigger, seconds, "DestroySelf");
        return go;
    }
}
