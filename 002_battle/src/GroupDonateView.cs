/*
 * Shows the guild donation panel in two layouts, resource (money) donation and token donation,
 * picked by the DonateType of the GroupDonateViewData it receives. BindElements finds the labels,
 * the two toggles and the item grid by fixed child paths. InitReactiveEvents then wires the close
 * button and the toggles, and LateInitReactiveEvents derives the close stream from the
 * close-button stream. Each UpdateDataAndUI call reads the guild's shared base data, fills the
 * common labels and hands off to the money or token branch. That branch sets its own labels and
 * rebuilds the grid from the donate entries whose config type matches, and item clicks come back
 * as donate ids on the OnDonateClick stream.
 */
using System.Collections.Generic;
using FRP;
using GameFramework;
using UnityEngine;
using System;

/// <summary>
/// 2015年11月27日 11:35:30
/// UI 所使用的view
/// </summary>
public sealed class GroupDonateView : BaseView<GroupDonateView, IGroupDonateView, GroupDonateViewData>, ICloseableView, IGroupDonateView
{
    /// <summary>
    /// 捐献点数的Label
    /// </summary>
    private const string donateLabelStr = "offset/MyContribution";

    /// <summary>
    ///  捐献项容器
    /// </summary>
    private const string donateGridStr = "offset/Grid";

    /// <summary>
    /// 公会等级的Label
    /// </summary>
    private const string levelLabelStr = "offset/GroupLevel";

    /// <summary>
    /// 金钱捐献的btn
    /// </summary>
    private const string moneyDonateBtnStr = "offset/ButtonList/moneyDonateBtn";

    /// <summary>
    /// 令牌捐献的btn
    /// </summary>
    private const string tokenDonateBtnStr = "offset/ButtonList/tokenDonateBtn";

    /// <summary>
    /// 金钱按钮选择底框
    /// </summary>
    private const string moneyBtnSelectBgStr = "offset/ButtonList/moneyDonateBtn/light";

    /// <summary>
    /// 令牌按钮选择底框
    /// </summary>
    private const string tokenBtnSelectBgStr = "offset/ButtonList/tokenDonateBtn/light";
    /// <summary>
    /// 工会经验Label
    /// </summary>
    private const string groupExpLabelStr = "offset/GroupExp";
    
    /// <summary>
    /// 工会供应Label
    /// </summary>
    private const string groupSupplyLabelStr = "offset/GroupSupply";

    /// <summary>
    /// 工会团结度Label
    /// </summary>
    private const string donateTimesLabelStr = "offset/DonateTimes";
    
    /// <summary>
    /// 日可获得经验上限Label
    /// </summary>
    private const string dayExpLimitLabelStr = "offset/DayMaxExp";
    
    /// <summary>
    /// 日可获得供应上限Label
    /// </summary>
    private const string daySuppliesLimitLabelStr = "offset/DayMaxSupply";

    /// <summary>
    /// 捐献cell预制体路径
    /// </summary>
    private string cellPrefab = "Assets/UIPrefab/MainCity/GuildSystem/Part_DonateItem.prefab";
    /// <summary>
    /// 捐献数据流
    /// </summary>
    private EventStreamPower<int> donateEvt;

    /// <summary>
    /// 切换到金钱捐献
    /// </summary>
    private EventStreamPower<UIToggle> moneyDonateBtnHandler;

    /// <summary>
    /// 切换到令牌捐献
    /// </summary>
    private EventStreamPower<UIToggle> tokenDonateBtnHandler;

    /// <summary>
    /// 团结度label
    /// </summary>
    private UILabel contributionLabel;

    /// <summary>
    ///  捐献项容器
    /// </summary>
    private UIGrid donateGrid;

    /// <summary>
    /// 公会等级的Label
    /// </summary>
    private UILabel levelLabel;

    /// <summary>
    /// 金钱捐献的Btn
    /// </summary>
    private UIToggle moneyDonateBtn;

    /// <summary>
    /// 令牌捐献的Btn
    /// </summary>
    private UIToggle tokenDonateBtn;

    /// <summary>
    /// 金钱按钮选择的背景
    /// </summary>
    private GameObject moneyBtnSelectBg;

    /// <summary>
    /// 令牌按钮选择的背景
    /// </summary>
    private GameObject tokenBtnSelectBg;
    /// <summary>
    /// 工会经验
    /// </summary>
    private UILabel groupExpLabel;
    
    /// <summary>
    /// 工会资金
    /// </summary>
    private UILabel groupSupplyLabel;

