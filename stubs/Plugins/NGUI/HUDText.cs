// Stand-in for the HUD Text add-on of NGUI (not on this machine): floating text above a unit; each entry is a
// label under this object that rises and fades after it has stayed its time, then goes away. A special text
// replaces the one shown before it.
using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour
{
    class Entry
    {
        public float time;
        public float stay;
        public UILabel label;
    }

    [SerializeField] int fontSize = 20;
    [SerializeField] float riseSpeed = 40f;
    [SerializeField] float fadeTime = 1f;

    readonly List<Entry> mList = new List<Entry>();
    Entry mSpecial;

    Entry Create(object obj, Color c, float stayDuration)
    {
        UILabel label = NGUITools.AddWidget<UILabel>(gameObject, int.MaxValue);
        label.fontSize = fontSize;
        label.overflowMethod = UILabel.Overflow.ResizeFreely;
        label.text = obj != null ? obj.ToString() : "";
        label.color = c;
        Entry e = new Entry();
        e.time = Time.time;
        e.stay = Mathf.Max(0f, stayDuration);
        e.label = label;
        mList.Add(e);
        return e;
    }

    /// <summary>Shows a new floating text.</summary>
    public void Add(object obj, Color c, float stayDuration)
    {
        if (!enabled) return;
        Create(obj, c, stayDuration);
    }

    /// <summary>Shows a text that replaces the special text shown before it.</summary>
    public void ShowSpecialText(object obj, Color c, float stayDuration)
    {
        if (!enabled) return;
        if (mSpecial != null) Remove(mSpecial);
        mSpecial = Create(obj, c, stayDuration);
    }

    void Remove(Entry e)
    {
        mList.Remove(e);
        if (mSpecial == e) mSpecial = null;
        if (e.label != null) Destroy(e.label.gameObject);
    }

    void OnDisable()
    {
        for (int i = mList.Count - 1; i >= 0; --i) Remove(mList[i]);
    }

    void Update()
    {
        float time = Time.time;
        for (int i = mList.Count - 1; i >= 0; --i)
        {
            Entry e = mList[i];
            float age = time - e.time - e.stay;
            if (age < 0f) continue;
            if (age > fadeTime || e.label == null) { Remove(e); continue; }
            e.label.alpha = 1f - age / fadeTime;
            Vector3 pos = e.label.transform.localPosition;
            pos.y = age * riseSpeed;
            e.label.transform.localPosition = pos;
        }
    }
}
