/*
 * Forwards a trigger name, or a bool parameter name set to true or false, to this object's
 * Animator for callers that pass only a string.
 */
using UnityEngine;

public class InOutAnimationTrigger : MonoBehaviour
{

    public void TriggerAnimation(string trigger)
    {
        GetComponent<Animator>().SetTrigger(trigger);
    }

    public void TriggerAnimationTrue(string label)
    {
        GetComponent<Animator>().SetBool(label,true);
    }
    
    public void TriggerAnimationFalse(string label)
    {
        GetComponent<Animator>().SetBool(label,false);
    }


}