    /// <summary>
    /// 工会次数(团结度)
    /// </summary>
    private UILabel donateTimesLabel;
    
    /// <summary>
    /// 工会经验上限
    /// </summary>
    private UILabel dayExpLimitLabel;
    
    /// <summary>
    /// 工会资金上限
    /// </summary>
    private UILabel daySuppliesLimitLabel;

    /// <summary>
    /// 关闭ui数据流
    /// </summary>
    private EventStreamPower<object> _CloseEvt;

    /// <summary>
    /// 关闭按钮点击数据流
    /// </summary>
    private EventStreamPower<UIButton> closeBtnEvt;
    

    protected override void UpdateDataAndUI(GroupDonateViewData data)
    {
        // Guild level, experience, supplies and tokens come from the GroupBaseDataHolder
        // singleton, not from data; data only supplies the player's contribution, the donate
        // counters, the layout type and the donate entries.
        GroupBaseData _data = GroupBaseDataHolder.Instance.get();
        // Each label text is a DonateTips config format string filled by string.Format, so the
        // argument order here must match the placeholders in that config entry.
        this.levelLabel.text = string.Format(
            CONFIG_Group.DonateTips.GetByKey(CONFIG_Group.DonateTips.key.GroupLevel).desc,_data.GroupLevel);
        this.contributionLabel.text = string.Format(
            CONFIG_Group.DonateTips.GetByKey(CONFIG_Group.DonateTips.key.MyContribution).desc,data.PrivateContribution);
        //当为金钱捐献界面时
        if (data.DonateType == (int) CONFIG_Group.DonateType.Ressource)
        {
            // Only the Ressource type selects the money layout; every other DonateType value falls
            // through to the token layout.
            this.UpdateMoneyDonateView(data, _data);
        }
        else//当为令牌捐献界面时
        {
            this.UpdateTokenDonateView(data, _data);    
        }
        
    }
    
    /// <summary>
    /// 更新金钱捐献界面UI
    /// </summary>
    /// <param name="data"></param>
    private void UpdateMoneyDonateView(GroupDonateViewData data, GroupBaseData groupBaseData)
    {
        // Both layouts set the two highlight backgrounds and the two daily-limit labels
        // explicitly, because these objects are shared and the previous layout may have left them
        // in the other state.
        this.moneyBtnSelectBg.SetActive(true);
        this.tokenBtnSelectBg.SetActive(false);
        this.dayExpLimitLabel.gameObject.SetActive(true);
        this.daySuppliesLimitLabel.gameObject.SetActive(true);
        
        // The daily caps for experience and supplies come from the single base config entry
        // returned by getBaseCfg.
        GroupBaseCfg baseConfig = ICfgHelper<GroupBaseCfgHelper, GroupBaseCfg>.instance.getBaseCfg();
        // Shows the guild's current experience against the maximum for its level from
        // GroupCfgHelper.getMaxExp.
        this.groupExpLabel.text = string.Format(
            CONFIG_Group.DonateTips.GetByKey(CONFIG_Group.DonateTips.key.GroupExp).desc,
            groupBaseData.GroupExp,GroupCfgHelper.getMaxExp(groupBaseData.GroupLevel));
        this.groupSupplyLabel.text = string.Format(
            CONFIG_Group.DonateTips.GetByKey(CONFIG_Group.DonateTips.key.GroupSupply).desc,
            groupBaseData.Supplies);
        // Experience and supplies gained today are shown against MaxExpLimitPerDay and
        // MaxSupplyLimitPerDay from the base config.
        this.dayExpLimitLabel.text = string.Format(
            CONFIG_Group.DonateTips.GetByKey(CONFIG_Group.DonateTips.key.DayGroupExpLimit).desc,
            groupBaseData.DayExp,baseConfig.MaxExpLimitPerDay);
        this.daySuppliesLimitLabel.text = string.Format(
            CONFIG_Group.DonateTips.GetByKey(CONFIG_Group.DonateTips.key.DayGroupSupplyLimit).desc,
            groupBaseData.DaySupplies,baseConfig.MaxSupplyLimitPerDay);
        // The first number is the donations already used: with TotalDonateTimes 5 and
        // LeftDonateTimes 2, the label gets 3 and 5.
        this.donateTimesLabel.text = string.Format(
            CONFIG_Group.DonateTips.GetByKey(CONFIG_Group.DonateTips.key.DonateTimes).desc,
            data.TotalDonateTimes - data.LeftDonateTimes,data.TotalDonateTimes);
        
        
        
        
        
        // Keeps only the entries whose config DonateType equals the current layout type; the
        // dictionary's enumeration order decides the grid order.
        List<IDonateInfo> donateInfoList = new List<IDonateInfo>();
        foreach (var item in data.DonateDic)
        {
            IDonateInfo _donateInfo = item.Value;
            if (_donateInfo.donateCfg.DonateType != data.DonateType)
            {
                continue;
            }
            donateInfoList.Add(_donateInfo);
        }

        // With no matching entry, the grid is hidden and the method returns before
        // UpdateContainer, so the existing cells are not refilled.
        if (donateInfoList == null || donateInfoList.Count <= 0)
        {
            this.donateGrid.gameObject.SetVisible(false);
            return;
        }
        this.donateGrid.gameObject.SetVisible(true);
        // Fills the grid with one pooled Part_DonateItem cell per entry; each cell receives its
        // entry and routes its donate button to OnItemClick.
        this.donateGrid.UpdateContainer<IDonateInfo,GroupDonateItemScript>(donateInfoList,donateInfoList.Count,
            UIPoolManager.Instance.GetUIPrefab(cellPrefab,ViewID),
            (_info, sct) =>
            {
                sct.UpdateItem(_info);
                sct.OnDonateBtnClick = OnItemClick;
            }, true);
    }

