// Stand-in for the NGUI widget kit: only the members src/ uses, with no drawing or input (written for this project from what src/ calls).
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each control here is plain fields: setting one changes nothing else, nothing draws or reads
/// input, and a click reaches a handler only when a test sends OnClick to the object.
/// </summary>
public class UIWidget : MonoBehaviour
{
    public int width;
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISpriteData
{
    public string name;
}

public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();
}

public class UISprite : UIWidget
{
    public UIAtlas atlas;
}

public class UIProgressBar : MonoBehaviour
{
    public UIWidget backgroundWidget;
    private float mValue;

    public float value
    {
        get { return mValue; }
        set { mValue = Mathf.Clamp01(value); }
    }

    /// <summary>Fraction of the background's width that a local x position reaches, clamped to 0..1.</summary>
    public float LocalToValue(Vector2 local)
    {
        if (backgroundWidget == null || backgroundWidget.width == 0) return 0f;
        return Mathf.Clamp01(local.x / backgroundWidget.width);
    }
}

public class UISlider : UIProgressBar { }

public class UIButtonColor : MonoBehaviour
{
    public enum State { Normal, Hover, Pressed, Disabled }

    public float duration = 0.2f;
    private State mState = State.Normal;

    public State state
    {
        get { return mState; }
        set { SetState(value, false); }
    }

    /// <summary>
    /// This only records the state, where NGUI's button also tweens the target's colour over
    /// duration; the instant flag is ignored here.
    /// </summary>
    public void SetState(State state, bool instant) { mState = state; }
}

public class UIButton : UIButtonColor { }

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }

    private void OnClick()
    {
        if (onClick != null) onClick(gameObject);
    }
}

public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();

    public OnDragNotification onDragFinished;
    public OnDragNotification onStoppedMoving;
    public OnDragNotification onMomentumMove;
    private Vector3 startPosition;

    private void Awake() { startPosition = transform.localPosition; }

    public void MoveRelative(Vector3 relative) { transform.localPosition = transform.localPosition + relative; }

    public void ResetPosition() { transform.localPosition = startPosition; }
}

public class UIInput : MonoBehaviour
{
    public string value = "";
    public UILabel label;

    public void UpdateLabel()
    {
        if (label != null) label.text = value;
    }
}

public class EventDelegate { }

public class UIPopupList : MonoBehaviour
{
    public List<string> items = new List<string>();
    public string value;
}

public class UIToggle : MonoBehaviour
{
    public bool value;
    public bool instantTween;
}
