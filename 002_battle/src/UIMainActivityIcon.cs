/*
 * Runs the main screen's row of activity entry buttons. iconValues holds the wanted visibility for
 * each eActivityIcon key and buttons maps the same keys to their UIButton. The constructor fills
 * iconValues with true for all seven keys. It then binds components and click handlers, applies
 * the stored visibility, and registers the red-point callbacks, in that order. SetActiveType lets
 * callers change one icon's visibility later and re-lays out the grid and the outer table. The
 * public Active*Icon methods only compute whether an icon qualifies, from role level through
 * ActivityIconUnlockHelper and, for most icons, an extra activity check. They change nothing on
 * screen themselves.
 */
using System;
using System.Collections.Generic;
using InterLayer;
using MultiTasks;
using NSGameData;
using UnityEngine;
using UnityEngine.UI;

public class UIMainActivityIcon
{
    GameObject iconGo;
    UIButton loginRewardButton;
    UIButton rechargeButton;
    UIButton activityButton;
    UIButton signButton;
    UIButton sevenDaysButton;
    UIButton limitHeroButton;
    UIButton shenGongBaoButton;
    UIGrid GridContent;

    /// <summary>
    /// Filled with Dictionary.Add, which throws on a repeated key, so each key is added exactly
    /// once per instance in the constructor.
    /// </summary>
    Dictionary<eActivityIcon, bool> iconValues = new Dictionary<eActivityIcon, bool>();
    /// <summary>
    /// Uses the same seven keys as iconValues, so InitShow can index iconValues with every key
    /// found here.
    /// </summary>
    Dictionary<eActivityIcon, UIButton> buttons = new Dictionary<eActivityIcon, UIButton>();

    public UIMainActivityIcon(GameObject _iconGo)
    {
        iconGo = _iconGo;
     
        iconValues.Add(eActivityIcon.loginReward, true);
        iconValues.Add(eActivityIcon.recharge, true);
        iconValues.Add(eActivityIcon.activity, true);
        iconValues.Add(eActivityIcon.sign, true);
        iconValues.Add(eActivityIcon.sevenDays, true);
        iconValues.Add(eActivityIcon.limitHero, true);
        iconValues.Add(eActivityIcon.shengongbao, true);

        // BindComps has to run first, because InitShow iterates buttons and SetRedPointState
        // passes the bound buttons to the red-point manager.
        BindComps();
        InitShow();
        SetRedPointState();
    }

    void BindComps()
    {
        loginRewardButton = iconGo.FindThenScript<UIButton>(@"offset/GridContent/LoginRewardButton/Button");
        rechargeButton = iconGo.FindThenScript<UIButton>(@"offset/GridContent/RechargeButton/Button");
        activityButton = iconGo.FindThenScript<UIButton>(@"offset/GridContent/ActivityButton/Button");
        signButton = iconGo.FindThenScript<UIButton>(@"offset/GridContent/SignButton/Button");
        sevenDaysButton = iconGo.FindThenScript<UIButton>(@"offset/GridContent/SevenDaysButton/Button");
        limitHeroButton = iconGo.FindThenScript<UIButton>(@"offset/GridContent/LimitButton/Button");
        shenGongBaoButton = iconGo.FindThenScript<UIButton>(@"offset/GridContent/ShenGongBaoButton/Button");
        GridContent = iconGo.FindThenScript<UIGrid>(@"offset/GridContent");

        // The keys must match iconValues. InitShow reads iconValues[pa.Key], which would throw
        // KeyNotFoundException for a key added only here.
        buttons.Add(eActivityIcon.loginReward, loginRewardButton);
        buttons.Add(eActivityIcon.recharge, rechargeButton);
        buttons.Add(eActivityIcon.activity, activityButton);
        buttons.Add(eActivityIcon.sign, signButton);
        buttons.Add(eActivityIcon.sevenDays, sevenDaysButton);
        buttons.Add(eActivityIcon.limitHero, limitHeroButton);
        buttons.Add(eActivityIcon.shengongbao, shenGongBaoButton);

        UIEventListener.Get(loginRewardButton.gameObject).onClick = OnLoginRewardButtonClick;
        UIEventListener.Get(rechargeButton.gameObject).onClick = OnRechargeButtonClick;
        UIEventListener.Get(activityButton.gameObject).onClick = OnActivityButtonClick;
        UIEventListener.Get(signButton.gameObject).onClick = OnSignButtonClick;
        UIEventListener.Get(sevenDaysButton.gameObject).onClick = OnSevenDaysButtonClick;
        UIEventListener.Get(limitHeroButton.gameObject).onClick = OnLimitHeroButtonClick;
        UIEventListener.Get(shenGongBaoButton.gameObject).onClick = OnShenGongBaoButtonClick;
    }

    void InitShow()
    {
        foreach (var pa in buttons)
        {
            // This toggles the inner Button object. SetActiveType toggles that button's parent
            // instead.
            pa.Value.gameObject.SetActive(iconValues[pa.Key]);
        }
        RepositionNow();
    }