    /// <summary>
    /// Forwards a cell's donate id to donateEvt; that stream is created only by the OnDonateClick
    /// getter, so it exists once OnDonateClick has been read.
    /// </summary>
    private void OnItemClick(int donateID)
    {
        this.donateEvt.FireNonNull(donateID);
    }
    /// <summary>
    /// 更新令牌捐献界面ui
    /// </summary>
    /// <param name="data"></param>
    private void UpdateTokenDonateView(GroupDonateViewData data, GroupBaseData groupBaseData)
    {
        // The token layout hides the daily experience and supply caps, and reuses the experience
        // and supply labels for the guild's tokens and the player's own token count.
        this.moneyBtnSelectBg.SetActive(false);
        this.tokenBtnSelectBg.SetActive(true);
        
        this.dayExpLimitLabel.gameObject.SetActive(false);
        this.daySuppliesLimitLabel.gameObject.SetActive(false);
        
        
        GroupBaseCfg baseConfig = ICfgHelper<GroupBaseCfgHelper, GroupBaseCfg>.instance.getBaseCfg();
        this.groupExpLabel.text = string.Format(
            CONFIG_Group.DonateTips.GetByKey(CONFIG_Group.DonateTips.key.GroupToken).desc,
            groupBaseData.Token);
        // The player's own token count is the inventory count of the item model whose id is the
        // base config's TokenId.
        this.groupSupplyLabel.text = string.Format(
            CONFIG_Group.DonateTips.GetByKey(CONFIG_Group.DonateTips.key.MyToken).desc,
            NSGameData.GameData.Instance.GetItemCountByModelId(baseConfig.TokenId));
        //每日捐献次数
        this.donateTimesLabel.text = string.Format(
            CONFIG_Group.DonateTips.GetByKey(CONFIG_Group.DonateTips.key.DayContribution).desc,
            UserGroupDataHolder.Instance.get().DayContribution,baseConfig.MaxContributionLimitPerDay);
        
        
        // Same filtering and grid fill as the money layout, here keeping the entries whose type
        // matches the token layout.
        List<IDonateInfo> donateInfoList = new List<IDonateInfo>();
        foreach (var item in data.DonateDic)
        {
            IDonateInfo _donateInfo = item.Value;
            if (_donateInfo.donateCfg.DonateType != data.DonateType)
            {
                continue;
            }
            donateInfoList.Add(_donateInfo);
        }

        if (donateInfoList == null || donateInfoList.Count <= 0)
        {
            this.donateGrid.gameObject.SetVisible(false);
            return;
        }
        this.donateGrid.gameObject.SetVisible(true);
        this.donateGrid.UpdateContainer<IDonateInfo,GroupDonateItemScript>(donateInfoList,donateInfoList.Count,
            UIPoolManager.Instance.GetUIPrefab(cellPrefab,ViewID),
            (_info, sct) =>
            {
                sct.UpdateItem(_info);
                sct.OnDonateBtnClick = OnItemClick;
            }, true);
    }
    /// <summary>
    /// Relies on closeBtnEvt, which InitReactiveEvents assigns; the derived close stream is stored
    /// both in dip and in _CloseEvt, which OnClose exposes.
    /// </summary>
    protected override void LateInitReactiveEvents()
    {
        this.dip = this._CloseEvt = this.closeBtnEvt.AdhereStream();
    }

