/*
 * Flattens a CatSave into a Unity-serializable snapshot of plain fields: name, exposure bonus,
 * level, health, effort, experience and five six-slot stat arrays. Equipped items are kept only by
 * their Name strings, so an empty slot leaves its string field null. Charms are read from the
 * equipped collar's charm array, with indices 0, 1 and 2 mapped to charm A, B and C. Without a
 * collar, all three charm fields stay null.
 */
using UnityEngine;


[System.Serializable]
public class CombatantSerializable
{
    public string Name;
    public double ExposureBonus;

    public int Level;
    public int MaxLevel;

    public int HealthBase;
    public int MaxHealth;
    public int Health;

    public int EffortBase;
    public int MaxEffort;
    public int Effort;

    public int Experience;

    public int[] StatsBase = new int[6];
    public int[] StatsCurrent = new int[6];
    public int[] StatsEquipBoost = new int[6];
    public int[] StatsPermaBoost = new int[6];
    public int[] StatsBuffBoost = new int[6];

    public string EquippedHeadwear;
    public string EquippedBodywear;
    public string EquippedCollar;

    public string EquippedCharmA;
    public string EquippedCharmB;
    public string EquippedCharmC;

    public CombatantSerializable(CombatantFull.CatSave cat)
    {
        Name = cat.Name;

        StatsBase = cat.StatsBase;
        StatsCurrent = cat.StatsCurrent;
        StatsEquipBoost = cat.StatsEquipBoost;
        StatsPermaBoost = cat.StatsPermaBoost;
        StatsBuffBoost = cat.StatsBuffBoost;

        ExposureBonus = cat.ExposureBonus;
        
        Level = cat.Level;
        MaxLevel = cat.MaxLevel;

        HealthBase = cat.HealthBase;
        MaxHealth = cat.MaxHealth;
        Health = cat.Health;

        EffortBase = cat.EffortBase;
        MaxEffort = cat.MaxEffort;
        Effort = cat.Effort;

        Experience = cat.Experience;

        // Each equipment slot is checked for null before its Name is read, so a missing item never
        // throws here.
        if(cat.EquippedBody != null)
        {
            EquippedBodywear = cat.EquippedBody.Name;
        }
        
        if(cat.EquippedHeadwear != null)
        {
            EquippedHeadwear = cat.EquippedHeadwear.Name;
        }

        if(cat.EquippedCollar != null)
        {
            EquippedCollar = cat.EquippedCollar.Name;

            // Each deeper index is read only when the array is long enough, and each slot is
            // null-checked. For example, a two-element array whose second entry is null sets only
            // EquippedCharmA.
            if(cat.EquippedCollar.charm.Length > 0)
            {
                if(cat.EquippedCollar.charm[0] != null)
                {
                    EquippedCharmA = cat.EquippedCollar.charm[0].Name;
                }

                if(cat.EquippedCollar.charm.Length > 1)
                {
                    if(cat.EquippedCollar.charm[1] != null)
                    {
                        EquippedCharmB = cat.EquippedCollar.charm[1].Name;
                    }

                    if(cat.EquippedCollar.charm.Length > 2)
                    {
                        if(cat.EquippedCollar.charm[2] != null)
                        {
                            EquippedCharmC = cat.EquippedCollar.charm[2].Name;
                        }
                    }
                }

            }
        }
    }
}
