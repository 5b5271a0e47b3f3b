using UnityEngine;

public class DialogueInteract : MonoBehaviour
{
    // true: the conversation starts as soon as the player walks in (CombatStarter.OnTriggerEnter2D).
    public bool OnTrigger;

    // starts the conversation of the Dialogue System trigger on this object.
    public void Interaction()
    {
        gameObject.BroadcastMessage("OnUse", GameManager.instance.player.transform, SendMessageOptions.DontRequireReceiver);
    }
}
