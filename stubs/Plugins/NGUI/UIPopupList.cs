// Stand-in for NGUI's UIPopupList (the NGUI plug-in is not on this machine): a drop-down of text items with
// their data; a click opens or closes it (clickAction told which), choosing an item sets value and data and
// raises onChange with UIPopupList.current set. The list itself is not drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : UIWidgetContainer
{
    public delegate void ClickDelegate(bool isShow);

    public static UIPopupList current;

    public List<string> items = new List<string>();
    public List<object> itemData = new List<object>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public ClickDelegate clickAction;

    [SerializeField] string mSelectedItem;
    bool mIsOpen = false;

    public string value
    {
        get { return mSelectedItem; }
        set
        {
            if (mSelectedItem == value) return;
            mSelectedItem = value;
            if (mSelectedItem == null) return;
            TriggerCallbacks();
        }
    }

    /// <summary>The data of the chosen item.</summary>
    public object data
    {
        get
        {
            int index = items.IndexOf(mSelectedItem);
            return index > -1 && index < itemData.Count ? itemData[index] : null;
        }
    }

    public void AddItem(string text, object data)
    {
        items.Add(text);
        itemData.Add(data);
    }

    void TriggerCallbacks()
    {
        if (current == this) return;
        UIPopupList old = current;
        current = this;
        try { EventDelegate.Execute(onChange); }
        finally { current = old; }
    }

    void OnClick()
    {
        if (!enabled) return;
        mIsOpen = !mIsOpen;
        if (clickAction != null) clickAction(mIsOpen);
    }
}
