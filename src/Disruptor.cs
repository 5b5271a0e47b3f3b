using UnityEngine;

// Marks an object that sets off exits and sorts above others; IsPlayer is ticked on the player.
public class Disruptor : MonoBehaviour
{
    public bool IsPlayer;
}
