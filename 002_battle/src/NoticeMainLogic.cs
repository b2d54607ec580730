/*
 * Fetches the notice list from the server, picks the tab to open and wires the notice window to
 * shared view data. Each public entry first asks CSharpFunctionToLua whether a Lua function exists
 * for this class and method name. If one does, the call goes to Lua and the C# body is skipped.
 * Otherwise a request is sent, and its success callback hands the list to ShowNotice. SetViewData
 * then sorts the list and stores the current tab in m_ViewData, and NoticeMainView.Show calls
 * InitViewEvent, which hooks the view and fires the first redraw.
 */
using System;
using System.Collections.Generic;
using UIEventSystem;
using UnityEngine;

public class NoticeMainLogic
{
    private static Action cancel;

    /// <summary>
    /// Guards ShowNoticeInGame so it fetches at most once between events; the handlers registered
    /// in Init set it back to false on both OnLogin and OnLogout.
    /// </summary>
    private static bool isFirstShow;
    /// <summary>
    /// Shared by every path that reaches this object: SetViewData fills it, the view redraws from
    /// it, and tab clicks change its current tab.
    /// </summary>
    private NoticeMainViewData m_ViewData = new NoticeMainViewData();

    public NoticeMainLogic()
    {
    }

    public static NoticeMainLogic Instance()
    {
        // ShowNotice, the view callbacks and each NoticeViewTab all go through this call, so they
        // act on one m_ViewData only as long as SingletonPool hands back the same object each
        // time.
        return SingletonPool.Get<NoticeMainLogic>();
    }

    public static void Init()
    {
        if (CSharpFunctionToLua.Check("NoticeMainLogic", "Init"))
        {
            CSharpFunctionToLua.CallLuaFunction("NoticeMainLogic", "Init");
            return;
        }

        // Both handlers re-check the event name before clearing isFirstShow, so ShowNoticeInGame
        // can fetch again after the next login or logout.
        string logoutEvent = Main.GameMainEvent.OnLogout.ToString();
        UIEventMgr.Register(logoutEvent, delegate(string eventName, object arg2)
        {
            if (eventName.Equals(Main.GameMainEvent.OnLogout.ToString()))
            {
                NoticeMainLogic.isFirstShow = false;
            }
        });
        string loginEvent = Main.GameMainEvent.OnLogin.ToString();
        UIEventMgr.Register(loginEvent, delegate(string typ, object arg)
        {
            if (typ.Equals(Main.GameMainEvent.OnLogin.ToString()))
            {
                NoticeMainLogic.isFirstShow = false;
            }
        });
    }

    private static void ShowNotice(List<NoticeMsg.tagNoticeInfo> noticeList, int noticeID)
    {
        // A null or empty list opens nothing: no view data is set and no window is shown.
        if (noticeList != null && noticeList.Count > 0)
        {
            Instance().SetViewData(noticeList, noticeID);
            // InitViewEvent is bound to the same instance whose data was just set, so the view
            // draws from that m_ViewData.
            NoticeMainView.Show(Instance().InitViewEvent);
        }
    }

    public static void ShowNoticeInLogin()
    {
        if (CSharpFunctionToLua.Check("NoticeMainLogic", "ShowNoticeInLogin"))
        {
            CSharpFunctionToLua.CallLuaFunction("NoticeMainLogic", "ShowNoticeInLogin");
            return;
        }

        // The response's list may be null or empty; ShowNotice then opens nothing, and a null
        // response skips it entirely.
        NoticeMsg.NoticeRequest request = new NoticeMsg.NoticeRequest();
        // filteredNotices collects types 0 and 1, and only that list goes to ShowNotice, so other types
        // do not reach the view.
        Action<int, int, NoticeMsg.NoticeResponse> successCB = delegate(int cmd, int sseqID, NoticeMsg.NoticeResponse arg)
        {
            if (arg != null)
            {
                List<NoticeMsg.tagNoticeInfo> notice = arg.notice;
                List<NoticeMsg.tagNoticeInfo> filteredNotices = new List<NoticeMsg.tagNoticeInfo>();
                if (notice != null && notice.Count > 0)
                {
                    for (int i = 0; i < notice.Count; i++)
                    {
                        if ((notice[i].annonceType == 0) || (notice[i].annonceType == 1))
                        {
                            filteredNotices.Add(notice[i]);
                        }
                    }
                }
                ShowNotice(filteredNotices, -1);
            }
        };

        // No failure callback is passed, so no code in this file runs when the request fails.
        Action<int, string> failedCB = null;

        RequestSender.SendMessage<NoticeMsg.NoticeRequest, NoticeMsg.NoticeResponse>(MsgDef.Command.fuggir, request, successCB, failedCB, true);
    }