    /// <summary>
    /// The flag is stored even when the key has no button. The grid is repositioned at once, while
    /// the outer offset table is repositioned through AsynUITask.Run rather than in this call.
    /// </summary>
    public void SetActiveType(eActivityIcon activityIcon, bool isActive)
    {
        GameDebug.LogWithFormat(GameDebug.Color.red, "SetActiveType isActive---{0}", isActive);
        // Indexer assignment adds a missing key instead of throwing, unlike the Add calls in the
        // constructor.
        iconValues[activityIcon] = isActive;
        if (buttons.ContainsKey(activityIcon))
        {
            buttons[activityIcon].transform.parent.gameObject.SetActive(isActive);
            GridContent.Reposition();
        }

        AsynUITask.Run(() => { RepositionNow(); });
    }

    /// <summary>
    /// Looks up the table on offset at every call and does nothing if there is no UITable there.
    /// </summary>
    private void RepositionNow()
    {
        var uiTable = iconGo.FindThenScript<UITable>("offset");
        if (uiTable != null)
        {
            uiTable.Reposition();
        }
    }

    void OnLoginRewardButtonClick(GameObject go)
    {
        ActivityMainLogic.Instance.Show(string.Empty);
    }

    void OnRechargeButtonClick(GameObject go)
    {
        FirstChargeLogic.ShowView();
    }

    void OnActivityButtonClick(GameObject go)
    {
        // The entrance event is raised with ViewID.FrshAct before the view is shown.
        UIEventSystem.UIEventMgr.Raise(EntranceEvent.Entrance.ToString(), ViewID.FrshAct);
        FrshActLoigc.Show();
    }

    void OnSignButtonClick(GameObject go)
    {
        UISignLogic.RequestShowSign();
    }

    void OnSevenDaysButtonClick(GameObject go)
    {
        UIDailyGifLogic.Show(false);
    }

    void OnLimitHeroButtonClick(GameObject go)
    {
        ActivityLimitHeroLogic.Instance.ShowView();
    }

    void OnShenGongBaoButtonClick(GameObject go)
    {
        ShenGongBaoLogic.Show();
    }

