// Stand-in for Unity's Animator: it keeps its parameters. Its clips' animation events are assets that the host
// registers (Engine.OnAnimation): setting a parameter sends the event's message after the event's delay.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimatorControllerParameter
    {
        public string name;
    }

    public class Animator : Behaviour
    {
        [Serializable]
        internal class AnimationEvent
        {
            public string Parameter;
            public bool Value;
            public float Delay;
            public string Message;
            public object Arg;
            public bool Loop;
            public bool Once;
        }

        internal List<AnimationEvent> events = new List<AnimationEvent>();
        // A clip that moves the object on or off the screen: shown once showParameter is set (true), hidden once
        // hideParameter is set, or, without one, once showParameter is false.
        internal string showParameter, hideParameter;
        internal bool shown;
        Dictionary<string, object> values = new Dictionary<string, object>();

        public AnimatorControllerParameter[] parameters
        {
            get
            {
                return values.Keys.Union(events.Select(e => e.Parameter).Where(n => n != null)).Select(n => new AnimatorControllerParameter { name = n }).ToArray();
            }
        }

        void Set(string name, object value, bool trigger = false)
        {
            bool changed = !values.TryGetValue(name, out object was) || !was.Equals(value);
            values[name] = value;
            if (name == showParameter) shown = !(value is bool on) || on;
            else if (name == hideParameter) shown = false;
            if (!isActiveAndEnabled || !(changed || trigger)) return;
            foreach (AnimationEvent e in events)
                if (e.Parameter == name && (!(value is bool b) || b == e.Value))
                {
                    if (e.Loop) Engine.CancelSchedule(this, e.Message);
                    Engine.Schedule(this, e.Message, e.Delay, e.Arg, e.Loop, e.Loop ? name : null);
                }
        }

        // The default state's looping clip: its events come round again every Delay seconds while the object is active.
        void OnEnable()
        {
            foreach (AnimationEvent e in events)
                if (e.Parameter == null) Engine.Schedule(this, e.Message, e.Delay, e.Arg, !e.Once);
        }

        void OnDisable() { Engine.CancelSchedule(this, null); }

        public void SetBool(string name, bool value) { Set(name, value); }

        public void SetTrigger(string name) { Set(name, true, true); }

        public void SetFloat(string name, float value) { Set(name, value); }

        public void SetInteger(string name, int value) { Set(name, value); }

        public bool GetBool(string name) { return values.TryGetValue(name, out object v) && v is bool b && b; }

        public int GetInteger(string name) { return values.TryGetValue(name, out object v) && v is int i ? i : 0; }
    }
}
