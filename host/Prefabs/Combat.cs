/*
 * Registers with Engine a builder for each object a battle loads by Resources path, and builds
 * those objects in code. They include the transition fades, the battle UI with both cats, one clip
 * object per ability animation, the damage texts and the battle list buttons. The builders use
 * Make for the hierarchy and Engine for the timed calls inside animation clips, so each object's
 * behaviour is set by which method a clip calls and at what time. Fighter, Bar, Status and Fading
 * are public for other builders; the rest are reached through Register, directly or through Bits.
 */
using System;
using System.Linq;
using System.Reflection;
using FMODUnity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Make;

// What a battle loads from Resources: the transition (with the run and defeat fades), the battle UI with the cats
// ("Tools/CombatBits"), the combat animations, the damage texts, and the scripted battles' events ("CombatEvents/...")
// with the objects they create. The status icons, the status pop-up and the level-up panels are the menus' (Menus).
public static class Combat
{
    /// <summary>
    /// Engine.Asset pairs each path with a builder function; a lambda is used wherever the builder
    /// needs arguments.
    /// </summary>
    public static void Register()
    {
        Engine.Asset("Tools/CombatTransition", Transition);
        Engine.Asset("Tools/CombatBits", Bits);
        Engine.Asset("Tools/EffortIncreaseText", () => Fading(Obj("EffortIncreaseText", null, typeof(Text)), 1.5f));
        // each ability's clip (the items' and the run's have their own shape)
        foreach (Type type in typeof(Ability).GetNestedTypes().Where(t => !t.IsAbstract && typeof(Ability.ability).IsAssignableFrom(t)))
        {
            ConstructorInfo made = type.GetConstructor(new[] { typeof(Combatant) });
            // Each ability type that has a constructor taking a Combatant is built once, with a
            // null combatant, only to read its targetAnimation. Types without that constructor
            // give "" and are skipped.
            string clip = made == null ? "" : ((Ability.ability)made.Invoke(new object[] { null })).targetAnimation;
            // clip is declared inside the loop, so each lambda keeps its own clip name.
            if (clip != "") Engine.Asset("Tools/CombatAnimations/" + clip, () => Animation(clip, 0.5f, 0.7f));
        }
        Engine.Asset("Tools/CombatAnimations/CombatAnimation-Default", () => Animation("CombatAnimation-Default", 0.5f, 0.7f));
        // A zero time leaves that call out. The item clips show their damage or heal at 0.5 but
        // apply no statuses, while the run clip shows no damage and applies statuses at 0.5.
        Engine.Asset("Tools/CombatAnimations/CombatAnimation-Item-Ally", () => Animation("CombatAnimation-Item-Ally", 0.5f, 0));
        Engine.Asset("Tools/CombatAnimations/CombatAnimation-Item-Enemy", () => Animation("CombatAnimation-Item-Enemy", 0.5f, 0));
        Engine.Asset("Tools/CombatAnimations/CombatAnimation-Run", () => Animation("CombatAnimation-Run", 0, 0.5f));
        Engine.Asset("UI Prefabs/DamageCanvas", () => Obj("DamageCanvas", null, typeof(Canvas)));
        // The foreach variable is fresh on each pass, so each lambda builds its own kind; "" is
        // the plain damage text.
        foreach (string kind in new[] { "", "-Word", "-Dead", "-Critical", "-Exposed" })
            Engine.Asset("UI Prefabs/DamageText" + kind, () => DamageText(kind));
        Engine.Asset("UI Prefabs/Button-AbilityInScrollBattle", () => ListButton("AbilityName", "AbilityCost", false));
        // Ability rows use legacy Text, while item rows use TextMeshPro plus an Image.
        Engine.Asset("UI Prefabs/Button-ItemInScrollBattle", () => ListButton("ItemName", "ItemCount", true));
        Engine.Asset("Sprites/Enemies/Lost Dog", () => Obj("Lost Dog", null, typeof(SpriteRenderer), typeof(Animator), typeof(BoxCollider2D)));
        ScriptedEvents.Register();
    }