    public static void ShowNoticeInGame(int noticeID = -1)
    {
        if (CSharpFunctionToLua.Check("NoticeMainLogic", "ShowNoticeInGame"))
        {
            CSharpFunctionToLua.CallLuaFunction("NoticeMainLogic", "ShowNoticeInGame", noticeID);
            return;
        }

        // Only the first call after a login or logout fetches. The flag is set before the request
        // goes out, so later calls return here whatever the response turns out to be.
        if (isFirstShow)
        {
            return;
        }
        isFirstShow = true;
        NoticeMsg.NoticeRequest request = new NoticeMsg.NoticeRequest();

        Action<int, int, NoticeMsg.NoticeResponse> successCB = delegate(int cmd, int sseqID, NoticeMsg.NoticeResponse arg)
        {
            if (arg != null)
            {
                List<NoticeMsg.tagNoticeInfo> notice = arg.notice;
                List<NoticeMsg.tagNoticeInfo> filteredNotices = new List<NoticeMsg.tagNoticeInfo>();
                if (notice != null && notice.Count > 0)
                {
                    for (int i = 0; i < notice.Count; i++)
                    {
                        if ((notice[i].annonceType == 0) || (notice[i].annonceType == 2))
                        {
                            filteredNotices.Add(notice[i]);
                        }
                    }
                }

                // A positive noticeID opens that notice's tab; if no notice has that id, the
                // first tab opens instead.
                ShowNotice(notice, noticeID);
            }
        };
        Action<int, string> failedCB = null;
        RequestSender.SendMessage<NoticeMsg.NoticeRequest, NoticeMsg.NoticeResponse>(MsgDef.Command.fuggir, request, successCB, failedCB, true);
    }

    public static void ShowNoticeFromClickEvent()
    {
        if (CSharpFunctionToLua.Check("NoticeMainLogic", "ShowNoticeFromClickEvent"))
        {
            CSharpFunctionToLua.CallLuaFunction("NoticeMainLogic", "ShowNoticeFromClickEvent");
            return;
        }

        NoticeMsg.NoticeRequest request = new NoticeMsg.NoticeRequest();
        Action<int, int, NoticeMsg.NoticeResponse> successCB = delegate(int cmd, int sseqID, NoticeMsg.NoticeResponse arg)
        {
            if (arg != null)
            {
                List<NoticeMsg.tagNoticeInfo> notice = arg.notice;
                List<NoticeMsg.tagNoticeInfo> filteredNotices = new List<NoticeMsg.tagNoticeInfo>();
                if (notice != null && notice.Count > 0)
                {
                    for (int i = 0; i < notice.Count; i++)
                    {
                        if ((notice[i].annonceType == 0) || (notice[i].annonceType == 2))
                        {
                            filteredNotices.Add(notice[i]);
                        }
                    }
                }

                // -1 is not positive, so SetViewData opens the first tab after sorting.
                ShowNotice(notice, -1);
            }
        };

        Action<int, string> failedCB = null;

        RequestSender.SendMessage<NoticeMsg.NoticeRequest, NoticeMsg.NoticeResponse>(MsgDef.Command.fuggir, request, successCB, failedCB, true);
    }

    /// <summary>
    /// Show can call this twice, once directly and once on activation. Each call reassigns the show
    /// action and the OK-button handler and replaces the data monitor, so callbacks do not pile up.
    /// </summary>
    private void InitViewEvent(NoticeMainView view)
    {
        if (!view) return;
        view.SetOnShowViewEvent(this.OnShowViewEvent);
        view.SetNoticeOKBtnEvent(this.ClickSureBtnEvent);
        m_ViewData.Register(view.UpdateView);
        // Fire runs view.UpdateView with the data SetViewData already stored, drawing the tab list
        // and the current notice.
        m_ViewData.Fire();
    }

