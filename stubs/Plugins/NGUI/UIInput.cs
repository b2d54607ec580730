// Stand-in for NGUI's UIInput (the NGUI plug-in is not on this machine): a text field that keeps its value
// (cut to characterLimit, each typed character passed through onValidate), shows it on its label (or the
// default text when empty), and raises onChange when the value changes and onSubmit when it is submitted.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public delegate char OnValidate(string text, int charIndex, char addedChar);

    public static UIInput current;

    public UILabel label;
    public int characterLimit = 0;
    public OnValidate onValidate;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] string mValue;
    string mDefaultText = "";
    bool mLoadedLabel = false;

    void Init()
    {
        if (mLoadedLabel) return;
        mLoadedLabel = true;
        if (label == null) label = GetComponentInChildren<UILabel>();
        if (label != null && string.IsNullOrEmpty(mDefaultText)) mDefaultText = label.text;
    }

    public string defaultText
    {
        get
        {
            Init();
            return mDefaultText;
        }
        set
        {
            Init();
            mDefaultText = value;
            UpdateLabel();
        }
    }

    public string value
    {
        get { return mValue ?? ""; }
        set
        {
            Init();
            if (value == null) value = "";
            if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
            if (mValue == value) return;
            mValue = value;
            UpdateLabel();
            ExecuteOnChange();
        }
    }

    /// <summary>Types text at the end of the value, as the keyboard does: each character through onValidate, up to characterLimit.</summary>
    public void Insert(string text)
    {
        Init();
        System.Text.StringBuilder sb = new System.Text.StringBuilder(value);
        foreach (char c in text)
        {
            if (characterLimit > 0 && sb.Length >= characterLimit) break;
            char ch = onValidate != null ? onValidate(sb.ToString(), sb.Length, c) : c;
            if (ch != 0) sb.Append(ch);
        }
        value = sb.ToString();
    }

    /// <summary>Submits the value, as the return key does.</summary>
    public void Submit()
    {
        if (current != null) return;
        current = this;
        try { EventDelegate.Execute(onSubmit); }
        finally { current = null; }
    }

    void ExecuteOnChange()
    {
        if (current != null) return;
        current = this;
        try { EventDelegate.Execute(onChange); }
        finally { current = null; }
    }

    void UpdateLabel()
    {
        if (label == null) return;
        label.text = string.IsNullOrEmpty(mValue) ? mDefaultText : mValue;
    }
}