    // The fade to battle, whose clip moves the cats onto the battle field; the fades out of it after a run
    // ("DefeatFader") and after a defeat ("DefeatCanvas").
    static GameObject Transition()
    {
        GameObject root = Obj("CombatTransition");
        GameObject fader = Obj("Fader", root, typeof(SceneTransition), typeof(Animator));
        // The fader's Transition clip calls BattleTransition at 0.5.
        Engine.OnAnimation(fader.Get<Animator>(), "Transition", 0.5f, "BattleTransition");
        GameObject run = Obj("DefeatFader", root, typeof(CombatEndTransition), typeof(Animator));
        // RunEnd and RunDestroy sit at the same time in the run clip, with RunEnd registered
        // first.
        Engine.OnAnimation(run.Get<Animator>(), "run", 0.5f, "RunEnd");
        Engine.OnAnimation(run.Get<Animator>(), "run", 0.5f, "RunDestroy");
        GameObject defeat = Obj("DefeatCanvas", root, typeof(Canvas), typeof(CombatEndTransition), typeof(Animator));
        Engine.Shows(defeat.Get<Animator>(), "Start");
        Label("Text-Defeat", defeat, "The cats are beaten... they limp back home");
        // The defeat clip ends the battle music and the battle at 2 and calls Destroy at 3, so the
        // canvas outlives both calls.
        Engine.OnAnimation(defeat.Get<Animator>(), "Start", 2f, "EndBattleMusic");
        Engine.OnAnimation(defeat.Get<Animator>(), "Start", 2f, "EndBattle");
        Engine.OnAnimation(defeat.Get<Animator>(), "Start", 3f, "Destroy");
        return root;
    }

    // The battle UI: the encounter title, the battle menu, the hints and help, the cats as they fight, the rewards panel.
    static GameObject Bits()
    {
        GameObject bits = Obj("CombatBits");
        Obj("CombatManager", bits, typeof(CombatManager));
        GameObject title = Obj("EncounterTitle", bits, typeof(Canvas), typeof(Animator), typeof(EncounterTitle));
        title.Get<EncounterTitle>().Text = Label("Text-Encounter", title);
        // The title's Start clip calls StartBattle at 1.5.
        Engine.OnAnimation(title.Get<Animator>(), "Start", 1.5f, "StartBattle");

        GameObject canvas = Obj("BattleCanvas", bits, typeof(Canvas));
        GameObject menu = Obj("Battle Menu", canvas, typeof(BattleMenu), typeof(Animator), typeof(GeneralFunctions));
        Engine.Shows(menu.Get<Animator>(), "PlayerTurnUp", "PlayerTurnDown");
        // its defense clips bring dodge, guard and parry on screen for the enemy's turn and take them off
        Engine.OnAnimation(menu.Get<Animator>(), "DefenseUp", 0, "TriggerOn", "DefenseMenu#up");
        Engine.OnAnimation(menu.Get<Animator>(), "DefenseDown", 0, "TriggerOn", "DefenseMenu#down");
        BattleMenu battle = menu.Get<BattleMenu>();
        battle.ScratchButton = Button("Scratch", menu, null, null);
        battle.BiteButton = Button("Bite", menu, null, null);
        battle.PounceButton = Button("Pounce", menu, null, null);
        battle.RunButton = Button("Run", menu, null, null);
        // Only the four basic moves get an AbilityButton; Mewgic and Item get none here.
        foreach (GameObject move in new[] { battle.ScratchButton, battle.BiteButton, battle.PounceButton, battle.RunButton })
            move.AddComponent<AbilityButton>();
        battle.MewgicButton = Button("Mewgic", menu, null, null);
        battle.ItemButton = Button("Item", menu, null, null);
        battle.ItemMewgic = Obj("ItemMewgic", menu, typeof(Animator), typeof(ItemOrMewgic));
        battle.ItemMewgic.Get<ItemOrMewgic>().BattleMenu = menu;
        Engine.Shows(battle.ItemMewgic.Get<Animator>(), "ItemUp", "ItemDown");
        // ItemMewgic holds both lists, and its ItemUp clip calls SwitchStock at 0.1.
        Engine.OnAnimation(battle.ItemMewgic.Get<Animator>(), "ItemUp", 0.1f, "SwitchStock");
        battle.MewgicMenu = Obj("MewgicMenu", battle.ItemMewgic);
        Obj("Content-BattleAbilities", battle.MewgicMenu);
        battle.ItemMenu = Obj("ItemMenu", battle.ItemMewgic);
        Obj("Content-BattleItems", battle.ItemMenu);
        // dodge, guard and parry answer the enemy's turn
        GameObject defense = Menus.Panel("DefenseMenu", canvas);
        battle.DodgeButton = Button("Dodge", defense, null, null);
        battle.GuardButton = Button("Guard", defense, null, null);
        battle.ParryButton = Button("Parry", defense, null, null);
        // Unlike the move and defense buttons, Cancel is wired here, to the menu's CancelTarget.
        battle.Cancel = Button("Cancel", canvas, battle, "CancelTarget");
        battle.Cancel.AddComponent<Animator>();
        Engine.Shows(battle.Cancel.Get<Animator>(), "in", "out");
        battle.AbilityInfo = AbilityInfo(canvas);
        battle.Critical = Obj("Critical", canvas, typeof(Image), typeof(Animator));
        battle.HelpContainer = Obj("HelpContainer", canvas, typeof(Animator));
        Engine.Shows(battle.HelpContainer.Get<Animator>(), "out", "in");
        Label("Text-Help", battle.HelpContainer, "Scratch, Bite and Pounce cost nothing and give effort on a weak spot; mewgic costs effort. Hits fill an enemy's exposure: an exposed enemy takes critical hits.");
        Button("CloseHelp", battle.HelpContainer, battle.HelpContainer.Get<Animator>(), "SetTrigger", "in");
        // Help opens with the "out" trigger and closes with "in", matching the order given to
        // Shows above.
        battle.HelpButton = Button("HelpButton", menu, battle.HelpContainer.Get<Animator>(), "SetTrigger", "out");
        // The hints get a canvas of their own under CombatBits, outside BattleCanvas.
        GameObject hints = Obj("CombatHintCanvas", bits, typeof(Canvas));
        battle.CombatHints = Obj("CombatHints", hints, typeof(Animator));
        Engine.Shows(battle.CombatHints.Get<Animator>(), "Active");
        Label("Text-CombatHint", battle.CombatHints, "Tap a move, then its target. On the enemy's turn, Guard takes some of the blow.");

        // The player's cat gets isPlayer true and the sidekick gets false.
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
        // Fills the same fields as the character menu's ability panel, so AbilityInfoPanel finds
        // the same names in both places.
        CharacterCanvas.AbilityFields(panel);
        return panel;
    }

