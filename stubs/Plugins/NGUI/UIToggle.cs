// Stand-in for NGUI's UIToggle (the NGUI plug-in is not on this machine): an on/off control; a click flips it
// (within its group only one is on), the validator may refuse a change, its active sprite shows the state, and
// onChange runs (with UIToggle.current set) when the value changes.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
    public delegate bool Validate(bool choice);

    static List<UIToggle> list = new List<UIToggle>();
    public static UIToggle current;

    public int group = 0;
    [SerializeField] UIWidget activeSprite;
    public bool startsActive = false;
    [SerializeField] bool optionCanBeNone = false;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public Validate validator;

    bool mIsActive = true;
    bool mStarted = false;

    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set
        {
            if (!mStarted) startsActive = value;
            else if (group == 0 || value || optionCanBeNone || !mStarted) Set(value);
        }
    }

    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }

    void Start()
    {
        if (mStarted) return;
        mIsActive = !startsActive;
        mStarted = true;
        Set(startsActive);
    }

    void OnClick()
    {
        if (enabled && isColliderEnabled && UICamera.currentTouchID != -2) value = !value;
    }

    bool isColliderEnabled
    {
        get
        {
            Collider c = GetComponent<Collider>();
            return c == null || c.enabled;
        }
    }

    public void Set(bool state) { Set(state, true); }

    /// <summary>Sets the state, turning the group's others off, and raises onChange when it changes.</summary>
    public void Set(bool state, bool notify)
    {
        if (validator != null && !validator(state)) return;

        if (!mStarted)
        {
            mIsActive = state;
            startsActive = state;
            if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
            return;
        }
        if (mIsActive == state) return;

        if (group != 0 && state)
        {
            for (int i = 0, imax = list.Count; i < imax; )
            {
                UIToggle cb = list[i];
                if (cb != this && cb.group == group) cb.Set(false);
                if (list.Count != imax)
                {
                    imax = list.Count;
                    i = 0;
                }
                else ++i;
            }
        }

        mIsActive = state;
        if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;

        if (notify && current == null)
        {
            UIToggle tog = current;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = tog; }
        }
    }
}
