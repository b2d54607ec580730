/*
 * Shows the two-step picker for creating a group secret. One panel picks a resource type (coin,
 * exp or stone); the other picks one of three grids, each showing the rewards configured for that
 * type and grid. A resource button sets ResType on the shared GroupSecretResViewData and switches
 * panels. A grid button sets Grid and opens the team-choice view. Every showing starts on the
 * resource panel, and the logic class attaches the handlers after Show.
 */
using System;
using UnityEngine;
using GameFramework;

public class GroupSecretResView : UIBaseView
{
    private UIButton btnBack;
    private GameObject btnCoin;
    private GameObject btnExp;
    private GameObject btnStone;
    private GameObject btnTime01;
    private GameObject btnTime02;
    private GameObject btnTime03;
    private GameObject tagRes;
    private GameObject tagTime;
    private UIButton BtnClose;
    private UIButton BtnClose2;

    /// <summary>
    /// The init callback runs from the activate event and again on the returned view, so whatever
    /// it sets up must tolerate running twice.
    /// </summary>
    public static GroupSecretResView Show(Action<GroupSecretResView> initViewFuncP)
    {
        var view = (GroupSecretResView)UIManager.Instance.ShowView<GroupSecretResView>(ViewID.UI_GroupSecretRes, new UIActiveEvent((activeView) =>
        {
            if (activeView)
            {
                initViewFuncP(activeView as GroupSecretResView);
            }
        }));
        initViewFuncP(view);
        return view;
    }

    private void ChooseTimeView(GroupSecretResViewData viewData, GroupSecretResType resType)
    {
        // ResType is set before the refresh so the three grid panels read the newly chosen type.
        viewData.ResType = resType;
        tagRes.SetActive(false);
        tagTime.SetActive(true);

        UpdateView(viewData);
    }

    private void DefaultView()
    {
        tagRes.SetActive(true);
        tagTime.SetActive(false);
    }

    public void UpdateView(GroupSecretResViewData viewData)
    {
        UpdateProductInfos(viewData);
    }

    private void UpdateProductInfos(GroupSecretResViewData viewData)
    {
        UpdateOneProductInfo(viewData, btnTime01, GroupSecretResGrid.One);
        UpdateOneProductInfo(viewData, btnTime02, GroupSecretResGrid.Two);
        UpdateOneProductInfo(viewData, btnTime03, GroupSecretResGrid.Three);
    }

    /// <summary>
    /// Fills one grid panel's labels and icons from the resource config for ResType and this grid
    /// and from its level reward config.
    /// </summary>
    private void UpdateOneProductInfo(GroupSecretResViewData viewData, GameObject parent, GroupSecretResGrid grid)
    {
        // While ResType is None, the panels are left as they are.
        if (viewData.ResType == GroupSecretResType.None)
        {
            return;
        }

        GroupSecretResourceCfg cfg = GroupSecretUtil.GetCfgByResTypeAndGrid(viewData.ResType, grid);
        if (cfg == null)
        {
            GameDebug.LogError("找不到配置");
            return;
        }

        CONFIG_GroupSecret.GroupSecretLevelGetResCfg levelCfg = GroupSecretUtil.GetLevelGetResCfg(cfg);
        if (levelCfg == null)
        {
            GameDebug.LogError("找不到LevelGetResCfg");
            return;
        }

        // Supply and experience totals come from the level config; the reward item comes from the
        // resource config's Reward id.
        GameObject goGS = parent.gameObject.FindCom("goods/num");
        goGS.GetComponent<UILabel>().text = levelCfg.totalGroupSupply.ToString();
        GameObject goGE = parent.gameObject.FindCom("exp/num");
        goGE.GetComponent<UILabel>().text = levelCfg.totalGroupExp.ToString();
        BaseItemCfg itemCfg = ItemCfgHelper.instance.GetConfig(cfg.Reward);
        // A missing item config only skips the item name; the count and icons below are still set.
        if (itemCfg != null)
        {
            GameObject goName = parent.FindCom("gold");
            goName.GetComponent<UILabel>().text = itemCfg.name;
        }
        else
        {
            GameDebug.LogError(string.Format("itemCfg中不存在id为{0}的配置", cfg.Reward));
        }

        GameObject goCount = parent.FindCom("gold/num");
        goCount.GetComponent<UILabel>().text = levelCfg.totalProduct.ToString();
        GameObject goItemIcon = parent.FindCom("gold/pic");
        GameUtil.LoadItemIcon(goItemIcon.GetComponent<UITexture>(), cfg.Reward, ViewID.Invaild);
        GameObject goResIcon = parent.gameObject.FindCom("ResSprite");
        goResIcon.GetComponent<UISprite>().spriteName = cfg.ResIcon;
        // Resizes the sprite to the native size of the newly assigned resource icon.
        goResIcon.GetComponent<UISprite>().MakePixelPerfect();
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetNormalViewProperty();        
        SetPopupViewProperty();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        tagRes = gameObject.FindCom("offset/TagRes");
        tagTime = gameObject.FindCom("offset/TagTime");
        btnCoin = gameObject.FindCom("offset/TagRes/btn_jinkuang");
        btnExp = gameObject.FindCom("offset/TagRes/btn_liandan");
        btnStone = gameObject.FindCom("offset/TagRes/btn_zhaoyu");
        btnTime01 = gameObject.FindCom("offset/TagTime/btn_one");
        btnTime02 = gameObject.FindCom("offset/TagTime/btn_two");
        btnTime03 = gameObject.FindCom("offset/TagTime/btn_three");
        btnBack = gameObject.FindCom("offset/TagTime/Btn_Back").GetComponent<UIButton>();
        BtnClose = gameObject.FindCom("offset/TagRes/Btn_Close").GetComponent<UIButton>();
        BtnClose2 = gameObject.FindCom("offset/TagTime/Btn_Close").GetComponent<UIButton>();
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        // The view returns to the resource panel each time it is shown, even if it was closed on
        // the grid panel.
        DefaultView();
    }

    public void OnBtnBackClick()
    {
        // Back only toggles the panels; the chosen ResType and Grid stay in the data.
        UIUtility.SetButtonEventDelegate(btnBack, DefaultView, true);
    }

    public void OnBtnCloseClick(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(BtnClose, callback, true);
    }

    public void OnBtnClose2Click(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(BtnClose2, callback, true);
    }

    public void OnBtnResClick(GroupSecretResViewData viewData)
    {
        btnCoin.SetOnClick((_) =>
        {
            ChooseTimeView(viewData, GroupSecretResType.Coin);
        });
        btnExp.SetOnClick((_) =>
        {
            ChooseTimeView(viewData, GroupSecretResType.Exp);
        });
        btnStone.SetOnClick((_) =>
        {
            ChooseTimeView(viewData, GroupSecretResType.Stone);
        });
    }

    public void OnBtnTimeClick(GroupSecretResViewData viewData)
    {
        // The grid is stored before the team view opens, so Search can later find the config from
        // ResType and this Grid.
        btnTime01.SetOnClick((_) =>
        {
            viewData.Grid = GroupSecretResGrid.One;
            GroupSecretEmBattleHelper.ShowChooseTeamView();
        });        
        btnTime02.SetOnClick((_) =>
        {
            viewData.Grid = GroupSecretResGrid.Two;
            GroupSecretEmBattleHelper.ShowChooseTeamView();
        });
        btnTime03.SetOnClick((_) =>
        {
            viewData.Grid = GroupSecretResGrid.Three;
            GroupSecretEmBattleHelper.ShowChooseTeamView();
        });
    }
}
