/*
 * An asset holding one combat event: its trigger conditions, whether any or all of them must hold,
 * and the actions to run. It declares fields and no behaviour, so it is pure data edited through
 * the asset menu.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Adds a Combat Event entry to the asset creation menu, and new assets are named New CombatEvent
/// by default.
/// </summary>
[CreateAssetMenu(fileName = "New CombatEvent", menuName = "Combat Event", order = 51)]
public class CombatEvent : ScriptableObject
{

    [SerializeField] public string CombatEventName;

    /// <summary>
    /// The tooltip attaches to OnTotalRound only. Empty strings and zero values are the blank
    /// defaults.
    /// </summary>
    [Tooltip("Trigger events on conditions. Leave blank if condition does not apply.")]
    [SerializeField] public int OnTotalRound;
    [SerializeField] public int OnPlayerRound;
    [SerializeField] public bool OnEndOfTurn;
    [SerializeField] public string OnEnemyDefeat = "";
    [SerializeField] public string IfEnemyPresent = "";
    [SerializeField] public string OnAttack = "";
    [SerializeField] public float OnEnemyHealthPercentNumber;
    [SerializeField] public string OnEnemyHealthPercentName = "";
    [SerializeField] public bool FireOnce;
    [SerializeField] public bool CanTrigger = true;
    [SerializeField] public string OnEnemyHit = "";
    [SerializeField] public string OnEnemyExposed = "";
    [SerializeField] public string OnEnemyExposureHeal = "";
    [SerializeField] public bool ManualTriggerActivated;
    [SerializeField] public string ManuallyTriggeredByEvent = "";

    [Tooltip("Select whether any or all triggers are necessary")]
    [SerializeField] public bool Any = true;

    /// <summary>
    /// This tooltip applies to DefeatEnemy alone, although the fields below it form the action
    /// group.
    /// </summary>
    [Tooltip("What to do when conditions triggered")]
    [SerializeField] public string DefeatEnemy = "";
    [SerializeField] public string RemoveTarget = "";
    [SerializeField] public string InstantiateObject = "";
    [SerializeField] public string AnimationTargetName = "";
    [SerializeField] public string AnimationBoolName = "";
    [SerializeField] public bool AnimationBoolValue;
    [SerializeField] public bool All;
    [SerializeField] public bool HoldNextCombatant;
}
