// Stand-in for FMOD for Unity (FMODUnity, 2.0/2.1 era with string event paths): RuntimeManager and StudioEventEmitter.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FMOD.Studio;
using UnityEngine;

namespace FMODUnity
{
    public static class RuntimeManager
    {
        public static EventInstance CreateInstance(string path) { return new EventInstance(path); }

        // Plays the event once; the instance is released as it starts.
        public static void PlayOneShot(string path, Vector3 position = new Vector3())
        {
            EventInstance instance = CreateInstance(path);
            instance.start();
            instance.release();
        }

        public static void PlayOneShotAttached(string path, GameObject gameObject)
        {
            // The instance is never released here; FMOD for Unity releases it right after
            // starting.
            CreateInstance(path).start();
        }
    }

    public enum EmitterGameEvent { None, ObjectStart }

    public class StudioEventEmitter : MonoBehaviour
    {
        public string Event = "";

        // The inspector's "Play Event": when the emitter plays by itself.
        public EmitterGameEvent PlayEvent = EmitterGameEvent.None;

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

        void Start()
        {
            if (PlayEvent == EmitterGameEvent.ObjectStart) Play();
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

        // What an instance plays now, with its parameters ("event:/Music/Title (Music Fade 0)"); null when it is not playing.
        public static string Playing(EventInstance instance)
        {
            if (instance.state == null || !instance.state.playing) return null;
            if (instance.state.parameters.Count == 0) return instance.state.path;
            return instance.state.path + " (" + string.Join(", ", instance.state.parameters.Select(p => p.Key + " " + p.Value.ToString(CultureInfo.InvariantCulture))) + ")";
        }
    }
}
