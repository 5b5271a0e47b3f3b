/*
 * Deactivates one of two object lists at Start, chosen by CurrentGameState.TimeOfDay: DisableAtDay
 * for exactly "Day", DisableAtNight for exactly "Night", and nothing for any other value.
 */
using System.Collections.Generic;
using UnityEngine;

public class DisableOnTimeOfDay : MonoBehaviour
{

    public List<GameObject> DisableAtDay = new List<GameObject>();
    public List<GameObject> DisableAtNight = new List<GameObject>();
    /// <summary>
    /// Re-activates every object in both lists, so ExecuteDisable can run again from a clean state.
    /// Unity also calls a method with this name in the editor when the component is reset.
    /// </summary>
    public void Reset()
    {
        foreach (GameObject G in DisableAtDay)
        {
            G.SetActive(true);
        }

        foreach (GameObject G in DisableAtNight)
        {
            G.SetActive(true);
        }

    }

    public void ExecuteDisable()
    {
        List<GameObject> DisableList = new List<GameObject>();
        if (CurrentGameState.TimeOfDay == "Day")
        {
            foreach ( GameObject G in DisableAtDay)
            {
                DisableList.Add(G);
            }
        }

        else if (CurrentGameState.TimeOfDay == "Night")
        {
            foreach (GameObject G in DisableAtNight)
            {
                DisableList.Add(G);
            }
        }

        foreach (GameObject DisableMe in DisableList)
        {
            DisableMe.SetActive(false);
        }

    }

    // Start is called before the first frame update
    void Start()
    {
        //Check what time it is (currently off of CurrentGameState.TimeOfDay) and disable based of that
        ExecuteDisable();

    }
}
