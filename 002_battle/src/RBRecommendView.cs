/*
 * Popup panel for inviting friends or group members to a random boss fight. RBRecommendLogic
 * passes its handlers in through the Set*Event methods and registers UpdateView. UpdateView
 * redraws the chosen tab from RBRecommendViewData: the row list, the tab toggles, the invite-all
 * tick and the countdown. Rows are pooled children of the grid, named by index and reused across
 * both tabs. A repeating one-second timer counts the cooldown down, greys the send button while it
 * runs and calls RBRecommendLogic.CountDownEnd when it reaches zero.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using GameFramework;

public class RBRecommendView : UIBaseView
{
    private Action<RBRecommendView> onShowViewEvent = null;
    private GameObject hideViewBtn = null;
    private GameObject friendBtn = null;
    private GameObject groupBtn = null;
    private GameObject inviteAllMemberBtn = null;
    private GameObject inviteAllTick = null;
    private GameObject inviteBtn = null;
    private UILabel inviteLabel = null;
    private UIToggle friendBtnToggle = null;
    private UIToggle groupMemberBtnToggle = null;
    private GameObject scrollViewObject = null;
    private UIGrid gridComponent = null;
    private GameObject gridObject = null;
    private UILabel countDownLabel = null;
    private int m_RemainTime;

    /// <summary>
    /// Prefab loaded for each list row; the row's root gets an RBPartRecommendItem.
    /// </summary>
    private string Path = "Assets/UIPrefab/MainCity/RandomBoss/Part_YaoQingZhuZhan.prefab";
    
    /// <summary>
    /// Rows are named with this prefix plus their index, which is how the list updates find
    /// existing rows to reuse.
    /// </summary>
    private string partItemName = "Part_YaoQingZhuZhan_";

    public static void show(Action<RBRecommendView> viewEvent)
    {
        // viewEvent is both passed as the ShowView callback and called directly with the returned
        // view, so it can run more than once; the handler in RBRecommendLogic checks the view
        // before using it.
        RBRecommendView view = UIManager.Instance.ShowView<RBRecommendView>(ViewID.RBRecommendView, ((baseView) =>
        {
            viewEvent(baseView as RBRecommendView);
        }));

        viewEvent(view);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
        ColliderMode = UIViewColliderMode.WithBg;
        // Tapping the background collider closes the popup.
        ColliderEvent = () =>
        {
            uiManager.CloseView(ID, null);
        };
    }

    public void SetShowViewEvent(Action<RBRecommendView> action)
    {
        onShowViewEvent = action;
    }

    public void SetViewHideEvent(Action<RBRecommendView> action)
    {
        UIEventListener.Get(hideViewBtn).onClick = a =>
        {
            action(this);
        };
    }

    public void SetFriendBtnEvent(Action<RBRecommendView> action)
    {
        UIEventListener.Get(friendBtn).onClick = a =>
        {
            action(this);
        };
    }

    public void SetGroupBtnEvent(Action<RBRecommendView> action)
    {
        UIEventListener.Get(groupBtn).onClick = a =>
        {
            action(this);
        };
    }

    public void SetInviteAllMemberEvent(Action<RBRecommendView> action)
    {
        UIEventListener.Get(inviteAllMemberBtn).onClick = a =>
        {
            action(this);
        };
    }

    /// <summary>
    /// Unlike the other setters, this one takes an Action without a view argument, matching
    /// OnClickInviteBtnEvent.
    /// </summary>
    public void SetInviteBtnEvent(Action action)
    {
        UIEventListener.Get(inviteBtn).onClick = a =>
        {
            action();
        };
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        GameObject go = gameObject.FindCom("offset");
        hideViewBtn = go.FindCom("close");
        friendBtn = go.FindCom("AnNiu/Liebiao");
        groupBtn = go.FindCom("AnNiu/Suipian");
        inviteAllMemberBtn = go.FindCom("Right");
        inviteAllTick = go.FindCom("Right/Sprite");
        inviteBtn = go.FindCom("Sent");
        inviteLabel = go.FindThenScript<UILabel>("Right/Frends");
        friendBtnToggle = friendBtn.GetComponent<UIToggle>();
        groupMemberBtnToggle = groupBtn.GetComponent<UIToggle>();
        scrollViewObject = go.FindCom("Scroll View");
        gridObject = scrollViewObject.FindCom("Grid");
        gridComponent = gridObject.GetComponent<UIGrid>();
        countDownLabel = go.FindThenScript<UILabel>("countdown");
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        // The handler runs only if SetShowViewEvent was called before the view is shown.
        if (onShowViewEvent != null)
        {
            onShowViewEvent(this);
        }
    }

    public void UpdateView(RBRecommendViewData data)
    {
        // Only the active tab's list and countdown are redrawn; rows left over from the other tab
        // are overwritten or hidden by index.
        if (data.IsFriendInvite)
        {
            ShowCountDown(data.FriendNextInvitRemain);
            UpdateFriendList(data.FriendsInfo);
        }
        else
        {
            ShowCountDown(data.GroupNextInvitRemain);
            UpdateGroupList(data.GroupMembers);
        }
        UpdateOtherShow(data);
    }

    //update view show
    private void UpdateFriendList(List<RBInviteFriendDetatilInfo> data)
    {
        if (data == null)
        {
            data = new List<RBInviteFriendDetatilInfo>();
        }
        for (var i = 0; i < data.Count; i++)
        {
            // Rows are looked up by name. A missing row is taken from the UI pool and attached to
            // the grid under that name, so rows built for one tab are reused on the other.
            var tempName = partItemName + i;
            var partObj = gridObject.FindCom(tempName);
            if (null == partObj)
            {
                partObj = UIPoolManager.Instance.GetUIPrefab(Path, ViewID.RBRecommendView);
                UIUtility.AddChildToTarget(gridObject, partObj, false, ViewID.Invaild);
                partObj.name = tempName;
            }
            partObj.SetActive(true);

            var visualComponent = partObj.GetComponent<RBPartRecommendItem>();
            if (null == visualComponent)
            {
                visualComponent = partObj.AddComponent<RBPartRecommendItem>();
            }
            // BindElement runs on every refresh, so a freshly pooled row is bound before ShowItem
            // uses its fields.
            visualComponent.BindElement();
            visualComponent.ShowItem(data[i]);
        }
        // Hides leftover rows from index data.Count up to the child count. Example: with 3 entries
        // and 5 children, rows 3 and 4 are hidden, and the name with index 5 is not found and
        // skipped.
        for (int i = gridObject.transform.childCount, j = data.Count; j <= i; j++)
        {
            var partName = partItemName + j;
            var partObj = gridObject.FindCom(partName);
            if (null != partObj)
            {
                partObj.SetActive(false);
            }
        }
        // Asks UIGrid to lay out the active rows again.
        gridComponent.repositionNow = true;
    }

    private void UpdateGroupList(List<RBInviteGroupMemberDetatilInfo> data)
    {
        if (data == null)
        {
            data = new List<RBInviteGroupMemberDetatilInfo>();
        }
        for (var i = 0; i < data.Count; i++)
        {
            var tempName = partItemName + i;
            var partObj = gridObject.FindCom(tempName);
            if (null == partObj)
            {
                partObj = UIPoolManager.Instance.GetUIPrefab(Path, ViewID.RBRecommendView);
                UIUtility.AddChildToTarget(gridObject, partObj, false, ViewID.Invaild);
                partObj.name = tempName;
            }
            partObj.SetActive(true);

            var visualComponent = partObj.GetComponent<RBPartRecommendItem>();
            if (null == visualComponent)
            {
                visualComponent = partObj.AddComponent<RBPartRecommendItem>();
            }
            visualComponent.BindElement();
            visualComponent.ShowItem(data[i]);
        }
        for (int i = gridObject.transform.childCount, j = data.Count; j <= i; j++)
        {
            var partName = partItemName + j;
            var partObj = gridObject.FindCom(partName);
            if (null != partObj)
            {
                partObj.SetActive(false);
            }
        }
        gridComponent.repositionNow = true;
    }

    private void UpdateOtherShow(RBRecommendViewData data)
    {
        friendBtnToggle.value = data.IsFriendInvite;
        groupMemberBtnToggle.value = !data.IsFriendInvite;
        if (data.IsFriendInvite)
        {
            inviteLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("740").Text;
            inviteAllTick.SetActive(data.InviteAllFirend);
        }
        else
        {
            inviteLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("740").Text;
            inviteAllTick.SetActive(data.InviteAllGroup);
        }
    }

    private void ShowCountDown(int countTime)
    {
        m_RemainTime = countTime;
        // Any running timer is stopped first, so a redraw never leaves two timers counting down
        // the same label.
        CancelInvoke("UpdateTime");
        countDownLabel.text = string.Empty;
        if (m_RemainTime > 0)
        {
            // With zero delay the first tick draws the label at once; the send button stays grey
            // until the time runs out.
            InvokeRepeating("UpdateTime", 0, 1f);
            GameUtil.GrayTexOrSprite(inviteBtn, true);
        }
        else
        {
            GameUtil.GrayTexOrSprite(inviteBtn, false);
        }
    }

    /// <summary>
    /// Renders m_RemainTime as mm:ss and then decrements it. Example: 75 seconds gives a TimeSpan
    /// of 1 minute 15 seconds and shows 01:15. It is invoked by name through InvokeRepeating, so
    /// renaming it breaks the timer.
    /// </summary>
    private void UpdateTime()
    {
        string timestr = string.Empty;
        TimeSpan ts = new TimeSpan(0, 0, m_RemainTime);
        var minuteStr = ts.Minutes >= 10 ? ts.Minutes + "" : "0" + ts.Minutes;
        var secondStr = ts.Seconds >= 10 ? ts.Seconds + "" : "0" + ts.Seconds;
        timestr = minuteStr + ":" + secondStr;
        countDownLabel.text = timestr;
        m_RemainTime--;
        // At zero the label is cleared and RBRecommendLogic recomputes the remaining time, which
        // refires the view and can start a new countdown from the per-boss send time.
        if (m_RemainTime <= 0)
        {
            CancelInvoke("UpdateTime");
            countDownLabel.text = string.Empty;
            RBRecommendLogic.Instance().CountDownEnd();
        }
    }
}
