// Stand-in for the engine's API: GameObject (components, activation, tags, lookup, messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true, dontDestroyOnLoad, deactivating, dying;
        readonly Transform m_Transform;

        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool register)
        {
            this.name = name;
            m_Transform = (Transform)Engine.Construct(typeof(Transform), this);
            components.Add(m_Transform);
            if (register) Engine.Objects.Add(this);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is accepted as a tag here, whereas Unity throws a UnityException when the tag
        /// is not defined in the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is kept as the layer here; Unity accepts only 0 to 31 and logs an error for
        /// other values.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf { get { return activeSelfField; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelfField && (m_Transform.parent == null || m_Transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Activates or deactivates the object; Awake/OnEnable or OnDisable run for the objects whose
        /// active-in-hierarchy state changes. Changing it again from its own OnDisable is refused.
        /// </summary>
        public void SetActive(bool value)
        {
            if (destroyed || dying || activeSelfField == value) return;
            if (deactivating)
            {
                Debug.LogError("GameObject is already being activated or deactivated.");
                return;
            }
            bool was = activeInHierarchy;
            activeSelfField = value;
            if (was == activeInHierarchy) return;
            if (value)
            {
                Engine.Activate(this);
                return;
            }
            deactivating = true;
            try { Engine.Deactivate(this); }
            finally { deactivating = false; }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return null;
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                {
                    if (t != null && !t.IsAbstract && GetComponent(t) == null) AddComponent(t);
                }
            }
            Component c = Engine.Construct(type, this);
            components.Add(c);
            if (c is MonoBehaviour b)
            {
                Engine.Behaviours.Add(b);
                if (activeInHierarchy) Engine.Wake(b);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t) return t;
            return default(T);
        }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in components) if (c is T t) list.Add(t);
            return list.ToArray();
        }

        /// <summary> Self first, then the children depth-first; active objects only unless includeInactive. </summary>
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (includeInactive || go.activeInHierarchy)
            {
                foreach (Component c in go.components) if (c is T t) list.Add(t);
            }
            foreach (Transform child in go.transform.children) Collect(child.gameObject, includeInactive, list);
        }

        /// <summary>
        /// Calls the method of that name (public or not) on every script of the active object, with
        /// value when the method takes a parameter; with no receiver it logs an error unless told not to.
        /// </summary>
        public void SendMessage(string methodName) { Send(methodName, false, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { Send(methodName, true, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { Send(methodName, false, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { Send(methodName, true, value, options); }
        void Send(string methodName, bool hasValue, object value, SendMessageOptions options)
        {
            bool received = activeInHierarchy && Engine.Deliver(this, methodName, hasValue, value);
            if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary> The first active object of that name; "a/b" names a path of parents. </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.Objects.ToArray())
            {
                if (go.activeInHierarchy && Engine.PathMatches(go, name)) return go;
            }
            return null;
        }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null here, unlike Unity, which throws a
            // UnityException.
            foreach (GameObject go in Engine.Objects.ToArray()) if (go.activeInHierarchy && go.tag == tag) return go;
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array here, where Unity throws a
            // UnityException.
            return Engine.Objects.FindAll(go => go.activeInHierarchy && go.tag == tag).ToArray();
        }
    }
}
