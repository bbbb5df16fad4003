// Stand-in for the engine's API: Component, Behaviour, MonoBehaviour (Invoke, coroutines) and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        readonly GameObject m_GameObject;
        protected Component() { m_GameObject = Engine.Constructing; }

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        internal override string GetName() { return m_GameObject != null ? m_GameObject.name : base.GetName(); }
        internal override void SetName(string value) { if (m_GameObject != null) m_GameObject.name = value; else base.SetName(value); }
        public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
        public bool CompareTag(string tag) { return m_GameObject.tag == tag; }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }

        public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { m_GameObject.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { m_GameObject.SendMessage(methodName, value, options); }
    }

    /// <summary> A component that can be enabled; for scripts, enabling runs OnEnable and disabling OnDisable. </summary>
    public class Behaviour : Component
    {
        internal bool enabledField = true;
        public bool enabled
        {
            get { return enabledField; }
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (this is MonoBehaviour mb) Engine.EnabledChanged(mb);
            }
        }
        public bool isActiveAndEnabled { get { return enabledField && gameObject != null && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, enableCalled, started;

        public static void print(object message) { Debug.Log(message); }

        /// <summary> Calls the method of that name after time seconds of scaled time. </summary>
        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }

        /// <summary> Runs the routine up to its first yield now, then once per frame as it asks. </summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            foreach (System.Reflection.MethodInfo m in Engine.Methods(GetType(), methodName))
            {
                int n = m.GetParameters().Length;
                if (typeof(IEnumerator).IsAssignableFrom(m.ReturnType) && n <= 1)
                {
                    if (!gameObject.activeInHierarchy) return Engine.StartCoroutine(this, null, methodName);
                    object routine;
                    try { routine = m.Invoke(this, n == 0 ? null : new[] { value }); }
                    catch (Exception e) { Engine.Fail(e, this, methodName); return null; }
                    return Engine.StartCoroutine(this, (IEnumerator)routine, methodName);
                }
            }
            Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
            return null;
        }
        /// <summary> Stops every coroutine of this script started by that method name. </summary>
        public void StopCoroutine(string methodName) { Engine.StopCoroutines(c => c.owner == this && c.methodName == methodName); }
    }

    public class YieldInstruction { }

    /// <summary> Resumes the coroutine once seconds of scaled time have passed. </summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary> Resumes the coroutine at the end of the frame. </summary>
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary> A running coroutine; yielding it waits until it ends. </summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal object waitFor;      // null: next frame; WaitForSeconds; WaitForEndOfFrame; Coroutine
        internal float resumeTime;    // for WaitForSeconds: Time.time to resume at
        internal int resumeFrame;     // the first frame it may resume in

        internal Coroutine(MonoBehaviour owner, IEnumerator root, string methodName)
        {
            this.owner = owner;
            this.methodName = methodName;
            stack.Push(root);
        }
    }
}
