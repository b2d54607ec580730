/*
 * Holds the sorted notice list and the current tab for the notice window. When Fire is called, it
 * passes itself to a single registered view function.
 */
using System;
using System.Collections.Generic;

public class NoticeMainViewData
{
    private ViewDataMonitor m_Monitor;

    private NoticeMsg.tagNoticeInfo m_CurTabData;
    private List<NoticeMsg.tagNoticeInfo> m_NoticeList = new List<NoticeMsg.tagNoticeInfo>();

    public NoticeMsg.tagNoticeInfo CurTabData
    {
        get
        {
            return this.m_CurTabData;
        }
    }

    public List<NoticeMsg.tagNoticeInfo> NoticeList
    {
        get
        {
            return this.m_NoticeList;
        }
    }

    public void Register(Action<NoticeMainViewData> updateFunc)
    {
        // A new monitor replaces any earlier one, so only the latest updateFunc is called. Fire
        // needs this to have run first, since m_Monitor is created only here.
        this.m_Monitor = new ViewDataMonitor();
        this.m_Monitor.regAction(delegate
        {
            updateFunc(this);
        });
    }

    public void Fire()
    {
        this.m_Monitor.fireUpdate();
    }

    public void SetCurTabData(NoticeMsg.tagNoticeInfo data)
    {
        this.m_CurTabData = data;
    }

    public void SetNoticeList(List<NoticeMsg.tagNoticeInfo> notices)
    {
        // The items are copied into this object's own list, and the current tab is cleared.
        // Callers must pick a tab afterward, and SetViewData relies on the cleared value to detect
        // an unmatched id.
        this.m_NoticeList.Clear();
        if ((notices != null) && (notices.Count > 0))
        {
            this.m_NoticeList.AddRange(notices);
        }
        this.m_CurTabData = null;
    }
}
