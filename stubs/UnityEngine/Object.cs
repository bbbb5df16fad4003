// Stand-in for the engine's API: the base Object (null-like when destroyed), instantiation, destruction,
// ScriptableObject, and the attributes and small enums the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId;
        int m_Id = ++s_NextId;
        string m_Name = "";
        internal bool destroyed;

        public string name { get { return GetName(); } set { SetName(value); } }
        internal virtual string GetName() { return m_Name; }
        internal virtual void SetName(string value) { m_Name = value ?? ""; }
        public int GetInstanceID() { return m_Id; }

        // A destroyed object compares equal to null and converts to false.
        static bool Dead(Object o) { return (object)o == null || o.destroyed; }
        public static implicit operator bool(Object o) { return !Dead(o); }
        public static bool operator ==(Object a, Object b)
        {
            if ((object)a == null) return Dead(b);
            if ((object)b == null) return a.destroyed;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other == null ? destroyed : ReferenceEquals(this, other); }
        public override int GetHashCode() { return m_Id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static Object Instantiate(Object original) { return Clone(original, null, false, null, false); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, null, true, new Pose(position, rotation), true); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Clone(original, parent, true, new Pose(position, rotation), true); }
        public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent, true, null, false); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Clone(original, parent, true, null, instantiateInWorldSpace); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Instantiate((Object)original, position, rotation, parent); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }

        /// <summary> Destroys the object at the end of the frame, or t seconds (scaled) later. </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (Dead(obj)) return;
            if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                return;
            }
            Engine.QueueDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj) { if (!Dead(obj)) Engine.DestroyNow(obj); }

        /// <summary> Keeps a root object (and its children) when another scene loads. </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (Dead(go)) return;
            if (go.transform.parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            go.dontDestroyOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in Engine.FindActive(type)) return o;
            return null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object { return Engine.FindActive(typeof(T)).ConvertAll(o => (T)o).ToArray(); }

        struct Pose { public Vector3 p; public Quaternion r; public Pose(Vector3 p, Quaternion r) { this.p = p; this.r = r; } }

        static Object Clone(Object original, Transform parent, bool setParent, Pose? pose, bool worldStays)
        {
            if (Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                // An asset (ScriptableObject, Material, ...): a field-by-field copy.
                Object copy = (Object)original.MemberwiseCloneInternal();
                copy.destroyed = false;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = Engine.CloneHierarchy(src);
            GameObject root = (GameObject)map[src];
            root.name = src.name + "(Clone)";
            if (setParent && parent != null)
            {
                root.transform.Link(parent);
            }
            if (pose.HasValue)
            {
                root.transform.position = pose.Value.p;
                root.transform.rotation = pose.Value.r;
            }
            else if (!setParent || worldStays)
            {
                root.transform.position = src.transform.position;
                root.transform.rotation = src.transform.rotation;
            }
            Engine.RegisterClone(map, root);
            return map[original];
        }

        object MemberwiseCloneInternal()
        {
            Object copy = (Object)MemberwiseClone();
            copy.m_Id = ++s_NextId;
            return copy;
        }
    }

    /// <summary> A data asset; CreateInstance calls its Awake and OnEnable. </summary>
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            Engine.CallMessage(so, "Awake");
            Engine.CallMessage(so, "OnEnable");
            return so;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum Space { World, Self }

    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }

    /// <summary> AddComponent adds the required components first. </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) : this(requiredComponent, requiredComponent2) { m_Type2 = requiredComponent3; }
    }
}