    // After a win: each cat's experience counted up, the shinies and the loot; going down, it takes the battle UI away.
    static void Rewards(GameObject bits)
    {
        GameObject rewards = Obj("RewardsCanvas", bits, typeof(Canvas), typeof(Animator), typeof(GeneralFunctions));
        Engine.Shows(rewards.Get<Animator>(), "up", "down");
        // The rewards panel's down clip calls DestroyCombat at 0.5.
        Engine.OnAnimation(rewards.Get<Animator>(), "down", 0.5f, "DestroyCombat");
        Label("Text-Rewards", rewards, "Victory!");
        foreach (string cat in new[] { "Nugget", "Sausage" })
            Label(cat + "ExperienceNumber", rewards).AddComponent<ExperienceCounter>().Type = "XP";
        Label("ShiniesText", rewards);
        Label("ItemRewardText", rewards);
        Button("ContinueButton", rewards, null, null);
    }

    // A cat as it fights: its body, its bars and its target button.
    static void Cat(string name, GameObject bits, string cat, bool isPlayer)
    {
        // Cats wind up for 0.5 before their attack and mewgic clips call ApplyDamage.
        GameObject combatant = Fighter(name, bits, 0.5f);
        combatant.Get<Combatant>().Name = cat;
        GameObject container = Obj("catContainer", combatant, typeof(PlayerSpritePicker));
        container.Get<PlayerSpritePicker>().Name = cat;
        container.Get<PlayerSpritePicker>().isPlayer = isPlayer;
        GameObject body = PlayerPrefab.Parts(container);
        body.AddComponent<Animator>();
        // Only parts named exactly Headwear get the Headwear component.
        foreach (Transform part in body.GetComponentsInChildren<Transform>())
            if (part.name == "Headwear") part.gameObject.AddComponent<Headwear>();
        GameObject health = Obj("HealthCanvas", combatant, typeof(Canvas));
        Label("Name", health, cat);
        // The HP and EP bars both read from this combatant; neither is "EX", so both get a number
        // text.
        Bar("HealthBar", health, combatant, "HP");
        Bar("EffortBar", health, combatant, "EP");
        Status(health);
    }