    protected override void LateBindElements()
    {
        base.LateBindElements();
    }


    #region 数据流接口
    /// <summary>
    /// Created lazily on first read, so the presenter subscribes to the same stream that
    /// OnItemClick fires into.
    /// </summary>
    public IEventStream<int> OnDonateClick
    {
        get
        {
            if (this.donateEvt == null)
            {
                this.donateEvt = EventStream<int>.Create();
            }
            return this.donateEvt;
        }
    }

    /// <summary>
    /// 点击金钱捐献数据流
    /// </summary>
    public IEventStream<UIToggle> OnMoneyDonateBtnClick
    {
        // Returns the toggle stream assigned in InitReactiveEvents; before that method runs, the
        // field is unassigned and this returns null.
        get { return this.moneyDonateBtnHandler; }
    }

    /// <summary>
    /// 点击令牌捐献数据流
    /// </summary>
    public IEventStream<UIToggle> OnTokenDonateBtnClick
    {
        get { return this.tokenDonateBtnHandler; }
    }

    #endregion
    #region 基础UI成员
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        // Unlike the log view, which uses DoNothing, this panel asks for NeedBackgroundView
        // together with a background collider.
        this.ShowMode = UIViewShowMode.NeedBackgroundView;
        this.ColliderMode = UIViewColliderMode.WithBg;
    }

    public static void InitViewID()
    {
        // Sets the static ViewID that the GetUIPrefab calls use when fetching pooled cells for
        // this view.
        ViewID = ViewID.GuildDonateView;
    }

    protected override void BindElements()
    {
        // Every child is found by a fixed path under the view root, so moving or renaming a prefab
        // child breaks the matching lookup; the two highlight backgrounds are kept as GameObjects
        // because only SetActive is used on them.
        GameObject _gameObject = this.gameObject;
        this.contributionLabel = _gameObject.FindThenScript<UILabel>(donateLabelStr);
        this.donateGrid = _gameObject.FindThenScript<UIGrid>(donateGridStr);
        this.levelLabel = _gameObject.FindThenScript<UILabel>(levelLabelStr);
        this.moneyDonateBtn = _gameObject.FindThenScript<UIToggle>(moneyDonateBtnStr);
        this.tokenDonateBtn = _gameObject.FindThenScript<UIToggle>(tokenDonateBtnStr);
        
        this.moneyBtnSelectBg = _gameObject.FindCom(moneyBtnSelectBgStr);
        this.tokenBtnSelectBg = _gameObject.FindCom(tokenBtnSelectBgStr);
        this.groupExpLabel = _gameObject.FindThenScript<UILabel>(groupExpLabelStr);
        this.groupSupplyLabel = _gameObject.FindThenScript<UILabel>(groupSupplyLabelStr);
        this.donateTimesLabel = _gameObject.FindThenScript<UILabel>(donateTimesLabelStr);
        this.dayExpLimitLabel = _gameObject.FindThenScript<UILabel>(dayExpLimitLabelStr);
        this.daySuppliesLimitLabel = _gameObject.FindThenScript<UILabel>(daySuppliesLimitLabelStr);
    }

    protected override void ClearReactiveEvents()
    {
        // Each stream field is reassigned with the result of CloseOnceNull.
        this.closeBtnEvt = this.closeBtnEvt.CloseOnceNull();
        this.moneyDonateBtnHandler = this.moneyDonateBtnHandler.CloseOnceNull();
        this.tokenDonateBtnHandler = this.tokenDonateBtnHandler.CloseOnceNull();
    }

    protected override void InitReactiveEvents()
    {
        GameObject _gameObject = this.gameObject;
        //绑定关闭按钮
        this.closeBtnEvt = _gameObject.BindClickEvt("offset/BtnClose", null);
        //绑定金钱捐献按钮
        this.moneyDonateBtnHandler = moneyDonateBtn.GetClickEvt();
        //绑定令牌捐献按钮
        this.tokenDonateBtnHandler = tokenDonateBtn.GetClickEvt();
    }
    /// <summary>
    /// 关闭ui数据流
    /// </summary>
    public IEventStream<object> OnClose
    {
        // Holds the stream derived in LateInitReactiveEvents; it is unassigned until that method
        // runs.
        get { return this._CloseEvt; }
    }
    
    /// <summary>
    /// 左上角的按钮点击数据流
    /// </summary>
    public IEventStream<UIButton> OncloseBtnClick
    {
        get
        {
            return this.closeBtnEvt;
        }
    }
    #endregion
}
