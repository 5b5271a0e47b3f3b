/*
 * Public hooks on a damage-text object. ApplyEffort raises effort for the current combatant, but
 * only on an enemy's turn. ApplyExposed and ApplyStatus forward to the CombatAnimation on
 * AssociatedAnimation when one is assigned.
 */
using UnityEngine;

public class DamageText : MonoBehaviour
{
    public GameObject AssociatedAnimation;

    public void ApplyEffort()
    {
        Debug.Log("damage text does it ");
        if(CombatManager.initiativeTracker.Current.faction == Combatant._faction.Enemy)
        {
            CombatManager.initiativeTracker.Current.ApplyEffortIncrease();
        }
    }

    public void ApplyCritical()
    {
    }

    public void ApplyExposed()
    {
        if (AssociatedAnimation != null)
        {
            AssociatedAnimation.GetComponent<CombatAnimation>().ApplyExpose();
        }
    }

    public void ApplyStatus()
    {
        if (AssociatedAnimation != null)
        {
            AssociatedAnimation.GetComponent<CombatAnimation>().ApplyStatus();
        }
    }

    public void DestroyParent()
    {
        // Destroys the parent object, so the text goes with it.
        Destroy(this.transform.parent.gameObject);
    }
}