    // What fights, cat or enemy: its attack clips apply the ability after the wind-up; a "Target" button picks it.
    public static GameObject Fighter(string name, GameObject parent, float windUp)
    {
        GameObject combatant = Obj(name, parent, typeof(Combatant), typeof(Animator), typeof(DamageTrigger), typeof(StudioEventEmitter));
        Animator animator = combatant.Get<Animator>();
        // Attack and mewgic clips both call ApplyDamage at the wind-up time the caller gives.
        Engine.OnAnimation(animator, "AttackGeneric", windUp, "ApplyDamage");
        Engine.OnAnimation(animator, "MewgicGeneric", windUp, "ApplyDamage");
        GameObject target = Obj("TargetCanvas", combatant, typeof(Canvas));
        // The target button and its arrow start off: the button is not interactable and the
        // arrow's Initial is false.
        Button("Target", target, null, null).Get<Button>().interactable = false;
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
        // An "EX" bar has no number text; any other type gets a TextMeshPro child named after the
        // type, such as "HP".
        if (type != "EX") size.BarText = Obj(type, bar, typeof(TextMeshProUGUI)).Get<TextMeshProUGUI>();
    }

    // The statuses a combatant has, one icon at a time.
    public static void Status(GameObject canvas)
    {
        GameObject status = Obj("Status", canvas, typeof(StatusDisplay));
        // The icon panel starts inactive.
        status.Get<StatusDisplay>().Panel = Obj("Panel", status).Off();
    }

    // An ability's clip on its target: the damage (or heal), then its statuses, then the clip ends.
    static GameObject Animation(string name, float damage, float status)
    {
        GameObject animation = Obj(name, null, typeof(CombatAnimation), typeof(Animator));
        Animator clip = animation.Get<Animator>();
        // A zero time skips that call, and DestroySelf always comes at 0.9. For the default clip
        // the order is damage at 0.5, statuses at 0.7, end at 0.9.
        if (damage > 0) Engine.OnceAnimation(clip, damage, "DisplayDamage");
        if (status > 0) Engine.OnceAnimation(clip, status, "ApplyStatus");
        Engine.OnceAnimation(clip, 0.9f, "DestroySelf");
        return animation;
    }

    static GameObject DamageText(string kind)
    {
        GameObject text = Obj("DamageText" + kind, null, typeof(TextMeshProUGUI), typeof(Animator), typeof(DamageText));
        // Only the critical and exposed texts are preset; the other kinds start empty.
        if (kind == "-Critical") text.Get<TextMeshProUGUI>().text = "CRITICAL!";
        if (kind == "-Exposed") text.Get<TextMeshProUGUI>().text = "EXPOSED!";
        foreach (string trigger in new[] { "normal", "shine" })
            Engine.OnAnimation(text.Get<Animator>(), trigger, 2f, "DestroyParent");
        return text;
    }

    static GameObject ListButton(string nameText, string numberText, bool tmp)
    {
        GameObject button = Obj("Button", null, typeof(Button), typeof(AbilityButton));
        // The tmp flag picks TextMeshPro for both texts and adds an Image; otherwise both texts
        // are legacy Text.
        System.Type text = tmp ? typeof(TextMeshProUGUI) : typeof(Text);
        Obj(nameText, button, text);
        Obj(numberText, button, text);
        if (tmp) Obj("Image", button, typeof(Image));
        return button;
    }

    // Something its clip takes away after a while.
    public static GameObject Fading(GameObject go, float seconds)
    {
        go.AddComponent<Animator>();
        go.AddComponent<GeneralFunctions>();
        // Adds the Animator and the GeneralFunctions the clip needs, then calls DestroySelf at the
        // given time; the effort text uses 1.5.
        Engine.OnceAnimation(go.Get<Animator>(), seconds, "DestroySelf");
        return go;
    }
}
