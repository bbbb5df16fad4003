using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host's part of the engine: the helpers the scene builders make objects with, and the
/// delivery of the player's taps, slider moves and events to the scene's objects.
/// </summary>
public static class Host
{
    static readonly List<GameObject> made = new List<GameObject>();
    static GameObject prefabs;

    /// <summary> A new object, placed under parent, with a tag, active or not. </summary>
    public static GameObject Obj(string name, Transform parent = null, string tag = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (!active) go.SetActive(false);
        if (parent != null) go.transform.SetParent(parent, false);
        if (tag != null) go.tag = tag;
        made.Add(go);
        return go;
    }

    /// <summary> The inactive holder of the scene's prefabs: objects under it never wake, their clones do. </summary>
    public static Transform Prefabs
    {
        get
        {
            if (prefabs == null)
            {
                prefabs = new GameObject("Prefabs");
                prefabs.SetActive(false);
            }
            return prefabs.transform;
        }
    }

    /// <summary> A blank clip of the given length: the scene's sounds are placeholders. </summary>
    public static AudioClip Clip(string name, float seconds = 1f)
    {
        return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
    }

    /// <summary> A clip of the given length, with events (see Events): the scene's animations are placeholders. </summary>
    public static AnimationClip Anim(string name, float length, params string[] events)
    {
        return Events(new AnimationClip { name = name, length = length }, events);
    }

    /// <summary> Gives the clip events spread over it in their order, the first at its start and the last at its end. </summary>
    public static AnimationClip Events(AnimationClip clip, params string[] events)
    {
        for (int i = 0; i < events.Length; i++)
        {
            clip.AddEvent(new AnimationEvent { time = events.Length == 1 ? 0 : clip.length * i / (events.Length - 1), functionName = events[i] });
        }
        return clip;
    }

    /// <summary> The tip label's animation, alike in every scene: TipsShow shows the tip for 2 s, and its end event hides the label (ObjDisable). </summary>
    public static void TipsAnimation(GameObject label)
    {
        AnimationClip clip = Anim("TipsShow", 2);
        clip.AddEvent(new AnimationEvent { time = 2, functionName = "DisableObj" });
        label.AddComponent<Animation>().AddClip(clip, "TipsShow");
        label.AddComponent<ObjDisable>();
    }

    /// <summary> An object the builders made, active or not. </summary>
    public static GameObject Find(string name)
    {
        made.RemoveAll(go => go == null);
        return made.Find(go => go.name == name);
    }

    /// <summary>
    /// A tap, slider change, animation event or tween end on the active object called name: the
    /// message goes to the widget's event receiver (or the object itself), then a button also gets
    /// its click, which plays its enabled UIPlayTweens.
    /// </summary>
    public static bool Send(string name, string message, float? number = null)
    {
        GameObject go = GameObject.Find(name);
        if (go == null)
        {
            Debug.LogError("No active object " + name);
            return false;
        }
        GameObject receiver = go;
        UIButton button = go.GetComponent<UIButton>();
        UISlider slider = go.GetComponent<UISlider>();
        TweenPosition tween = go.GetComponent<TweenPosition>();
        if (button != null && button.eventReceiver != null) receiver = button.eventReceiver;
        else if (slider != null && slider.eventReceiver != null) receiver = slider.eventReceiver;
        else if (tween != null && tween.eventReceiver != null) receiver = tween.eventReceiver;
        if (number.HasValue) receiver.SendMessage(message, number.Value);
        else receiver.SendMessage(message);
        if (button != null) go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        return true;
    }

    /// <summary> Moves the slider on the active object called name. </summary>
    public static bool Slide(string name, float value)
    {
        GameObject go = GameObject.Find(name);
        UISlider slider = go != null ? go.GetComponent<UISlider>() : null;
        if (slider == null)
        {
            Debug.LogError("No active slider " + name);
            return false;
        }
        slider.value = value;
        return true;
    }

    /// <summary> Runs frames of 1/30 s for the given time. </summary>
    public static void Wait(float seconds)
    {
        for (float t = 0; t < seconds - 0.0001f; t += 1f / 30f) Engine.Step(1f / 30f);
    }
}