    /// <summary>
    /// 设置红点信息
    /// </summary>
    void SetRedPointState()
    {
        //活动红点提示
        RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_SIGN_IN,
            signButton,
            RedPointEvent);
        RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_SEVER_GIFT,
            sevenDaysButton,
            RedPointEvent);
        RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_OPEN_GIGT,
            activityButton,
            RedPointEvent);
        // HOME_WINDOW_ACTIVITY goes to RedPointEventForActivity rather than RedPointEvent, so the
        // login-reward dot also depends on the node's id list.
        RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_ACTIVITY,
            loginRewardButton,
            RedPointEventForActivity);

        RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.LIMIT_HERO,
            limitHeroButton,
            RedPointEvent);

        RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.EVIL_BAO_ARRIVE,
            shenGongBaoButton,
            RedPointEvent);
    }

    /// <summary>
    /// Shows the login-reward HotPoint only when IsShow("default") is true and the node has ids
    /// other than just "default".
    /// </summary>
    private void RedPointEventForActivity(RedPointNode node)
    {
        UIButton hotButton = null;
        var type = node.GetNodeType();
        if (type == CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_ACTIVITY)
        {
            hotButton = loginRewardButton;
        }

        if (hotButton == null)
        {
            return;
        }
        var sign = hotButton.transform.parent.Find("HotPoint");
        if (sign == null)
        {
            return;
        }

        bool isShow = node.IsShow("default");
        List<string> idList = node.GetNodeIdList().ToList();
        // && binds tighter than ||. For example, [] gives noData true, ["default"] gives true, and
        // ["default","a"] gives false, so only the last case can show the dot.
        bool noData = idList.Count == 0 || idList.Count == 1 && string.Equals(idList[0], "default");
        sign.gameObject.SetActive(isShow && !noData);
    }

    /// <summary>
    /// Maps each of the six registered types to its button and toggles that button's sibling
    /// HotPoint using IsShow("default"). An unmatched type or a missing HotPoint leaves everything
    /// unchanged.
    /// </summary>
    private void RedPointEvent(RedPointNode node)
    {
        UIButton hotButton = null;
        var type = node.GetNodeType();
        if (type == CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_SIGN_IN)
        {
            hotButton = signButton;
        }
        else if (type == CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_SEVER_GIFT)
        {
            hotButton = sevenDaysButton;
        }
        else if (type == CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_OPEN_GIGT)
        {
            hotButton = activityButton;
        }
        else if (type == CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_ACTIVITY)
        {
            hotButton = loginRewardButton;
        }
        else if (type == CONFIG_RedPoint.RedPointMap.RedPointType.LIMIT_HERO)
        {
            hotButton = limitHeroButton;
        }
        else if (type == CONFIG_RedPoint.RedPointMap.RedPointType.EVIL_BAO_ARRIVE)
        {
            hotButton = shenGongBaoButton;
        }
        if (hotButton == null)
        {
            return;
        }
        var sign = hotButton.transform.parent.Find("HotPoint");
        if (sign == null)
        {
            return;
        }

        sign.gameObject.SetActive(node.IsShow("default"));
    }

    /// <summary>
    /// 限时武将
    /// </summary>
    public bool ActiveLimitHeroIcon()
    {
        // userData and rData are dereferenced without checks, so user and role data must already
        // be loaded. This is true of every Active*Icon method below.
        var userData = GameData.GetUserDataByDataHolder();
        var rData = GameData.GetRoleBaseInfobyDataHolder(userData.UserId);

        // The level gate is looked up with the loginReward key. If it fails, the method returns
        // false; otherwise the result comes from whether the limited-hero activity is open.
        bool roleLvUnlock = ActivityIconUnlockHelper.CheckActivityIconActive(eActivityIcon.loginReward, rData.Level);
        if (roleLvUnlock)
        {
            return ActivityLimitHeroLogic.Instance.IsOpen();
        }
        return roleLvUnlock;
    }

    /// <summary>
    /// 七日嘉奖
    /// </summary>
    public bool ActiveSevenDayIcon()
    {
        var userData = GameData.GetUserDataByDataHolder();
        var rData = GameData.GetRoleBaseInfobyDataHolder(userData.UserId);

        // Level gate first. Once it passes, the result is whatever CheckDailyGiftOpen reports.
        bool roleLvUnlock = ActivityIconUnlockHelper.CheckActivityIconActive(eActivityIcon.sevenDays, rData.Level);
        if (roleLvUnlock)
        {
            return UIDailyGifLogic.CheckDailyGiftOpen();
        }

        return roleLvUnlock;
    }

    /// <summary>
    /// 充值
    /// </summary>
    public bool ActiveRechargeIcon()
    {
        UserData userData = GameData.GetUserDataByDataHolder();
        RoleBaseInfo rData = GameData.GetRoleBaseInfobyDataHolder(userData.UserId);

        // The level gate uses the sevenDays key. Past it, the icon qualifies only while the first
        // charge is not finished.
        bool roleLvUnlock = ActivityIconUnlockHelper.CheckActivityIconActive(eActivityIcon.sevenDays, rData.Level);
        if (roleLvUnlock)
        {
            return !FirstChargeLogic.HasFirstChargeFinish(); ;
        }

        return roleLvUnlock;
    }

    /// <summary>
    /// 整个活动的icon
    /// </summary>
    public bool ActiveActivityIcon()
    {
        var userData = GameData.GetUserDataByDataHolder();
        var rData = GameData.GetRoleBaseInfobyDataHolder(userData.UserId);


        // Past the level gate, the result is FrshActOpen.
        bool roleLvUnlock = ActivityIconUnlockHelper.CheckActivityIconActive(eActivityIcon.activity, rData.Level);

        if (roleLvUnlock)
        {
            return FrshActDataMgr.FrshActOpen();
        }

        return roleLvUnlock;
    }

    /// <summary>
    /// 活动
    /// </summary>
    public bool ActiveLoginRewardIcon()
    {
        UserData userData = GameData.GetUserDataByDataHolder();
        RoleBaseInfo rData = GameData.GetRoleBaseInfobyDataHolder(userData.UserId);

        // Past the level gate, the result is whether ActivityMainLogic reports any open activity.
        bool roleLvUnlock = ActivityIconUnlockHelper.CheckActivityIconActive(eActivityIcon.loginReward, rData.Level);
        if (roleLvUnlock)
        {
            return ActivityMainLogic.Instance.CheckHasActivityOpen();
        }

        return roleLvUnlock;
    }

    /// <summary>
    /// 是否满足签到的活动
    /// </summary>
    public bool ActiveSignIcon()
    {
        UserData userData = GameData.GetUserDataByDataHolder();
        RoleBaseInfo rData = GameData.GetRoleBaseInfobyDataHolder(userData.UserId);

        // Only the level gate, read with the sevenDays key, decides this icon.
        bool roleLvUnlock = ActivityIconUnlockHelper.CheckActivityIconActive(eActivityIcon.sevenDays, rData.Level);
        return roleLvUnlock;
    }

    /// <summary>
    /// 神公报
    /// </summary>
    public bool ActivShenGongBaoIcon()
    {
        UserData userData = GameData.GetUserDataByDataHolder();
        RoleBaseInfo rData = GameData.GetRoleBaseInfobyDataHolder(userData.UserId);

        // Only the level gate decides this icon, with no further activity check.
        bool roleLvUnlock = ActivityIconUnlockHelper.CheckActivityIconActive(eActivityIcon.shengongbao, rData.Level);
        return roleLvUnlock;
    }
}
