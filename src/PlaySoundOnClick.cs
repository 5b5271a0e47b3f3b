/*
 * Plays the FMOD event set on this object's StudioEventEmitter when the attached Button is clicked
 * or the Toggle is switched off. Start calls Setup once. Each play creates and starts a new event
 * instance instead of reusing the emitter.
 */
using UnityEngine;
using UnityEngine.UI;
using FMODUnity;

public class PlaySoundOnClick : MonoBehaviour
{
    public void PlaySound()
    {
        StudioEventEmitter emitter = GetComponent<StudioEventEmitter>();
        FMOD.Studio.EventInstance nextEvent = RuntimeManager.CreateInstance(emitter.Event);
        nextEvent.start();
    }
    public void Setup()
    {
        // A Button takes priority, so an object with both a Button and a Toggle only wires the
        // Button.
        if(gameObject.GetComponent<UnityEngine.UI.Button>() != null)
        {
            gameObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(PlaySound);
        }
        else if(gameObject.GetComponent<UnityEngine.UI.Toggle>() != null)
        {
            gameObject.GetComponent<UnityEngine.UI.Toggle>().onValueChanged.AddListener((bool value) =>
            {
                // isOn is read after the change, so the sound plays only when the toggle turns
                // off.
                if(!gameObject.GetComponent<UnityEngine.UI.Toggle>().isOn)
                {
                    PlaySound();
                }
            });
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        Setup();
    }
}
