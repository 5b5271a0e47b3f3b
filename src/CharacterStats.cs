/*
 * Shows a character's level, six core stats, health, effort and experience in text objects found
 * by name in Start. Each PopulateStats call first rebuilds the equipment boost from scratch.
 * EquipStatsBoost replaces StatsEquipBoost with a zeroed six-entry array, and AddStatsEquipBoost
 * adds each status effect from the headwear, body, collar and collar charms. Each stat line shows
 * the current value plus the permanent boost, with the equipment boost appended as a signed
 * modifier by FindModifier. ChangeCharacter and UseItem call PopulateStats again after their
 * changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterStats : MonoBehaviour
{
    GameObject Level;
    GameObject Strength;
    GameObject Finesse;
    GameObject Speed;
    GameObject Defense;
    GameObject Charm;
    GameObject Courage;

    GameObject Health;
    GameObject Effort;

    GameObject Experience;

    public void EquipStatsBoost(CombatantFull.CatSave character)
    {
        // A fresh array each call keeps repeated refreshes from counting the same equipment twice.
        // Indices 0–5 stand for Strength, Finesse, Speed, Defense, Charm and Courage, as used by
        // AddStatsEquipBoost and PopulateStats.
        character.StatsEquipBoost = new int[6];

        if (character.EquippedHeadwear != null)
        {
            foreach (var status in character.EquippedHeadwear.StatusEffects)
            {
                AddStatsEquipBoost(status, character);
            }
        }
        if (character.EquippedBody != null)
        {
            foreach (var status in character.EquippedBody.StatusEffects)
            {
                AddStatsEquipBoost(status, character);
            }
        }
        if (character.EquippedCollar != null)
        {
            foreach (var status in character.EquippedCollar.StatusEffects)
            {
                AddStatsEquipBoost(status, character);
            }
            // Charms count only while a collar is equipped, and empty charm slots are skipped.
            foreach (var charm in character.EquippedCollar.charm)
            {
                if (charm != null)
                {
                    foreach (var status in charm.StatusEffects)
                    {
                        AddStatsEquipBoost(status, character);
                    }
                }
            }
        }
    }

    public void AddStatsEquipBoost(StatusEffect.statusEffect StatusEffect, CombatantFull.CatSave character)
    {

        // Boosts add up across all equipment; two effects with BuffStrength 2 and -1 leave index 0
        // at 1.
        character.StatsEquipBoost[0] += StatusEffect.BuffStrength;
        character.StatsEquipBoost[1] += StatusEffect.BuffFinesse;
        character.StatsEquipBoost[2] += StatusEffect.BuffSpeed;
        character.StatsEquipBoost[3] += StatusEffect.BuffDefense;
        character.StatsEquipBoost[4] += StatusEffect.BuffCharm;
        character.StatsEquipBoost[5] += StatusEffect.BuffCourage;

    }

    /// <summary>
    /// For example, 3 gives " + 3", -2 gives " - 2", and 0 gives an empty string so no modifier is
    /// shown.
    /// </summary>
    public string FindModifier(int stat)
    {
        string Modifier = "";

        if (stat > 0)
        {
            Modifier = " + " + stat.ToString();
        }
        else if (stat < 0)
        {
            Modifier = " - " + Mathf.Abs(stat).ToString();
        }
        else
        {
            Modifier = "";
        }

        return Modifier;
    }

    public void PopulateStats(CombatantFull.CatSave combatant)
    {
        if (combatant != null)
        {
            // Must run before the stat lines, because they read StatsEquipBoost.
            EquipStatsBoost(combatant);
            Level.GetComponent<Text>().text = combatant.Level.ToString();
            // getStat maps the enum to an index into StatsCurrent and StatsPermaBoost. For
            // example, current 10, permanent 2 and equipment 3 shows "12 + 3": the equipment boost
            // is appended as text, not added to the number.
            Strength.GetComponent<Text>().text = (combatant.StatsCurrent[combatant.getStat(CombatantFull._stat.Strength)] + combatant.StatsPermaBoost[combatant.getStat(CombatantFull._stat.Strength)]).ToString() + FindModifier(combatant.StatsEquipBoost[0]);
            Finesse.GetComponent<Text>().text = (combatant.StatsCurrent[combatant.getStat(CombatantFull._stat.Finesse)] + combatant.StatsPermaBoost[combatant.getStat(CombatantFull._stat.Finesse)]).ToString() + FindModifier(combatant.StatsEquipBoost[1]);
            Speed.GetComponent<Text>().text = (combatant.StatsCurrent[combatant.getStat(CombatantFull._stat.Speed)] + combatant.StatsPermaBoost[combatant.getStat(CombatantFull._stat.Speed)]).ToString() + FindModifier(combatant.StatsEquipBoost[2]);
            Defense.GetComponent<Text>().text = (combatant.StatsCurrent[combatant.getStat(CombatantFull._stat.Defense)] + combatant.StatsPermaBoost[combatant.getStat(CombatantFull._stat.Defense)]).ToString() + FindModifier(combatant.StatsEquipBoost[3]);
            Charm.GetComponent<Text>().text = (combatant.StatsCurrent[combatant.getStat(CombatantFull._stat.Charm)] + combatant.StatsPermaBoost[combatant.getStat(CombatantFull._stat.Charm)]).ToString() + FindModifier(combatant.StatsEquipBoost[4]);
            Courage.GetComponent<Text>().text = (combatant.StatsCurrent[combatant.getStat(CombatantFull._stat.Courage)] + combatant.StatsPermaBoost[combatant.getStat(CombatantFull._stat.Courage)]).ToString() + FindModifier(combatant.StatsEquipBoost[5]);

            Health.GetComponent<Text>().text = combatant.Health + " / " + combatant.MaxHealth;
            Effort.GetComponent<Text>().text = combatant.Effort + " / " + combatant.MaxEffort;
            // Experience is shown against LevelExp(Level + 1), the amount for the next level.
            Experience.GetComponent<Text>().text = combatant.Experience + " / " + combatant.LevelExp(combatant.Level + 1);
        }
    }

    // Start is called before the first frame update   
    void Start()
    {
        // Each text object must exist and be active under its exact name when Start runs.
        Level = GameObject.Find("Text-LevelS");

        Strength = GameObject.Find("Text-StrengthS");
        Finesse = GameObject.Find("Text-FinesseS");
        Speed = GameObject.Find("Text-SpeedS");
        Defense = GameObject.Find("Text-DefenseS");
        Charm = GameObject.Find("Text-CharmS");
        Courage = GameObject.Find("Text-CourageS");

        Health = GameObject.Find("Text-HealthS");
        Effort = GameObject.Find("Text-EffortS");

        Experience = GameObject.Find("Text-ExperienceS");

        PopulateStats(GeneralFunctions.GetActiveExploreCombatant());
    }
}
