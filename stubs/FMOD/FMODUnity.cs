// Stand-in for FMOD for Unity (FMODUnity, 2.0/2.1 era with string event paths): RuntimeManager and StudioEventEmitter.
using System;
using System.Collections.Generic;
using FMOD.Studio;
using UnityEngine;

namespace FMODUnity
{
    public static class RuntimeManager
    {
        public static EventInstance CreateInstance(string path) { return new EventInstance(path); }

        public static void PlayOneShot(string path, Vector3 position = new Vector3())
        {
            CreateInstance(path).start();
        }

        public static void PlayOneShotAttached(string path, GameObject gameObject)
        {
            CreateInstance(path).start();
        }
    }

    public class StudioEventEmitter : MonoBehaviour
    {
        public string Event = "";

        // The parameters set on the emitter, given to each instance it plays.
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        [NonSerialized] EventInstance instance;

        public EventInstance EventInstance { get { return instance; } }

        public void Play()
        {
            if (string.IsNullOrEmpty(Event)) return;
            if (instance.state == null || instance.state.path != Event) instance = RuntimeManager.CreateInstance(Event);
            foreach (KeyValuePair<string, float> p in parameters) instance.setParameterByName(p.Key, p.Value);
            instance.start();
        }

        public void SetParameter(string name, float value, bool ignoreseekspeed = false)
        {
            parameters[name] = value;
            instance.setParameterByName(name, value, ignoreseekspeed);
        }
    }

    // Only the host and the tests call this.
    public static class FMODPlayed
    {
        // The event path of every instance started and every one-shot played, in order.
        public static readonly List<string> Events = new List<string>();
    }
}
