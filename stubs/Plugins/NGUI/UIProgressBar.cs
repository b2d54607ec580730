// Stand-in for NGUI's UIProgressBar (the NGUI plug-in is not on this machine): a 0..1 value (optionally in
// steps) shown by its foreground widget's fill, raising onChange (with UIProgressBar.current set) when it changes.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
    public static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();
    public int numberOfSteps = 0;

    [SerializeField] protected UIWidget mFG;
    [SerializeField] protected float mValue = 1f;

    public float value
    {
        get
        {
            if (numberOfSteps > 1) return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
            return mValue;
        }
        set
        {
            float val = Mathf.Clamp01(value);
            if (mValue == val) return;
            float before = this.value;
            mValue = val;
            if (before != this.value)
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
