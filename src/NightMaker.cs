/*
 * Sets the shared time of day to night when this object awakes.
 */
using UnityEngine;

public class NightMaker : MonoBehaviour
{
    private void Awake()
    {
        CurrentGameState.TimeOfDay = "Night";
    }
}
