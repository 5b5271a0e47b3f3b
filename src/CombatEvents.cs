/*
 * An asset that groups combat event assets in one named list, created from the Combat Events menu
 * entry.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


[CreateAssetMenu(fileName = "New CombatEvents List", menuName = "Combat Events", order = 51)]
public class CombatEvents : ScriptableObject
{

    [SerializeField] public string CombatEventsName;
    [SerializeField] public List<ScriptableObject> CombatEventsList = new List<ScriptableObject>();

}
