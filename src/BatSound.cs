/*
 * Stops the attached FMOD emitter's event at once when the object is disabled or destroyed.
 */
using UnityEngine;

public class BatSound : MonoBehaviour
{
    void OnDisable()
    {
        GetComponent<FMODUnity.StudioEventEmitter>().EventInstance.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
    }

    void OnDestroy()
    {
        GetComponent<FMODUnity.StudioEventEmitter>().EventInstance.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
    }

    public void Start()
    {
    }

}
