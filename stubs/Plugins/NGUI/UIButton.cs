// Stand-in for NGUI's UIButton (the NGUI plug-in is not on this machine): a clickable control that runs its
// onClick list when clicked while enabled (UIButton.current set meanwhile) and shows its state through its
// target widget's colour and sprite (normal, hover, pressed, disabled).
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIWidgetContainer
{
    public enum State
    {
        Normal,
        Hover,
        Pressed,
        Disabled,
    }

    public static UIButton current;

    GameObject tweenTarget;
    public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
    public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
    public Color disabledColor = Color.gray;
    string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    [SerializeField] string mNormalSprite;
    Color mDefaultColor;
    bool mInitDone = false;
    UIWidget mWidget;
    UISprite mSprite;
    State mState = State.Normal;

    public Color defaultColor
    {
        get
        {
            if (!mInitDone) OnInit();
            return mDefaultColor;
        }
        set
        {
            if (!mInitDone) OnInit();
            mDefaultColor = value;
            if (mState == State.Normal) ApplyColor();
        }
    }

    public string normalSprite
    {
        get
        {
            if (!mInitDone) OnInit();
            return mNormalSprite;
        }
        set
        {
            if (!mInitDone) OnInit();
            mNormalSprite = value;
            if (mSprite != null && mState == State.Normal) mSprite.spriteName = value;
        }
    }

    /// <summary>Whether the button takes clicks: the script enabled and its collider, if any, enabled.</summary>
    public bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            // Only a 3D Collider is checked here. NGUI's UIButton also checks a Collider2D, both
            // here and in the setter.
            Collider col = GetComponent<Collider>();
            return col == null || col.enabled;
        }
        set
        {
            if (isEnabled == value) return;
            Collider col = GetComponent<Collider>();
            if (col != null)
            {
                col.enabled = value;
                foreach (UIButton b in GetComponents<UIButton>()) b.SetState(value ? State.Normal : State.Disabled, false);
            }
            else
            {
                enabled = value;
            }
        }
    }

    void OnInit()
    {
        mInitDone = true;
        if (tweenTarget == null) tweenTarget = gameObject;
        mWidget = tweenTarget.GetComponent<UIWidget>();
        mSprite = mWidget as UISprite;
        if (mWidget != null) mDefaultColor = mWidget.color;
        else mDefaultColor = Color.white;
        if (mSprite != null && string.IsNullOrEmpty(mNormalSprite)) mNormalSprite = mSprite.spriteName;
    }

    protected virtual void Awake() { if (!mInitDone) OnInit(); }

    protected virtual void OnEnable()
    {
        if (!mInitDone) OnInit();
        SetState(isEnabled ? State.Normal : State.Disabled, true);
    }

    protected virtual void OnDisable()
    {
        if (mInitDone && tweenTarget != null) SetState(State.Normal, true);
    }

    protected virtual void OnHover(bool isOver)
    {
        if (isEnabled) SetState(isOver ? State.Hover : State.Normal, false);
    }

    protected virtual void OnPress(bool isPressed)
    {
        if (isEnabled) SetState(isPressed ? State.Pressed : State.Normal, false);
    }

    protected virtual void OnClick()
    {
        if (current == null && isEnabled)
        {
            current = this;
            try { EventDelegate.Execute(onClick); }
            finally { current = null; }
        }
    }

    /// <summary>Applies the colour (and sprite) of the current state to the target widget again.</summary>
    public void UpdateColor(bool instant)
    {
        if (!mInitDone) OnInit();
        // instant is ignored and the colour is set at once. NGUI's button tweens it over its
        // duration unless instant is true.
        ApplyColor();
    }

    void SetState(State state, bool immediate)
    {
        if (!mInitDone) OnInit();
        mState = state;
        // The colour changes at once whatever immediate says. NGUI's button tweens to the state
        // colour unless immediate is true.
        ApplyColor();
        if (mSprite == null) return;
        switch (state)
        {
            case State.Normal: SetSprite(mNormalSprite); break;
            case State.Hover: SetSprite(string.IsNullOrEmpty(hoverSprite) ? mNormalSprite : hoverSprite); break;
            case State.Pressed: SetSprite(string.IsNullOrEmpty(pressedSprite) ? mNormalSprite : pressedSprite); break;
            case State.Disabled: SetSprite(string.IsNullOrEmpty(disabledSprite) ? mNormalSprite : disabledSprite); break;
        }
    }

    void SetSprite(string sp)
    {
        if (mSprite != null && !string.IsNullOrEmpty(sp) && mSprite.spriteName != sp) mSprite.spriteName = sp;
    }

    void ApplyColor()
    {
        if (mWidget == null) return;
        switch (mState)
        {
            case State.Hover: mWidget.color = hover; break;
            case State.Pressed: mWidget.color = pressed; break;
            case State.Disabled: mWidget.color = disabledColor; break;
            default: mWidget.color = mDefaultColor; break;
        }
    }
}
