/*
 * Hooks on a combatant's object that drive combat UI. DefenseDown fires a trigger on the Animator
 * of the object named Battle Menu. CentreCamera and StanceMessage call into CombatManager, and
 * RemoveEnemyObject clears the combatant's visuals.
 */
using UnityEngine;

public class DamageTrigger : MonoBehaviour
{
    public void ApplyDamage()
    {
    }

    public void DefenseDown()
    {
        GameObject.Find("Battle Menu").GetComponent<Animator>().SetTrigger("DefenseDown");
    }

    public void ApplyEffort()
    {
    }

    public void CentreCamera()
    {
        CombatManager.ChangeCameraTarget();
    }

    public void RemoveEnemyObject()
    {
        Debug.Log("Removing enemy object");
        // The search includes this object's own transform. Only the first transform whose parent
        // is named CombatantContainer is destroyed.
        foreach(Transform child in GetComponentsInChildren<Transform>())
        {
            if(child.parent.name == "CombatantContainer")
            {
                Destroy(child.gameObject);
                break;
            }
        }

        // Destroy is deferred to the end of the frame, so canvases under the removed object are
        // still found and hidden here.
        foreach(Transform parent in GetComponentsInChildren<Transform>())
        {
            foreach(Transform child in parent)
            {
                if(child.name == "TargetCanvas" || child.name == "HealthCanvas")
                {
                    child.gameObject.GetComponent<Canvas>().enabled = false;
                }
            }
        }
    }

    public void NextTurn()
    {
    }

    public void StanceMessage()
    {
        CombatManager.RefreshSingle(this.gameObject.GetComponent<Combatant>(), false);
    }
}
