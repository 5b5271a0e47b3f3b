using TMPro;
using UnityEngine;
using static Make;

// The encounter areas of a level, under "Encounters" (EncounterChanges takes away the ones already won or run from).
// An area holds its enemies roaming in "EnemyField", where the cats and the enemies stand in battle, and the turn cycle.
public static class Encounters
{
    public static void Yard()
    {
        GameObject encounters = Obj("Encounters", null, typeof(EncounterChanges));
        Area(encounters, "Encounter-LostDog", "LOST DOG", 5, 0, new[] { "Lost Dog" }, 2);
        CombatStarter raccoon = Area(encounters, "Encounter-Raccoon", "HUNGRY RACCOON", 8, -3, new[] { "Hungry Raccoon" }, 6);
        raccoon.QuestOnWin = "Raccoon Trouble";
        raccoon.QuestEntryOnWin = new[] { "Raccoon Trouble#1#success" };
        GameObject stash = Obj("RaccoonStash", null, typeof(Canvas)).At(9, -3);
        Label("Text-Stash", stash, "The raccoon's stash: fish bones and bottle caps");
        raccoon.SetActiveOnWin = stash.Off();
        Area(encounters, "Encounter-StompyDog", "STOMPY DOG", 12, -3, new[] { "Stompy Dog" }, 20);
        Area(encounters, "Encounter-Ambush", "AMBUSH", 5, -6, new[] { "Hungry Raccoon", "Mean Magpie" }, 1, 3).CombatEvents = "Yard Ambush";
        Area(encounters, "Encounter-Tutorial", "TRAINING", -3, -6, new[] { "Noisy Dog" }, 5).CombatEvents = "Tutorial Events";
    }

    // An encounter with its enemies at a level (0: their own), and battle places with their bars for `places` of them.
    public static CombatStarter Area(GameObject encounters, string name, string title, float x, float y, string[] enemies, int level, int places = 1)
    {
        GameObject area = Obj(name, encounters, typeof(CombatStarter)).At(x, y);
        CombatStarter starter = area.Get<CombatStarter>();
        starter.EncounterName = title;
        starter.BattleType = "";
        starter.QuestEntryOnWin = new string[0];
        starter.QuestOnWin = "";
        starter.CombatEvents = "";
        starter.TempChangesID = "";
        starter.LevelAdjust = new[] { level, level, level };
        starter.EnemyField = Obj("EnemyField", area);
        for (int i = 0; i < enemies.Length; i++)
            Obj(enemies[i], starter.EnemyField, typeof(SpriteRenderer), typeof(Animator), typeof(BoxCollider2D), typeof(HitPlayer)).At(i, 0);
        starter.PlayerObject = Obj("PlayerPosition", area).At(-3, 0);
        starter.SidekickObject = Obj("SidekickPosition", area).At(-4.5f, -1);
        starter.PlayerMidPoint = Obj("PlayerMidPoint", area);
        starter.EnemyObjects = new GameObject[3];
        for (int i = 0; i < 3; i++) starter.EnemyObjects[i] = Holder(area, i, i < places);
        starter.TurnCycle = Obj("TurnCycle", area, typeof(TurnCycle), typeof(Animator));
        Animator cycle = starter.TurnCycle.Get<Animator>();
        Engine.OnAnimation(cycle, "Next", 0.5f, "NextCombatant");
        Engine.WhileAnimation(cycle, "Status", 0.5f, "StatusDisplay");
        return starter;
    }

    // Where an enemy stands in battle: its sprite goes into "CombatantContainer"; its attack clip lowers the cats'
    // defense menu, its defeat clip takes the sprite away.
    static GameObject Holder(GameObject area, int i, bool place)
    {
        GameObject holder = Obj("EnemyHolder-" + (i + 1), area).At(3 + 1.5f * i, i == 0 ? 0 : i == 1 ? 1 : -1);
        GameObject combatant = place ? Combat.Fighter("CombatEnemy", holder, 1.5f) : Obj("CombatEnemy", holder, typeof(Combatant), typeof(Animator));
        Obj("CombatantContainer", combatant);
        if (!place) return holder;
        Animator animator = combatant.Get<Animator>();
        Engine.OnAnimation(animator, "AttackGeneric", 2f, "DefenseDown");
        Engine.OnAnimation(animator, "MewgicGeneric", 2f, "DefenseDown");
        Engine.OnAnimation(animator, "IsDefeated", 1f, "RemoveEnemyObject");
        GameObject health = Obj("HealthCanvas", combatant, typeof(Canvas));
        Label("Name", health);
        Obj("LevelText", Obj("LevelPanel", health), typeof(TextMeshProUGUI));
        Combat.Bar("HealthBar", health, combatant, "HP");
        Combat.Bar("ExposureBar", health, combatant, "EX");
        Combat.Status(health);
        // scaled to nothing until the battle places an enemy here
        foreach (string part in new[] { "LevelPanel", "HealthBar", "ExposureBar" }) health.transform.Find(part).localScale = new Vector3(0, 0, 0);
        return holder;
    }
}
