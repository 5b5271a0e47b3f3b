using TMPro;
using UnityEngine;
using static Make;

// The encounter areas of a level, under "Encounters" (EncounterChanges takes away the ones already won). An area holds
// its enemies roaming in "EnemyField", where the cats and the enemies stand in battle, and the turn cycle.
public static class Encounters
{
    public static void Yard()
    {
        GameObject encounters = Obj("Encounters", null, typeof(EncounterChanges));
        Area(encounters, "Encounter-LostDog", "LOST DOG", 5, 0, new[] { "Lost Dog" }, new[] { 2, 0, 0 });
    }

    public static CombatStarter Area(GameObject encounters, string name, string title, float x, float y, string[] enemies, int[] levels)
    {
        GameObject area = Obj(name, encounters, typeof(CombatStarter)).At(x, y);
        CombatStarter starter = area.Get<CombatStarter>();
        starter.EncounterName = title;
        starter.BattleType = "";
        starter.QuestEntryOnWin = new string[0];
        starter.QuestOnWin = "";
        starter.CombatEvents = "";
        starter.TempChangesID = "";
        starter.LevelAdjust = levels;
        starter.EnemyField = Obj("EnemyField", area);
        for (int i = 0; i < enemies.Length; i++)
            Obj(enemies[i], starter.EnemyField, typeof(SpriteRenderer), typeof(Animator), typeof(BoxCollider2D), typeof(HitPlayer)).At(i, 0);
        starter.PlayerObject = Obj("PlayerPosition", area).At(-3, 0);
        starter.SidekickObject = Obj("SidekickPosition", area).At(-4.5f, -1);
        starter.PlayerMidPoint = Obj("PlayerMidPoint", area);
        starter.EnemyObjects = new GameObject[3];
        for (int i = 0; i < 3; i++) starter.EnemyObjects[i] = Holder(area, i, i < enemies.Length ? enemies[i] : "");
        starter.TurnCycle = Obj("TurnCycle", area, typeof(TurnCycle), typeof(Animator));
        Animator cycle = starter.TurnCycle.Get<Animator>();
        Engine.OnAnimation(cycle, "Next", 0.5f, "NextCombatant");
        Engine.WhileAnimation(cycle, "Status", 0.5f, "StatusDisplay");
        return starter;
    }

    // Where an enemy stands in battle: its sprite goes into "CombatantContainer"; its attack clip lowers the cats'
    // defense menu, its defeat clip takes the sprite away.
    static GameObject Holder(GameObject area, int i, string enemy)
    {
        GameObject holder = Obj("EnemyHolder-" + (i + 1), area).At(3 + 1.5f * i, i == 0 ? 0 : i == 1 ? 1 : -1);
        GameObject combatant = Combat.Fighter("CombatEnemy", holder, 1.5f);
        Animator animator = combatant.Get<Animator>();
        Engine.OnAnimation(animator, "AttackGeneric", 2f, "DefenseDown");
        Engine.OnAnimation(animator, "MewgicGeneric", 2f, "DefenseDown");
        Engine.OnAnimation(animator, "IsDefeated", 1f, "RemoveEnemyObject");
        Obj("CombatantContainer", combatant);
        GameObject health = Obj("HealthCanvas", combatant, typeof(Canvas));
        Label("Name", health, enemy);
        Obj("LevelText", Obj("LevelPanel", health), typeof(TextMeshProUGUI));
        Combat.Bar("HealthBar", health, combatant, "HP");
        Combat.Bar("ExposureBar", health, combatant, "EX");
        Combat.Status(health);
        return holder;
    }
}
