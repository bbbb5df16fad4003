using UnityEngine;

// Each UI widget must have at least one Tween component. Keep this class on it to make sure the 
// initial "from" and "to" with view size calculations are applied to the widget.

public class XM_PosTweenUI : MonoBehaviour
{
    public Vector3 InitialPosInEditor;
    public Vector3 AfterMatchPos;
    private float offsetX;
    private float offsetY;
    private TweenPosition[] PosTweens;
    /// <summary>
    /// Reset runs in the editor when the component is added or reset. It records the designed
    /// position as the baseline.
    /// </summary>
    private void Reset()
    {
       InitialPosInEditor = transform.localPosition;
    }
    void Awake()
    {
        PosTweens = gameObject.GetComponents<TweenPosition>();

    }
    void OnEnable()
    {
        AfterMatchPos = transform.localPosition;
    }
    void Start()
    {

        AfterMatchPos = transform.localPosition;
        // The offset is how far layout moved the widget: editor x 100 moved to x 140 gives +40 on
        // every tween's from and to. No offset is applied yet, so the whole offset is added.
        ReMatchPos();
    }

    /// <summary>
    /// The tweens already carry the last offset, so only its change since then is added: a call
    /// after the widget moved follows the move once, and a call with no move changes nothing.
    /// </summary>
    public void ReMatchPos()
    {
        float lastOffsetX = offsetX;
        float lastOffsetY = offsetY;
        offsetX = transform.localPosition.x - InitialPosInEditor.x;
        offsetY = transform.localPosition.y - InitialPosInEditor.y;
        for (int i = 0; i < PosTweens.Length; i++)
        {
            PosTweens[i].from.x += offsetX - lastOffsetX;
            PosTweens[i].from.y += offsetY - lastOffsetY;
            PosTweens[i].to.x += offsetX - lastOffsetX;
            PosTweens[i].to.y += offsetY - lastOffsetY;
        }
    }
}
