/*
 * Numbers the CombatStarter components under this object in Awake, removes those CurrentGameState
 * marks as changed, and activates the rest.
 */
using UnityEngine;

public class EncounterChanges : MonoBehaviour
{
    public void ManageEncounters()
    {
        int i = 1;

        foreach (CombatStarter Encounter in gameObject.GetComponentsInChildren<CombatStarter>())
        {
            // IDs follow hierarchy order, so three encounters get combat-1, combat-2 and combat-3,
            // and reordering children changes which saved flag each one reads.
            Encounter.TempChangesID = "combat-" + i.ToString();
            i++;
        }
        foreach (CombatStarter Encounter in gameObject.GetComponentsInChildren<CombatStarter>())
        {
            if (CurrentGameState.TempGeneralChangesScene[Encounter.TempChangesID] == true)
            {
                Destroy(Encounter.gameObject);
            }
            else
            {
                Encounter.active = true; 
            }
        }
    }

    void Awake()
    {
        
        ManageEncounters();
    }
}
