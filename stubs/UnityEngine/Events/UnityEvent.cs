// Stand-in for UnityEngine.Events: listeners added by code, and the inspector's persistent listeners, which
// Instantiate keeps and points at the copies of their targets.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public abstract class UnityEventBase
    {
        [Serializable]
        internal class PersistentCall
        {
            public Object Target;
            public string Method;
            public object Argument;
        }

        internal List<PersistentCall> persistent = new List<PersistentCall>();
        [NonSerialized] internal List<Delegate> listeners = new List<Delegate>();

        public void RemoveAllListeners() { listeners.Clear(); }

        protected void InvokeAll(object[] args)
        {
            foreach (PersistentCall call in persistent.ToArray())
                if (call.Target != null) Engine.Call(call.Target, call.Method, call.Argument ?? (args.Length > 0 ? args[0] : null));
            foreach (Delegate d in listeners.ToArray())
            {
                if (d.Target is Object owner && owner == null) continue; // a listener on a destroyed object is skipped
                try { d.DynamicInvoke(args); }
                catch (TargetInvocationException e) { Engine.Log(e.InnerException ?? e); }
            }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke() { InvokeAll(new object[0]); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }

        public void Invoke(T0 arg0) { InvokeAll(new object[] { arg0 }); }
    }
}
