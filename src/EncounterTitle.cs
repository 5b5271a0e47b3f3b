/*
 * Sets the encounter name on the linked Text, and StartBattle starts combat through
 * CombatManager.Run.
 */
using UnityEngine;
using UnityEngine.UI;

public class EncounterTitle : MonoBehaviour
{
    public GameObject Text;


    public void StartBattle()
    {
        Debug.Log("running combat from startbattle");
        CombatManager.Run();
        Debug.Log("combat should be running");
    }

    public void SetText(string EncounterName)
    {
        Text.GetComponent<Text>().text = EncounterName;
    }
}
