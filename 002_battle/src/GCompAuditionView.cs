/*
 * Displays the audition ranking: a scrolling table of group rows, the player's own group summary,
 * the audition end date and a countdown that ticks once a second. Its controller supplies a data
 * getter through SetViewData and button callbacks through the Btn*Click methods. UpdateView pulls
 * the shared data and redraws every part. It also restarts the StartTimeCD timer, which counts
 * down AuditionEndCd in that shared data until the timer reaches zero or the view hides. Row
 * objects are created on demand and kept in auditionItemList so they are reused on later redraws.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;
using UnityEngine.UI;

//小组所有人排行榜界面
public class GCompAuditionView : UIBaseView
{
    private UITable table;

    private UIButton btnClose;
    private UIButton btnRule;
    private UIButton btnPreChampion;
    private UIButton btnLastSession;

    private UILabel labelGroupName;
    private UILabel labelGroupPower;
    private UILabel labelPersonalPower;
    private UILabel labelGroupRank;
    private UILabel labelAuditonEnd;
    private UILabel labelAuditionCD;
    private GameObject notOnRankGO;
    private UITexture texGroupIcon;

    private UILabel labelFrequency;
    // 刷新频率

    TimeSpan timeSpan;

    /// <summary>
    /// Method name passed to Unity's InvokeRepeating and CancelInvoke; it must match StartTimeCD
    /// exactly or the timer silently does nothing.
    /// </summary>
    string cdFuncName = "StartTimeCD";

    /// <summary>
    /// Row objects in creation order; index i in this list is the row showing RankGroupList[i].
    /// </summary>
    List<GameObject> auditionItemList = new List<GameObject>();

    /// <summary>
    /// Opens the view through the UI manager, then looks it up by ID and, if it exists, runs
    /// activeEvent on it so the caller can bind data and buttons.
    /// </summary>
    public static void ShowView(UIActiveEvent activeEvent)
    {
        uiManager.ShowView<GCompAuditionView>(ViewID.GCompAudition, activeEvent);

        GCompAuditionView auditionView = uiManager.GetView(ViewID.GCompAudition) as GCompAuditionView;
        if (auditionView)
        {
            activeEvent(auditionView);
        }
    }

    public void UpdateView()
    {
        // Returns before anything is drawn if the controller has not called SetViewData yet, such
        // as when OnShowView fires before InitView.
        if (GetViewData == null)
        {
            return;
        }

        GCompAuditionViewData viewData = GetViewData();

        UpdateRankList(viewData);
        UpdateMyRankInfo(viewData);

        SetAuditionEnd(viewData);

        SetBtnStatus(viewData);

        // Cancelling first keeps repeated updates from stacking several one-second timers, each of
        // which would decrement the countdown.
        CancelInvoke(cdFuncName);
        // A zero delay draws the countdown text at once instead of one second later.
        InvokeRepeating(cdFuncName, 0, 1.0f);
    }

    private void SetBtnStatus(GCompAuditionViewData viewData)
    {
        // Both history buttons are hidden in the first session, which IsFirstSession defines as
        // session number 1 or lower.
        btnPreChampion.gameObject.SetActive(!viewData.IsFirstSession());
        btnLastSession.gameObject.SetActive(!viewData.IsFirstSession());
    }

    private void SetAuditionEnd(GCompAuditionViewData viewData)
    {
        // The config text is filled with year, month, day, hour and minute in that order, as its
        // placeholders 0 to 4.
        labelAuditonEnd.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("510").Text,
            viewData.AuditionEndDate.Year,
            viewData.AuditionEndDate.Month,
            viewData.AuditionEndDate.Day,
            viewData.AuditionEndDate.Hour,
            viewData.AuditionEndDate.Minute);
    }

    /// <summary>
    /// Called once a second; it writes the remaining time and then decrements the shared
    /// AuditionEndCd. The countdown therefore lives in the view data, not in this view.
    /// </summary>
    private void StartTimeCD()
    {
        GCompAuditionViewData viewData = GetViewData();
        if (viewData.AuditionEndCd <= 0)
        {
            // At zero the finished text replaces the countdown and the timer stops itself.
            labelAuditionCD.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("511").Text;
            CancelInvoke(cdFuncName);
            return;
        }
        // Example: 3725 seconds gives 0 days, 1 hour, 2 minutes and 5 seconds, filling
        // placeholders 0 to 3. TotalDays is cast to int so that a partial day is dropped.
        timeSpan = new TimeSpan(0, 0, viewData.AuditionEndCd);
        labelAuditionCD.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("512").Text,
            (int)timeSpan.TotalDays, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);

        viewData.AuditionEndCd--;
    }

    private void UpdateMyRankInfo(GCompAuditionViewData viewData)
    {
        labelGroupName.text = UserGroupDataHolder.Instance.GetGroupName();
        labelGroupPower.text = viewData.MyGroupInfo.Power.ToString();
        labelPersonalPower.text = FightPowerHelper.GetNormalCopyFiveRoleFightPower().ToString();
        labelGroupRank.text = viewData.MyGroupInfo.Rank.ToString();
        // A rank of -1 means the group is not on the board: the number label is hidden and the
        // not-ranked marker is shown instead.
        labelGroupRank.gameObject.SetActive(viewData.MyGroupInfo.Rank != -1);
        notOnRankGO.SetActive(viewData.MyGroupInfo.Rank == -1);
        
        // The group name and icon come from local group holders, not from the ranking reply; the
        // icon is left unchanged when no group data exists.
        var group = GroupBaseDataHolder.Instance.get();
        if (group != null)
        {
            texGroupIcon.mainTexture = GroupUtil.LoadGroupIcon(group.IconId);
        }

        this.labelFrequency.text = ChineseCfgHelper.instance.GetString("GCompFlush");
    }

    private void UpdateRankList(GCompAuditionViewData viewData)
    {
        // Rows are fetched with indices in order from 0, which GetItemFromCache relies on to
        // append each new row at the right index.
        for (int i = 0; i < viewData.RankGroupList.Count; i++)
        {
            GCompAudutionItem componentItem = GetItemFromCache(i).GetComponent<GCompAudutionItem>();
            componentItem.UpdateView(viewData.RankGroupList[i]);
        }
        // Repositions the table after the rows are filled so its layout matches the current rows.
        table.Reposition();
    }

    public GameObject GetItemFromCache(int index)
    {
        GameObject obj = null;
        // Creates at most one new row per call and appends it. This lines up with index only when
        // index equals the list count, as it does in UpdateRankList.
        if (index >= auditionItemList.Count)
        {
            obj = UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/GroupCompetition/Part_AuditionItem.prefab", ViewID.GCompAudition);
            UIUtility.AddChildToTarget(table.gameObject, obj);
            // GCompAudutionItem is added and initialised once, at creation; reused rows keep their
            // bound labels.
            GCompAudutionItem item = obj.AddComponent<GCompAudutionItem>();
            item.Init();
            auditionItemList.Add(obj);
        }

        obj = auditionItemList[index];
        return obj;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetNormalViewProperty();
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        UpdateView();
    }

    protected override void OnHideView(System.Action callbackAction)
    {
        base.OnHideView(callbackAction);
        // Stops the countdown timer while hidden; UpdateView starts it again when the view is next
        // shown.
        CancelInvoke(cdFuncName);
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        table = gameObject.FindCom("offset/LeftPanel/Scroll View/Table").GetComponent<UITable>();
        btnClose = gameObject.FindCom("offset/BtnClose").GetComponent<UIButton>();
        btnRule = gameObject.FindCom("offset/RightPanel/BtnRule").GetComponent<UIButton>();
        btnPreChampion = gameObject.FindCom("offset/LeftPanel/BtnChampion").GetComponent<UIButton>();
        labelGroupName = gameObject.FindCom("offset/RightPanel/GroupName/Name").GetComponent<UILabel>();
        labelGroupPower = gameObject.FindCom("offset/RightPanel/GroupFight/Fighting").GetComponent<UILabel>();
        labelPersonalPower = gameObject.FindCom("offset/RightPanel/PersonalFight/Fighting").GetComponent<UILabel>();
        labelGroupRank = gameObject.FindCom("offset/RightPanel/GroupRank/Num").GetComponent<UILabel>();
        labelAuditonEnd = gameObject.FindCom("offset/LeftPanel/TimeDesc/Time1").GetComponent<UILabel>();
        labelAuditionCD = gameObject.FindCom("offset/LeftPanel/TimeDesc/Time2").GetComponent<UILabel>();
        notOnRankGO = gameObject.FindCom("offset/RightPanel/GroupRank/Rank");
        texGroupIcon = gameObject.FindCom("offset/RightPanel/GroupHead/icon").GetComponent<UITexture>();
        btnLastSession = gameObject.FindCom("offset/LeftPanel/BtnEventReview").GetComponent<UIButton>();

        labelFrequency = gameObject.FindCom("offset/RightPanel/UpdateTime/Tips").GetComponent<UILabel>();

    }

    public void BtnCloseClick(System.Action anAction)
    {
        UIUtility.SetButtonEventDelegate(btnClose, delegate()
        {
            // Closes first, then runs the optional callback.
            uiManager.CloseView(ID);
            if (anAction != null)
            {
                anAction();
            }
        });
    }

    public void BtnLastSessionClick(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(btnLastSession, callback);
    }

	public void BtnRuleClick(EventDelegate.Callback callback)
	{
		UIUtility.SetButtonEventDelegate(btnRule, callback);
	}

	public void BtnPreChampionClick(EventDelegate.Callback callback)
	{
        UIUtility.SetButtonEventDelegate(btnPreChampion, callback);
	}

    private Func<GCompAuditionViewData> GetViewData;
    public void SetViewData(Func<GCompAuditionViewData> aFunc)
    {
        GetViewData = aFunc;
    }
}
