/*
 * Drives the Animator's Start flag, applying the Initial value once at startup.
 */
using UnityEngine;
using TMPro;

public class ArrowTurnOn : MonoBehaviour
{
    public bool Initial = true;

    public void TurnOn(bool On)
    {
        GetComponent<Animator>().SetBool("Start", On);
    }

    void Start()
    {
        TurnOn(Initial);
    }
}