    private void OnShowViewEvent()
    {
        // The view calls this from OnShowView, so the window redraws from the stored data each
        // time it is shown again.
        m_ViewData.Fire();
    }

    public void UpdateView()
    {
        if (CSharpFunctionToLua.Check("NoticeMainLogic", "UpdateView"))
        {
            CSharpFunctionToLua.CallLuaFunction("NoticeMainLogic", "UpdateView");
            return;
        }

        // Used after a tab change, so both the tab highlights and the content are redrawn.
        m_ViewData.Fire();
    }

    /// <summary>
    /// The sort is done in place on the list passed in, so the caller's list is reordered too.
    /// SetNoticeList clears CurTabData, which lets the null check below detect a noticeID that
    /// matched nothing.
    /// </summary>
    private void SetViewData(List<NoticeMsg.tagNoticeInfo> noticeList, int noticeID)
    {
        if (noticeList != null && noticeList.Count > 0)
        {
            List<NoticeMsg.tagNoticeInfo> list = noticeList;
            list.Sort(delegate(NoticeMsg.tagNoticeInfo t1, NoticeMsg.tagNoticeInfo t2) {
                // A negative result puts t1 first, so lower sort values come first; entries with
                // equal sort may end up in any order, since List.Sort is not stable.
                return t1.sort - t2.sort;
            });
            m_ViewData.SetNoticeList(noticeList);
            // Example: sorted ids [3, 5, 7] with noticeID 5 select the notice with id 5, while
            // noticeID 0 or -1 selects the one with id 3.
            if (noticeID > 0)
            {
                // The loop does not stop at a match, so if ids repeat, the last matching entry
                // becomes the current tab.
                for (int i = 0; i < noticeList.Count; i++)
                {
                    if (noticeList[i].noticeId == noticeID)
                    {
                        m_ViewData.SetCurTabData(noticeList[i]);
                    }
                }
                if (m_ViewData.CurTabData == null)
                {
                    GameDebug.LogError(new object[] { "打开固定公告失败：" + noticeID });
                    m_ViewData.SetCurTabData(noticeList[0]);
                }
            }
            else
            {
                m_ViewData.SetCurTabData(noticeList[0]);
            }
        }
        else
        {
            // Nothing is set on this path, so CurTabData keeps its previous value.
            GameDebug.LogError(new object[] { "获取公告列表失败。。。。" });
        }
    }

    public void ClickTabBtn(NoticeMsg.tagNoticeInfo data)
    {
        if (CSharpFunctionToLua.Check("NoticeMainLogic", "ClickTabBtn"))
        {
            CSharpFunctionToLua.CallLuaFunction("NoticeMainLogic", "ClickTabBtn", data);
            return;
        }
        // Clicking the tab that is already current does nothing. Otherwise the new tab is stored
        // and the whole view is redrawn, which also moves the highlight.
        if (m_ViewData.CurTabData.noticeId == data.noticeId)
        {
            return;
        }

        m_ViewData.SetCurTabData(data);
        UpdateView();
    }

    public void ClickSureBtnEvent()
    {
        if(CSharpFunctionToLua.Check("NoticeMainLogic", "ClickSureBtnEvent"))
        {
            CSharpFunctionToLua.CallLuaFunction("NoticeMainLogic", "ClickSureBtnEvent");
            return;
        }
        NoticeMsg.tagNoticeInfo curTabData = this.m_ViewData.CurTabData;
        // gotoTypeId means a different target depending on gotoType. For 0 it is cast to a
        // GoToType view, and for 1 it is passed as text to ActivityMainLogic. Type 2 only shows a
        // fixed tip, and any other value is logged as an error.
        int guide = curTabData.gotoTypeId;
        switch (curTabData.gotoType)
        {
            case 0:
                GotoUtil.GoToView((GoToType)guide);
                break;

            case 1:
                ActivityMainLogic.Instance.Show(guide.ToString());
                break;

            case 2:
                UIMsgTips.Show("跳转网页暂时没做");
                break;

            default:
                GameDebug.LogError(new object[] { "跳转类型错误。。。：" + curTabData.gotoType });
                break;
        }
    }
}
