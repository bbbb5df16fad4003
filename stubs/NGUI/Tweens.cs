// Stands in for the NGUI widget kit's tweens (TweenPosition, UIPlayTween), written from the game's
// calls. A TweenPosition moves its object while enabled and reports its end to eventReceiver by
// callWhenFinished; a UIPlayTween restarts its target's tween when its button is clicked.
using UnityEngine;

/// <summary>
/// While enabled, moves the object's localPosition from `from` to `to` over duration seconds (on
/// unscaled time unless ignoreTimeScale is off, so it also plays while the game is paused), then
/// disables itself and sends callWhenFinished to eventReceiver. Each enabling starts it again.
/// </summary>
public class TweenPosition : MonoBehaviour
{
    public Vector3 from;
    public Vector3 to;
    public float duration = 1f;
    public bool ignoreTimeScale = true;
    public GameObject eventReceiver;
    public string callWhenFinished;
    float m_Elapsed;

    void OnEnable()
    {
        m_Elapsed = 0f;
    }

    void Update()
    {
        m_Elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        float t = duration > 0f ? Mathf.Clamp01(m_Elapsed / duration) : 1f;
        transform.localPosition = Vector3.Lerp(from, to, t);
        if (t < 1f)
        {
            return;
        }
        enabled = false;
        if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
        {
            eventReceiver.SendMessage(callWhenFinished, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary> Puts the object back at `from` and plays the tween from its start. </summary>
    public void PlayFromStart()
    {
        m_Elapsed = 0f;
        transform.localPosition = from;
        enabled = true;
    }
}

/// <summary> On its button's click (NGUI's OnClick message), while enabled, replays the tweens on tweenTarget. </summary>
public class UIPlayTween : MonoBehaviour
{
    public GameObject tweenTarget;

    void OnClick()
    {
        if (!enabled)
        {
            return;
        }
        GameObject target = tweenTarget != null ? tweenTarget : gameObject;
        foreach (TweenPosition tween in target.GetComponents<TweenPosition>())
        {
            tween.PlayFromStart();
        }
    }
}
