// Stands in for the UFPS first-person kit's utilities (vp_Timer, vp_TimeUtility, vp_Utility, vp_Layer,
// vp_TargetEventReturn), written from the game's calls.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Delayed calls on scaled game time: In(delay, callback[, handle]) calls back once delay seconds
/// of Time.time have passed (a paused game holds them). They run from the Update of a hidden
/// object kept across scene loads, made on first use and made again after it is destroyed (which
/// drops the calls still waiting). A handle's Cancel stops its call.
/// </summary>
public static class vp_Timer
{
    public delegate void Callback();

    /// <summary> Names one waiting call so it can be cancelled; In binds it to the new call. </summary>
    public class Handle
    {
        internal Entry Entry;

        /// <summary> True while its call is waiting. </summary>
        public bool Active { get { return Entry != null && !Entry.Done; } }

        public void Cancel()
        {
            if (Entry != null)
            {
                Entry.Done = true;
            }
        }
    }

    internal class Entry
    {
        public float DueTime;
        public Callback Callback;
        public bool Done;
    }

    /// <summary> The hidden object's behaviour: runs the calls that are due. </summary>
    public class Runner : MonoBehaviour
    {
        internal readonly List<Entry> Entries = new List<Entry>();

        void Update()
        {
            foreach (Entry entry in Entries.ToArray())
            {
                if (entry.Done || Time.time < entry.DueTime)
                {
                    continue;
                }
                entry.Done = true;
                // A call to a method of a destroyed object is dropped, as that object is gone.
                UnityEngine.Object target = entry.Callback.Target as UnityEngine.Object;
                if (entry.Callback.Target is UnityEngine.Object && target == null)
                {
                    continue;
                }
                try
                {
                    entry.Callback();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            Entries.RemoveAll(e => e.Done);
        }
    }

    static Runner s_Runner;

    public static void In(float delay, Callback callback, Handle timerHandle = null)
    {
        if (callback == null)
        {
            return;
        }
        if (s_Runner == null)
        {
            GameObject go = new GameObject("vp_Timers");
            UnityEngine.Object.DontDestroyOnLoad(go);
            s_Runner = go.AddComponent<Runner>();
        }
        Entry entry = new Entry { DueTime = Time.time + Mathf.Max(0f, delay), Callback = callback };
        s_Runner.Entries.Add(entry);
        if (timerHandle != null)
        {
            timerHandle.Entry = entry;
        }
    }
}

/// <summary> Pausing: Paused is true while Time.timeScale is 0; setting it sets the scale to 0 or 1. </summary>
public static class vp_TimeUtility
{
    public static bool Paused
    {
        get { return Time.timeScale == 0f; }
        set { Time.timeScale = value ? 0f : 1f; }
    }
}

public static class vp_Utility
{
    public static void Activate(GameObject obj, bool activate = true)
    {
        if (obj != null)
        {
            obj.SetActive(activate);
        }
    }
}

/// <summary>
/// The kit's layers. Mask.IgnoreWalkThru is every layer but those a ray should pass through: the
/// engine's Ignore Raycast layer, and triggers and pickups that the player walks through.
/// </summary>
public static class vp_Layer
{
    public const int IgnoreRaycast = 2;
    public const int Pickup = 26;
    public const int Trigger = 27;

    public static class Mask
    {
        public const int IgnoreWalkThru = ~((1 << IgnoreRaycast) | (1 << Pickup) | (1 << Trigger));
    }
}

/// <summary>
/// Value-returning events keyed on a target object: Register stores the callback under the target
/// and the event's name, Send calls it (default(T) when none is registered for that target).
/// </summary>
public static class vp_TargetEventReturn<T>
{
    static readonly Dictionary<object, Dictionary<string, Func<T>>> s_Callbacks =
        new Dictionary<object, Dictionary<string, Func<T>>>(ReferenceEqualityComparer.Instance);

    public static void Register(UnityEngine.Object target, string eventName, Func<T> callback)
    {
        if (target == null || callback == null)
        {
            return;
        }
        // Forget the targets that have been destroyed since.
        List<object> gone = new List<object>();
        foreach (object key in s_Callbacks.Keys)
        {
            if ((UnityEngine.Object)key == null)
            {
                gone.Add(key);
            }
        }
        gone.ForEach(key => s_Callbacks.Remove(key));
        Dictionary<string, Func<T>> events;
        if (!s_Callbacks.TryGetValue(target, out events))
        {
            events = new Dictionary<string, Func<T>>();
            s_Callbacks[target] = events;
        }
        events[eventName] = callback;
    }

    public static T Send(UnityEngine.Object target, string eventName)
    {
        Dictionary<string, Func<T>> events;
        Func<T> callback;
        if (target == null || !s_Callbacks.TryGetValue(target, out events) || !events.TryGetValue(eventName, out callback))
        {
            return default(T);
        }
        return callback();
    }
}
