/*
 * Hides scene objects according to CurrentGameState.TimeOfDay. Start disables the DisableAtDay
 * list when the value is "Day" and the DisableAtNight list when it is "Night"; any other value
 * changes nothing. Reset reactivates both lists, so calling it before RunDisable reapplies the
 * rule after the time changes.
 */
using System.Collections.Generic;
using UnityEngine;

public class TimeOfDayGate : MonoBehaviour
{
    public List<GameObject> DisableAtDay = new List<GameObject>();
    public List<GameObject> DisableAtNight = new List<GameObject>();

    public void Reset()
    {
        foreach (GameObject obj in DisableAtDay)
        {
            obj.SetActive(true);
        }
        foreach (GameObject obj in DisableAtNight)
        {
            obj.SetActive(true);
        }
    }

    public void RunDisable()
    {
        if (CurrentGameState.TimeOfDay == "Day")
        {
            foreach (GameObject obj in DisableAtDay)
            {
                obj.SetActive(false);
            }
        }
        else if (CurrentGameState.TimeOfDay == "Night")
        {
            foreach (GameObject obj in DisableAtNight)
            {
                obj.SetActive(false);
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        RunDisable();
    }
}
