// Stand-in for the engine's player loop: the host steps frames (Engine.Step) and resets the world
// (Engine.Reset); life cycle calls, messages, Invoke, coroutines, destroys, scene loads and cloning live here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> s_PendingStart = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeCall> s_Invokes = new List<InvokeCall>();
        static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
        internal static GameObject Constructing;
        internal static string SceneName = "";
        internal static string PendingScene;
        internal static LoadSceneMode PendingMode;
        static bool s_Stepping, s_EndOfFrame;

        class InvokeCall
        {
            public MonoBehaviour owner;
            public MethodInfo method;
            public float due;
            public bool cancelled;
        }

        /// <summary>
        /// Runs one frame of dt unscaled seconds: pending scene load, Start of new scripts, Update,
        /// agents, animation events, due Invokes, coroutines, trigger checks, end-of-frame coroutines,
        /// then the destroys that are due.
        /// </summary>
        public static void Step(float dt)
        {
            Time.Advance(dt);
            s_Stepping = true;
            try
            {
                LoadPendingScene();
                RunStarts();
                // Unlike Unity, this loop never sends LateUpdate or FixedUpdate. Unity calls
                // LateUpdate after every Update pass and FixedUpdate on its fixed timestep.
                foreach (MonoBehaviour b in Behaviours.ToArray()) if (Running(b)) CallMessage(b, "Update");
                foreach (GameObject go in Objects.ToArray())
                {
                    if (!go.activeInHierarchy) continue;
                    foreach (Component c in go.components.ToArray())
                    {
                        if (c is AI.NavMeshAgent agent && agent.enabled) agent.Tick();
                        else if (c is Animation animation && animation.enabled) animation.Tick();
                        else if (c is Animator animator && animator.enabled) animator.Tick();
                    }
                }
                RunInvokes();
                RunCoroutines();
                Physics.CheckTriggers();
                s_EndOfFrame = true;
                RunCoroutines();
                s_EndOfFrame = false;
                RunDestroys();
            }
            finally
            {
                s_Stepping = s_EndOfFrame = false;
            }
        }

        /// <summary>
        /// A new start: destroys every object now (their OnDisable/OnDestroy run), drops pending loads,
        /// invokes and coroutines, sets time, scene name, log, Application.HasQuit back, and makes
        /// PlayerPrefs read their file again. Subscribers of SceneManager.sceneLoaded stay.
        /// </summary>
        public static void Reset()
        {
            for (int guard = 0; guard < 10 && Objects.Count > 0; guard++)
            {
                foreach (GameObject go in Objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
            }
            foreach (GameObject go in Objects) go.destroyed = true;
            Objects.Clear();
            Behaviours.Clear();
            s_PendingStart.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Destroys.Clear();
            Physics.ClearTriggers();
            PendingScene = null;
            SceneName = "";
            Time.ResetClock();
            Debug.Logged.Clear();
            Application.HasQuit = false;
            PlayerPrefs.Forget();
        }

        static bool Running(MonoBehaviour b) { return b.started && b.enableCalled && !b.destroyed; }

        // ---- scripts' methods, found by name (public or not) on the script's own classes ----

        static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> s_Methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

        internal static MethodInfo[] Methods(Type type, string name)
        {
            Dictionary<string, MethodInfo[]> byName;
            if (!s_Methods.TryGetValue(type, out byName)) s_Methods[type] = byName = new Dictionary<string, MethodInfo[]>();
            MethodInfo[] found;
            if (byName.TryGetValue(name, out found)) return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    if (!list.Exists(k => SameParameters(k, m))) list.Add(m);
                }
            }
            return byName[name] = list.ToArray();
        }

        static bool SameParameters(MethodInfo a, MethodInfo b)
        {
            ParameterInfo[] pa = a.GetParameters(), pb = b.GetParameters();
            if (pa.Length != pb.Length) return false;
            for (int i = 0; i < pa.Length; i++) if (pa[i].ParameterType != pb[i].ParameterType) return false;
            return true;
        }

        static MethodInfo Method0(Type type, string name)
        {
            foreach (MethodInfo m in Methods(type, name)) if (m.GetParameters().Length == 0) return m;
            return null;
        }

        /// <summary> Calls the parameterless method of that name, if the script has one (Start may be a coroutine). </summary>
        internal static void CallMessage(Object target, string name)
        {
            MethodInfo m = Method0(target.GetType(), name);
            if (m != null) Call(target, m, null, name == "Start");
        }

        /// <summary> Calls the method; an exception is logged as an error and the frame goes on. </summary>
        internal static object Call(Object target, MethodInfo m, object[] args, bool coroutine)
        {
            try
            {
                object result = m.Invoke(target, args);
                if (coroutine && result is IEnumerator routine && target is MonoBehaviour mb) mb.StartCoroutine(routine);
                return result;
            }
            catch (Exception e)
            {
                Fail(e, target, m.Name);
                return null;
            }
        }

        internal static void Fail(Exception e, Object target, string what)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            string where = target == null ? what : target.GetType().Name + "." + what + " on '" + target.name + "'";
            Debug.LogError(e.GetType().Name + ": " + e.Message + " (in " + where + ")\n" + e.StackTrace);
        }

        /// <summary> SendMessage's delivery to one object's scripts; true when some script has the method. </summary>
        internal static bool Deliver(GameObject go, string name, bool hasValue, object value)
        {
            bool received = false;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour b) || b.destroyed) continue;
                MethodInfo[] methods = Methods(b.GetType(), name);
                if (methods.Length == 0) continue;
                received = true;
                MethodInfo pick = null;
                object[] args = null;
                if (hasValue)
                {
                    foreach (MethodInfo m in methods)
                    {
                        ParameterInfo[] ps = m.GetParameters();
                        if (ps.Length == 1 && TryArgument(value, ps[0].ParameterType, out object arg)) { pick = m; args = new[] { arg }; break; }
                    }
                }
                if (pick == null) pick = Array.Find(methods, m => m.GetParameters().Length == 0);
                if (pick == null)
                {
                    Debug.LogError("Failed to call function " + name + " of class " + b.GetType().Name + ": " +
                        (hasValue ? "the value does not fit its parameter." : "calling it with no parameters but the function requires 1."));
                    continue;
                }
                Call(b, pick, args, true);
            }
            return received;
        }

        static bool TryArgument(object value, Type type, out object arg)
        {
            arg = value;
            if (value == null) return !type.IsValueType;
            if (type.IsInstanceOfType(value)) return true;
            if (type.IsPrimitive && value is IConvertible && value.GetType().IsPrimitive)
            {
                try { arg = Convert.ChangeType(value, type); return true; } catch (Exception) { }
            }
            return false;
        }

        // ---- life cycle ----

        internal static Component Construct(Type type, GameObject owner)
        {
            GameObject previous = Constructing;
            Constructing = owner;
            try { return (Component)Activator.CreateInstance(type, true); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
            finally { Constructing = previous; }
        }

        /// <summary> Awake (once), then OnEnable when enabled, for a script on an active object. </summary>
        internal static void Wake(MonoBehaviour b)
        {
            if (b.destroyed || !b.gameObject.activeInHierarchy) return;
            if (!b.awoken)
            {
                b.awoken = true;
                CallMessage(b, "Awake");
            }
            if (b.enabledField && !b.enableCalled && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                b.enableCalled = true;
                CallMessage(b, "OnEnable");
                if (!b.started) s_PendingStart.Add(b);
            }
        }

        /// <summary> The object has become active in the hierarchy: wake its scripts, then its active children's. </summary>
        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!go.activeInHierarchy) return;
                if (c is MonoBehaviour b) Wake(b);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (go.activeInHierarchy && child.gameObject.activeSelf) Activate(child.gameObject);
            }
        }

        /// <summary> The object is no longer active in the hierarchy: OnDisable, and its coroutines stop. </summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour b && b.enableCalled)
                {
                    b.enableCalled = false;
                    CallMessage(b, "OnDisable");
                }
            }
            StopCoroutines(co => co.owner.gameObject == go);
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
            }
        }

        internal static void EnabledChanged(MonoBehaviour b)
        {
            if (b.destroyed || !b.awoken || !b.gameObject.activeInHierarchy) return;
            if (b.enabledField && !b.enableCalled)
            {
                b.enableCalled = true;
                CallMessage(b, "OnEnable");
                if (!b.started) s_PendingStart.Add(b);
            }
            else if (!b.enabledField && b.enableCalled)
            {
                b.enableCalled = false;
                CallMessage(b, "OnDisable");
            }
        }

        static void RunStarts()
        {
            for (int guard = 0; guard < 100 && s_PendingStart.Count > 0; guard++)
            {
                MonoBehaviour[] batch = s_PendingStart.ToArray();
                s_PendingStart.Clear();
                foreach (MonoBehaviour b in batch)
                {
                    if (b.started || b.destroyed || !b.enableCalled || Doomed(b)) continue;
                    b.started = true;
                    CallMessage(b, "Start");
                }
            }
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour owner, string name, float time)
        {
            MethodInfo m = Method0(owner.GetType(), name);
            if (m == null)
            {
                Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + name + " couldn't be called.");
                return;
            }
            s_Invokes.Add(new InvokeCall { owner = owner, method = m, due = Time.time + time });
        }

        static void RunInvokes()
        {
            foreach (InvokeCall i in s_Invokes.ToArray())
            {
                if (i.cancelled || i.owner.destroyed || Time.time < i.due) continue;
                i.cancelled = true;
                Call(i.owner, i.method, null, false);
            }
            s_Invokes.RemoveAll(i => i.cancelled || i.owner.destroyed);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            if (routine == null) return null;
            Coroutine co = new Coroutine(owner, routine, name);
            s_Coroutines.Add(co);
            Resume(co);
            return co;
        }

        internal static void StopCoroutines(Predicate<Coroutine> match)
        {
            foreach (Coroutine co in s_Coroutines) if (match(co)) co.done = true;
        }

        static bool Ready(Coroutine co)
        {
            if (co.done) return false;
            if (co.owner.destroyed) { co.done = true; return false; }
            if (Time.frameCount < co.resumeFrame) return false;
            if (co.waitFor is WaitForEndOfFrame) return s_EndOfFrame;
            if (s_EndOfFrame) return false;
            if (co.waitFor is WaitForSeconds) return Time.time >= co.resumeTime;
            if (co.waitFor is Coroutine other) return other.done;
            return true;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in s_Coroutines.ToArray()) if (Ready(co)) Resume(co);
            s_Coroutines.RemoveAll(co => co.done);
        }

        /// <summary> Runs the coroutine to its next yield and records what it waits for. </summary>
        static void Resume(Coroutine co)
        {
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    co.done = true;
                    Fail(e, co.owner, co.methodName ?? "coroutine");
                    return;
                }
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                co.waitFor = y;
                co.resumeFrame = Time.frameCount + 1;
                if (y is WaitForSeconds w) co.resumeTime = Time.time + w.seconds;
                if (y is WaitForEndOfFrame && s_Stepping && !s_EndOfFrame) co.resumeFrame = Time.frameCount;
                return;
            }
        }

        // ---- destroying ----

        internal static void QueueDestroy(Object obj, float delay)
        {
            s_Destroys.Add(new KeyValuePair<Object, float>(obj, delay > 0f ? Time.time + delay : float.NegativeInfinity));
        }

        /// <summary> Destroyed at the end of this frame (itself or an object above it): it gets no Start. </summary>
        static bool Doomed(Component c)
        {
            foreach (KeyValuePair<Object, float> d in s_Destroys)
            {
                if (d.Value != float.NegativeInfinity) continue;
                if (d.Key == c || (d.Key is GameObject go && c.transform.IsChildOf(go.transform))) return true;
            }
            return false;
        }

        static void RunDestroys()
        {
            for (int guard = 0; guard < 100; guard++)
            {
                List<KeyValuePair<Object, float>> due = s_Destroys.FindAll(d => d.Value <= Time.time);
                if (due.Count == 0) break;
                s_Destroys.RemoveAll(d => d.Value <= Time.time);
                foreach (KeyValuePair<Object, float> d in due) DestroyNow(d.Key);
            }
            Behaviours.RemoveAll(b => b.destroyed);
        }

        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.destroyed) return;
            // Destroying a Transform does nothing here and logs nothing, unlike Unity, which logs
            // an error for it. Any object that is neither a GameObject nor a Component is only
            // marked destroyed, so a ScriptableObject gets no OnDisable or OnDestroy here, though
            // Unity sends it both.
            if (obj is GameObject go) DestroyObject(go);
            else if (obj is Transform) { }
            else if (obj is Component c) DestroyComponent(c);
            else obj.destroyed = true;
        }

        static void DestroyObject(GameObject go)
        {
            List<GameObject> tree = Tree(go);
            foreach (GameObject g in tree) g.dying = true;
            if (go.activeInHierarchy) Deactivate(go);
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.components.ToArray())
                {
                    if (c is MonoBehaviour b && b.awoken && !b.destroyed) CallMessage(b, "OnDestroy");
                }
            }
            tree = Tree(go);
            Transform parent = go.transform.parent;
            if (parent != null) parent.children.Remove(go.transform);
            foreach (GameObject g in tree)
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
                Objects.Remove(g);
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour b)
            {
                if (b.enableCalled)
                {
                    b.enableCalled = false;
                    CallMessage(b, "OnDisable");
                }
                if (b.awoken) CallMessage(b, "OnDestroy");
            }
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        static List<GameObject> Tree(GameObject go)
        {
            List<GameObject> list = new List<GameObject> { go };
            for (int i = 0; i < list.Count; i++) foreach (Transform t in list[i].transform.children) list.Add(t.gameObject);
            return list;
        }

        // ---- scenes ----

        static void LoadPendingScene()
        {
            if (PendingScene == null) return;
            string scene = PendingScene;
            LoadSceneMode mode = PendingMode;
            PendingScene = null;
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject go in Objects.ToArray())
                {
                    if (go.transform.parent == null && !go.dontDestroyOnLoad) DestroyNow(go);
                }
                Behaviours.RemoveAll(b => b.destroyed);
            }
            // A load creates none of the scene's objects, unlike Unity, which builds the scene's
            // contents. Here the name changes and sceneLoaded is raised, after a Single load has
            // destroyed the root objects not marked dontDestroyOnLoad.
            SceneName = scene;
            try { SceneManager.RaiseLoaded(new Scene(scene), mode); }
            catch (Exception e) { Fail(e, null, "sceneLoaded(" + scene + ")"); }
        }

        // ---- finding ----

        internal static List<Object> FindActive(Type type)
        {
            List<Object> list = new List<Object>();
            foreach (GameObject go in Objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) list.Add(go);
                foreach (Component c in go.components) if (type.IsInstanceOfType(c)) list.Add(c);
            }
            return list;
        }

        internal static bool PathMatches(GameObject go, string path)
        {
            string[] parts = path.Split('/');
            Transform t = go.transform;
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                if (parts[i] == "" && i == 0) return t == null;
                if (t == null || t.name != parts[i]) return false;
                t = t.parent;
            }
            return true;
        }

        // ---- cloning (Instantiate) ----

        /// <summary>
        /// Copies the object's hierarchy, not yet registered or awake: objects, components, and the
        /// components' fields, with references into the hierarchy pointed at the copies.
        /// </summary>
        internal static Dictionary<Object, Object> CloneHierarchy(GameObject src)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            CloneTree(src, null, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            }
            return map;
        }

        static void CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name, false) { tag = src.tag, layer = src.layer };
            go.activeSelfField = src.activeSelfField;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            if (parent != null) go.transform.Link(parent);
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                Component copy = Construct(c.GetType(), go);
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in src.transform.children) CloneTree(child.gameObject, go.transform, map);
        }

        /// <summary> Registers a cloned hierarchy and wakes it when it is active. </summary>
        internal static void RegisterClone(Dictionary<Object, Object> map, GameObject root)
        {
            foreach (Object o in map.Values)
            {
                if (o is GameObject go) Objects.Add(go);
                else if (o is MonoBehaviour b) Behaviours.Add(b);
            }
            if (root.activeInHierarchy) Activate(root);
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                CopyDeclaredFields(t, src, dst, map, 0);
            }
            if (src is Behaviour b) ((Behaviour)dst).enabledField = b.enabledField;
        }

        static void CopyDeclaredFields(Type t, object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // Private fields without [SerializeField] are copied here too, so a clone keeps
                // its source's runtime state in them. Unity's Instantiate carries over only
                // serialized fields and leaves the rest as the clone's constructor set them.
                if (f.IsDefined(typeof(NonSerializedAttribute), false) || !Copyable(f.FieldType, depth)) continue;
                object value = f.GetValue(src);
                // A serialized field (public or [SerializeField]) is never null after the engine's copy:
                // a missing string, array, list or [Serializable] object comes out empty.
                if (value == null && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !typeof(Object).IsAssignableFrom(f.FieldType))
                {
                    value = f.FieldType == typeof(string) ? "" : f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType, true);
                }
                f.SetValue(dst, CopyValue(value, map, depth));
            }
        }

        /// <summary>
        /// What a clone's field copies, as the engine keeps it: values, strings, engine objects, arrays
        /// and lists of those, and [Serializable] classes. Any other field (a dictionary, a delegate, a
        /// plain class) keeps the value the clone's constructor gave it.
        /// </summary>
        static bool Copyable(Type type, int depth)
        {
            if (type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type)) return !typeof(Delegate).IsAssignableFrom(type);
            if (depth > 8) return false;
            if (type.IsArray) return Copyable(type.GetElementType(), depth + 1);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Copyable(type.GetGenericArguments()[0], depth + 1);
            return type.IsClass && !type.IsAbstract && !(type.Namespace ?? "").StartsWith("System") && type.IsDefined(typeof(SerializableAttribute), false);
        }

        /// <summary> References into the hierarchy go to the copies; arrays, lists and [Serializable] objects are copied. </summary>
        static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null || value is string || value.GetType().IsValueType) return value;
            if (value is Object o)
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            if (value is Array array)
            {
                Array a = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) a.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
                return a;
            }
            if (value is IList items)
            {
                IList list = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in items) list.Add(CopyValue(item, map, depth + 1));
                return list;
            }
            object copy = Activator.CreateInstance(value.GetType(), true);
            for (Type t = value.GetType(); t != null && t != typeof(object); t = t.BaseType) CopyDeclaredFields(t, value, copy, map, depth + 1);
            return copy;
        }
    }
}
