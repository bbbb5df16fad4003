// Stands in for the NGUI widget kit's widgets (UILabel, UISprite, UISlider, UIButton), written from
// the game's calls. Nothing is drawn: a widget keeps what it would show, for the host to print.
// Bindings as the old NGUI scenes wired them: UIButton and UISlider carry eventReceiver, the object
// whose scripts get their messages; a UISlider sends functionName there whenever its value is set.
using UnityEngine;

/// <summary> What every widget has: a tint and its transparency. </summary>
public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;

    /// <summary> The tint's alpha, kept in 0..1. </summary>
    public float alpha
    {
        get { return color.a; }
        set { Color c = color; c.a = Mathf.Clamp01(value); color = c; }
    }
}

/// <summary> A line of text with an outline (effect) colour. </summary>
public class UILabel : UIWidget
{
    public string text = "";
    public Color effectColor = Color.black;
}

/// <summary> An image named by the atlas sprite it shows. </summary>
public class UISprite : UIWidget
{
    public string spriteName = "";
}

/// <summary> A slider: value in 0..1; each setting of it notifies eventReceiver by functionName. </summary>
public class UISlider : MonoBehaviour
{
    public GameObject eventReceiver;
    public string functionName;
    float m_Value;

    public float value
    {
        get { return m_Value; }
        set
        {
            m_Value = Mathf.Clamp01(value);
            if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
            {
                eventReceiver.SendMessage(functionName, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}

/// <summary>
/// A button: its state sprites, and the receiver of its click messages (the host delivers the
/// click). The normal sprite is what the button's own UISprite shows, so setting it updates that.
/// </summary>
public class UIButton : MonoBehaviour
{
    public GameObject eventReceiver;
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;
    string m_NormalSprite;

    public string normalSprite
    {
        get { return m_NormalSprite; }
        set
        {
            m_NormalSprite = value;
            UISprite sprite = GetComponent<UISprite>();
            if (sprite != null)
            {
                sprite.spriteName = value;
            }
        }
    }
}
