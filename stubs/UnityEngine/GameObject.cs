// Stand-in for UnityEngine.GameObject (Unity engine): active flag, layer, tag, components, Find, messages by name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeFlag = true;
        internal bool keptOnLoad;
        internal bool isAsset;
        internal bool live;
        public int layer;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            isAsset = Engine.BuildingAsset;
            AddComponentInternal(new Transform());
            Engine.Register(this);
        }

        internal GameObject(string name, bool bare)
        {
            this.name = name;
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return activeFlag; } }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeFlag) return false;
                Transform p = transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (activeFlag == value) return;
            activeFlag = value;
            Engine.Refresh(this);
        }

        internal Component AddComponentInternal(Component c)
        {
            c.owner = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T), true);
            AddComponentInternal(c);
            Engine.Refresh(this);
            return c;
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            AddComponentInternal(c);
            Engine.Refresh(this);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t && !c.destroyed) return t;
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            foreach (T t in GetComponentsInChildren<T>()) return t;
            return default(T);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            Collect(this, found, includeInactive);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> found, bool includeInactive)
        {
            if (go.destroyed || (!includeInactive && !go.activeInHierarchy)) return;
            foreach (Component c in go.components)
                if (c is T t && !c.destroyed) found.Add(t);
            foreach (Transform child in go.transform.children.ToArray())
                Collect(child.gameObject, found, includeInactive);
        }

        /// <summary>
        /// Components on inactive parents are found here too, whereas Unity's overload without
        /// arguments skips them.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public T[] GetComponentsInParent<T>()
        {
            List<T> found = new List<T>();
            for (Transform t = transform; t != null; t = t.parent)
                foreach (Component c in t.gameObject.components)
                    if (c is T x && !c.destroyed) found.Add(x);
            return found.ToArray();
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (c is T t && !c.destroyed) found.Add(t);
            return found.ToArray();
        }

        // A name with '/' is a path: the object's parents must carry the names before it (a leading '/': from a root).
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            foreach (GameObject go in Engine.LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                Transform t = go.transform;
                int i = path.Length - 1;
                while (i > 0 && t != null && t.name == path[i] && path[i - 1] != "") { t = t.parent; i--; }
                if (t != null && t.name == path[i] && (i == 0 || (i == 1 && path[0] == "" && t.parent == null))) return go;
            }
            return null;
        }

        /// <summary>
        /// An unknown tag gives an empty array here, whereas Unity throws for a tag that is not
        /// defined in its tag manager.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in Engine.LiveObjects())
                if (go.tag == tag && go.activeInHierarchy) found.Add(go);
            return found.ToArray();
        }

        /// <summary>
        /// The options argument is ignored, so a message with no receiver passes silently; under
        /// RequireReceiver, Unity logs an error when nothing handles the message.
        /// </summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) Engine.Call(c, methodName, value);
        }

        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            foreach (MonoBehaviour c in GetComponentsInChildren<MonoBehaviour>())
                Engine.Call(c, methodName, parameter);
        }
    }
}
