using UnityEngine;
using FMODUnity;

public class PlayOneShotSound : MonoBehaviour
{
    // plays the event set on the StudioEventEmitter beside it once, where this object stands.
    public void PlayOneShot()
    {
        RuntimeManager.PlayOneShot(GetComponent<StudioEventEmitter>().Event, transform.position);
    }
}
