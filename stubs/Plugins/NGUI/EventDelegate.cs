// Stand-in for NGUI's EventDelegate (the NGUI plug-in is not on this machine): a callback kept in a list
// (UIButton.onClick, UIToggle.onChange, UITweener.onFinished, ...) and run by Execute; one-shot entries go after one run.
using System.Collections.Generic;

[System.Serializable]
public class EventDelegate
{
    public delegate void Callback();

    Callback mCallback;
    public bool oneShot = false;

    public EventDelegate() { }
    public EventDelegate(Callback call) { Set(call); }

    /// <summary>
    /// Only a set callback counts as valid here; NGUI's class also counts a delegate given by a
    /// target object and a method name.
    /// </summary>
    public bool isValid { get { return mCallback != null; } }

    public void Set(Callback call) { mCallback = call; }

    public bool Execute()
    {
        if (mCallback == null) return false;
        mCallback();
        return true;
    }

    public override bool Equals(object obj)
    {
        if (obj == null) return !isValid;
        Callback cb = obj as Callback;
        if (cb != null) return cb.Equals(mCallback);
        EventDelegate del = obj as EventDelegate;
        if (del != null) return Equals(mCallback, del.mCallback);
        return false;
    }

    public override int GetHashCode() { return mCallback == null ? 0 : mCallback.GetHashCode(); }

    public override string ToString()
    {
        if (mCallback == null) return null;
        return mCallback.Method.DeclaringType + "/" + mCallback.Method.Name;
    }

    /// <summary>Runs every delegate of the list in order; a one-shot delegate is taken out after it runs.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; )
        {
            EventDelegate del = list[i];
            if (del != null)
            {
                // A callback that throws ends this loop, and the later callbacks do not run; NGUI,
                // outside the editor, catches and logs each exception and goes on with the list.
                del.Execute();
                if (i >= list.Count) break;
                if (list[i] != del) continue;
                if (del.oneShot) { list.RemoveAt(i); continue; }
            }
            ++i;
        }
    }

    public static bool IsValid(List<EventDelegate> list)
    {
        if (list == null) return false;
        foreach (EventDelegate del in list) if (del != null && del.isValid) return true;
        return false;
    }

    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        EventDelegate del = new EventDelegate(callback);
        list.Clear();
        list.Add(del);
        return del;
    }

    public static void Set(List<EventDelegate> list, EventDelegate del)
    {
        if (list == null) return;
        list.Clear();
        list.Add(del);
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null) return null;
        foreach (EventDelegate existing in list) if (existing != null && existing.Equals(callback)) return existing;
        EventDelegate del = new EventDelegate(callback);
        del.oneShot = oneShot;
        list.Add(del);
        return del;
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev) { Add(list, ev, ev.oneShot); }

    public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
    {
        if (list == null) return;
        foreach (EventDelegate existing in list) if (existing != null && existing.Equals(ev)) return;
        EventDelegate copy = new EventDelegate(ev.mCallback);
        copy.oneShot = oneShot;
        list.Add(copy);
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; ++i)
            if (list[i] != null && list[i].Equals(callback)) { list.RemoveAt(i); return true; }
        return false;
    }

    public static bool Remove(List<EventDelegate> list, EventDelegate ev)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; ++i)
            if (list[i] != null && list[i].Equals(ev)) { list.RemoveAt(i); return true; }
        return false;
    }
}
