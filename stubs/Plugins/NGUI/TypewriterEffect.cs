// Stand-in for NGUI's TypewriterEffect (the NGUI plug-in is not on this machine): types its label's text (or
// the text given by SetShowText) a few characters per second in the frame loop, markup symbols at once, and
// runs onFinished when all is shown or Finish is called.
using System.Collections.Generic;
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
    public static TypewriterEffect current;

    public int charsPerSecond = 20;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    UILabel mLabel;
    string mFullText = "";
    bool mHasShowText = false;
    int mCurrentOffset = 0;
    float mNextChar = 0f;
    bool mReset = true;
    bool mActive = false;
    bool mFinished = false;

    public bool isActive { get { return mActive; } }

    /// <summary>Whether all of the text has been shown.</summary>
    public bool IsFinish { get { return mFinished; } }

    /// <summary>The text to type (instead of the label's own), from the start.</summary>
    public void SetShowText(string text)
    {
        mFullText = text ?? "";
        mHasShowText = true;
        mReset = true;
        mActive = true;
        mFinished = false;
    }

    void OnEnable()
    {
        mReset = true;
        mActive = true;
        mFinished = false;
    }

    /// <summary>Shows all of the text at once and runs onFinished.</summary>
    public void Finish()
    {
        if (!mActive) return;
        mActive = false;
        if (mLabel == null) mLabel = GetComponent<UILabel>();
        if (!mReset || mHasShowText)
        {
            mCurrentOffset = mFullText.Length;
            if (mLabel != null) mLabel.text = mFullText;
        }
        Done();
    }

    void Done()
    {
        mFinished = true;
        TypewriterEffect before = current;
        current = this;
        try { EventDelegate.Execute(onFinished); }
        finally { current = before; }
    }

    void Update()
    {
        if (!mActive) return;
        if (mLabel == null) mLabel = GetComponent<UILabel>();
        if (mLabel == null) return;

        if (mReset)
        {
            mCurrentOffset = 0;
            mReset = false;
            if (!mHasShowText) mFullText = mLabel.text ?? "";
            mNextChar = 0f;
            mLabel.text = "";
        }

        float time = Time.unscaledTime;
        while (mCurrentOffset < mFullText.Length && mNextChar <= time)
        {
            int cps = Mathf.Max(1, charsPerSecond);
            while (NGUIText.ParseSymbol(mFullText, ref mCurrentOffset)) { }
            ++mCurrentOffset;
            if (mCurrentOffset > mFullText.Length) break;
            float delay = 1f / cps;
            mNextChar = (mNextChar == 0f) ? time + delay : mNextChar + delay;
            mLabel.text = mFullText.Substring(0, mCurrentOffset);
        }

        if (mCurrentOffset >= mFullText.Length)
        {
            mLabel.text = mFullText;
            mActive = false;
            Done();
        }
    }
}
