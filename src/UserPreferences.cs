/*
 * Serializable combat settings: whether combat runs automatically and a speed value.
 */
using UnityEngine;

[System.Serializable]
public class UserPreferences
{
    public bool CombatAuto;
    public int CombatSpeed;
}
