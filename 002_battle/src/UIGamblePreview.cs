/*
 * Preview popup listing what a gamble type can give, split into a hero tab and an item tab that
 * share one grid. UpdateDataAndUI sets the title from the gamble type and always opens the hero
 * tab. Each tab reads its list from DataSample and fills GridList through UpdateContainer, passing
 * a factory for each cell and a binder for its data; hero cells open a hero preview when their
 * icon is clicked. BindElements finds the widgets by the path constants. InitReactiveEvents then
 * builds the close-button stream from closeBtn, and ClearReactiveEvents closes that stream again.
 */
using System.Collections.Generic;
using CONFIG_role;
using FRP;
using GameFramework;
using UnityEngine;

/// <summary>
/// 十里坡预览界面
/// </summary>
public sealed class UIGamblePreview : BaseView<UIGamblePreview, IUIGamblePreview, IGamblePreviewData>,IUIGamblePreview,ICloseableView {

    #region UIGamblePreview

    //预览界面的tab类型
    public enum UIGamblePreviewTab
    {
        HeroTab,
        ItemTab
    }
    /// <summary>
    /// Records which tab is shown; ShowHeroTab and ShowItemTab write it, but nothing here reads it.
    /// </summary>
    private UIGamblePreviewTab tab;

    #endregion


    #region Fields

    private const string TitleLabelStr = "offset/Background/Title/Label";
    private const string closeBtnStr = "offset/Btn_Close";
    private const string ScrollListStr = "offset/Scroll View";
    private const string GridListStr = "offset/Scroll View/Grid";

    private UILabel TitleLabel;
    private UIButton closeBtn;
    private UIScrollView ScrollList;
    private UIGrid GridList;

    private EventStreamPower<UIButton> closeBtnEvt;

    #endregion

    #region Constructor

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.ViewType = UIViewType.Normal;
        this.ShowMode = UIViewShowMode.NeedBackgroundView;
        this.ColliderMode = UIViewColliderMode.WithBg;
    }

    #endregion

    #region Methods
    protected override void UpdateDataAndUI(IGamblePreviewData data)
    {
        string title = string.Empty;
        //没送数据时，默认英雄tab
        if (data != null)
        {
            // Only PRIMARY and MIDDLE get a title; any other type, or null data, leaves the title
            // empty. Each case looks up a string key and passes the text of code-string config
            // "457" or "458" as the default.
            switch (data.GambleType) 
            {
                case GambleService.EGambleType.PRIMARY:
                    title = CONFIG_chineseString.ChineseString.GetWithDefault("GambleCoinPreviewTitle", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("457").Text);
                    break;
                case GambleService.EGambleType.MIDDLE:
                    title = CONFIG_chineseString.ChineseString.GetWithDefault("GambleGoldPreviewTitle", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("458").Text);
                    break;
            }
            
        }
        TitleLabel.text = title;
        ShowHeroTab();
    }


    //打开英雄预览界面
    private void ShowHeroPreview(string heroModelId)
    {
        List<RoleCfg> roleCfgList = new List<RoleCfg>();
        RoleCfg roleCfg = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetByTemplateID(heroModelId);


        // HeroPreviewLogic takes a list; here it always holds exactly the one config looked up for
        // the clicked id.
        roleCfgList.Add(roleCfg);


        HeroPreviewLogic.Show(heroModelId, roleCfgList);

    }

    //打开英雄界面
    public void ShowHeroTab()
    {
        tab = UIGamblePreviewTab.HeroTab;

        var dataSource = DataSample;
        if (dataSource != null)
        {
            List<GambleService.ItemPreviewData> heroList = dataSource.getData().heroList;
            // heroList.Count is passed as the cell count, so the grid shows one head icon per
            // entry, and each icon's click hands its role id to ShowHeroPreview.
            GridList.UpdateContainer(heroList, heroList.Count, CreateHero, (d, g) => {
                g.SetItemOrHeroId(d.itemId, ViewID);
                g.m_IconOnClick = (cfgRoleId) =>
                {
                    ShowHeroPreview(cfgRoleId);
                };
                GameDebug.Log(d.itemId);
            });

            ScrollList.ResetPosition();
        }
        else
        {
            // With no data source the grid is hidden instead of being emptied.
            GridList.gameObject.FastVisible(false);
        }
    }
    
    //打开道具tab
    public void ShowItemTab() 
    {
        tab = UIGamblePreviewTab.ItemTab;
        var dataSource = DataSample;
        if (dataSource != null)
        {
            List<GambleService.ItemPreviewData> itemList = dataSource.getData().itemList;
            GridList.UpdateContainer(itemList, itemList.Count, CreateItem, (d, g) => {
                // Item cells get no click handler here, and unlike hero cells SetItemOrHeroId is
                // called without ViewID.
                g.SetItemOrHeroId(d.itemId);
                GameDebug.Log(d.itemId);
            });

            ScrollList.ResetPosition();
        }
        else
        {
            GridList.gameObject.FastVisible(false);
        }
    }

    //创建道具
    private PartItemIcon CreateItem(GameObject parent, GambleService.ItemPreviewData data) 
    {
        return PartItemIcon.GetActiveItemIcon(parent);
    }

    //创建英雄头像
    private PartRoleHeadIcon CreateHero(GameObject parent, GambleService.ItemPreviewData data)
    {
        var headView = PartRoleHeadIcon.CreateHeadIcon(parent);
        headView.SetShowAttackType(true);
        return headView;
    }


    public static void InitViewID()
    {
        // Fills the static ViewID of the generic base with this view's id.
        BaseView<UIGamblePreview, IUIGamblePreview, IGamblePreviewData>.ViewID = global::ViewID.UIGamblePreview;
    }
    protected override void BindElements()
    {
        var go = this.gameObject;
        TitleLabel = go.FindThenScript<UILabel>(TitleLabelStr);
        closeBtn = go.FindThenScript<UIButton>(closeBtnStr);
        ScrollList = go.FindThenScript<UIScrollView>(ScrollListStr);
        GridList = go.FindThenScript<UIGrid>(GridListStr);
    }

    protected override void ClearReactiveEvents()
    {
        closeBtnEvt = closeBtnEvt.CloseOnceNull();
        dip = null;
    }


    protected override void InitReactiveEvents()
    {
        closeBtnEvt = closeBtn.GetClickEvt();
        // Relies on closeBtn found by BindElements. dip keeps the result of AdhereStream on the
        // click stream; ClearReactiveEvents drops it and closes closeBtnEvt.
        dip = closeBtnEvt.AdhereStream();
    }

    #endregion

    #region Props

    public IEventStream<UIButton> OncloseBtnClick
    {
        get { return closeBtnEvt; }
    }

    IEventStream<object> ICloseableView.OnClose { get { return this.OnClose; } }

    #endregion
}
