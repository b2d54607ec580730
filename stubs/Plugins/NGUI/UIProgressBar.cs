// Stand-in for NGUI's UIProgressBar (the NGUI plug-in is not on this machine): a 0..1 value (optionally in
// steps) shown by its foreground widget's fill, raising onChange (with UIProgressBar.current set) when it changes.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
    public static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] protected UIWidget mFG;
    [SerializeField] protected float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            float val = Mathf.Clamp(value, 0f, 1f);
            if (mValue == val) return;
            mValue = val;
            {
                ForceUpdate();
                if (current == null && EventDelegate.IsValid(onChange))
                {
                    current = this;
                    try { EventDelegate.Execute(onChange); }
                    finally { current = null; }
                }
            }
        }
    }

    /// <summary>Shows the current value on the foreground widget.</summary>
    public virtual void ForceUpdate()
    {
        UIBasicSprite sprite = mFG as UIBasicSprite;
        if (sprite != null && sprite.type == UIBasicSprite.Type.Filled) sprite.fillAmount = value;
    }
}
