/*
 * Shows the result screen after a draw. The static Show stores the reward list and the view data
 * in static fields, hides the draw cards, and opens the view with RecoveryView as its callback; it
 * also runs RecoveryView at once when the view already exists. When the view binds, and each time
 * it shows, the container for the lottery type (PrayOnce, PraySix or PrayTen) is activated and the
 * tips text is set. showDropItems then hands the rewards to UIGambleRewardList and runs the
 * returned action immediately. UIGambleRewardItem fills one reward cell with its count, name,
 * icon, quality frame and highlight effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;
using CONFIG_chineseString;
using CONFIG_role;


public class UIGambleReward : UIBaseView
{
    public class GambleRewardViewData : ViewData
    {
        public GambleService.EGambleType gambleType;
        public GambleService.ELotteryType lotteryType;
    }

    //四种抽奖类型。界面的预制体
    private GameObject prayOnce;
    private GameObject praySix;
    private GameObject prayTen;
    private Action showRewards;

    /// <summary>
    /// These fields are static because RecoveryView and the bind and show hooks read them; Show
    /// assigns both before it calls ShowView.
    /// </summary>
    private static GambleRewardViewData initData;
    private static List<GambleService.GambleRewardData> gambleRewardList;

    /// <summary>
    /// 显示界面	
    /// </summary>
    /// <param name="mRewardList"></param>
    public static void Show(List<GambleService.GambleRewardData> mRewardList, GambleService.EGambleType mGambleType, GambleService.ELotteryType mLotteryType)
    {

        UIGamble.HideCards();

        gambleRewardList = mRewardList;

        GambleRewardViewData mData = new GambleRewardViewData()
        {
            forceResetView = true,
            gambleType = mGambleType,
            lotteryType = mLotteryType,
        };

        initData = mData;

        GameFramework.UIManager.Instance.ShowView<UIGambleReward>(ViewID.UIGambleReward,mData, RecoveryView);

        var ui = uiManager.GetView(ViewID.UIGambleReward) as UIGambleReward;
        if (ui)
        {
            // Runs the reward display directly after ShowView whenever GetView finds the view, in
            // addition to passing RecoveryView to ShowView as its callback.
            RecoveryView(ui);
        }
    }

    private static void RecoveryView(View view)
    {
        var ui = view as UIGambleReward;
        if (ui)
        {
            ui.ShowRewardItemsEfc(gambleRewardList);
        }
    }

    /// <summary> 隐藏界面 </summary>
    public static void Hide()
    {
        var ui = GameFramework.UIManager.Instance.GetView(ViewID.UIGambleReward);
        // Closes only when the view exists and is showing; otherwise nothing happens.
        if (ui && ui.IsOnShowing)
        {
            GameFramework.UIManager.Instance.CloseView(ui);
        }
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.ShowMode = UIViewShowMode.NeedBackgroundView;
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        BindGO();
        UpdatePanelState();
    }

    private void BindGO()
    {
        GameObject baseObj = this.gameObject;
        Transform transform = baseObj.transform;
        prayOnce = transform.Find("PrayOnce").gameObject;
        praySix = transform.Find("PraySix").gameObject;
        prayTen = transform.Find("PrayTen").gameObject;

        // All three containers start hidden; UpdatePanelState then turns on the one for the
        // current lottery type.
        prayOnce.SetActive(false);
        praySix.SetActive(false);
        prayTen.SetActive(false);
    }

    private void UpdatePanelState()
    {
        // A lottery type other than ONE, SIX or TEN activates no container, but the tips text is
        // still set.
        switch (initData.lotteryType)
        {
            case GambleService.ELotteryType.ONE:
                prayOnce.SetActive(true);
                break;
            case GambleService.ELotteryType.SIX:
                praySix.SetActive(true);
                break;
            case GambleService.ELotteryType.TEN:
                prayTen.SetActive(true);
                break;
        }

        var go = this.gameObject;

        go.FindThenScript<UILabel>("Tips").text = UIGambleUtils.GetRewardTips(initData.gambleType, initData.lotteryType);
    }

    protected override void OnShowView()
    {
        base.OnShowView();

        UIGamble.HideCards();

        GambleCity.instance.ShowActiveFog(true);

        UpdatePanelState();
    }

    //显示道具效果
    public void ShowRewardItemsEfc(List<GambleService.GambleRewardData> rewardList)
    {
        showDropItems(rewardList);
    }


    //显示掉落道具
    private void showDropItems(List<GambleService.GambleRewardData> rewardList)
    {
        //获取tem预制体
        GameObject itemTem = this.gameObject.FindCom("CellTemplate");

        // Falls back to PrayOnce when the lottery type matches none of the cases.
        GameObject currGo = prayOnce;

        // Unlike UpdatePanelState, this branch also hides the other two containers, so only one
        // container is active even if an earlier show turned on a different one.
        switch (initData.lotteryType)
        {
            case GambleService.ELotteryType.ONE:
                currGo = prayOnce;
                praySix.SetActive(false);
                prayTen.SetActive(false);
                break;
            case GambleService.ELotteryType.SIX:
                currGo = praySix;
                prayOnce.SetActive(false);
                prayTen.SetActive(false);
                break;
            case GambleService.ELotteryType.TEN:
                currGo = prayTen;
                prayOnce.SetActive(false);
                praySix.SetActive(false);
                break;
        }
        currGo.SetActive(true);

        // CellTemplate is passed as the cell template, and the Action that Create returns is
        // invoked straight away.
        Action action = UIGambleRewardList.Create(this, currGo, rewardList, initData.gambleType, initData.lotteryType, itemTem);
        action();
    }
}


public static class UIGambleRewardItem
{

    /// <summary>
    /// 显示抽奖出来的宝物tip信息
    /// </summary>
    /// <param name="go">道具模块挂载go</param>
    /// <param name="mRewardData">抽奖结果数据</param>
    public static void ShowRewardItem(GameObject go, GambleService.GambleRewardData mRewardData,GambleService.EGambleType gambleType)
    {
        GameObject instanceItem = go;
        GambleService.GambleRewardData rewardData = mRewardData;
        //显示Item信息
        //显示数量
        if (rewardData.itemNum > 1)
        {
            // The count label is turned on only for more than one unit: itemNum 5 shows X5. A
            // single unit leaves Num as the prefab has it.
            instanceItem.transform.Find("Num").gameObject.SetActive(true);
            instanceItem.transform.Find("Num").GetComponent<UILabel>().text = "X" + rewardData.itemNum;
        }
        //通过IcnBox 来判定
        eQualityType mStageID = eQualityType.White;

        // A non-numeric itemId is treated as a hero role id, and a numeric one as an item id.
        bool isNum = GameUtil.isNumberic(rewardData.itemId);

        if (!isNum)//如果是英雄
        {
            try
            {
                RoleCfg cfg = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetCfg(rewardData.itemId);
                // Set before the null check, so a hero id with no config still counts as Purple;
                // only a throw from GetCfg leaves the quality at White.
                mStageID = eQualityType.Purple;//将item ="Item_Stage_Six" 转换为紫色
                if (cfg != null)
                {
                    instanceItem.transform.Find("HeroStone").gameObject.SetActive(false);
                    instanceItem.transform.Find("lable").GetComponent<UILabel>().text = cfg.name;

                    GameObject icon = instanceItem.FindCom("Icon");
                    GameUtil.SetAtlas(icon, cfg.battleIcon, null, ViewID.Invaild);

                    //IconBox
                    instanceItem.transform.Find("Box").GetComponent<UISprite>().spriteName = SpriteUtil.GetHeroQuality(cfg.qualityId);

                }
                else
                {
                    Debug.Log("抽取表中佣兵数据出错： " + rewardData.itemId);
                }
            }
            catch
            {
                // Any exception while filling the hero cell is logged and swallowed, and the rest
                // of the cell is still set up.
                GameDebug.Log("显示佣兵信息报错，需检查");
            }
        }
        else
        { //如果是道具
            var type = ItemCfgHelper.GetItemTypeById(int.Parse(rewardData.itemId));
            //宝箱类
            BaseItemCfg cfg = ItemCfgHelper.instance.GetConfig(int.Parse(rewardData.itemId));
            // Without an item config, the cell keeps its prefab icon and name, and the quality
            // stays White.
            if (cfg != null)
            {
                mStageID = (eQualityType)cfg.quality;
                // Hero fragments (Card) show the HeroStone marker and use the common quality
                // colour background. Other items use the goods quality frame and show Flag only
                // for treasure boxes.
                if (type == ItemBag.EItemTypeDef.Card)  //如果是碎片需要特殊处理
                {
                    instanceItem.transform.Find("HeroStone").gameObject.SetActive(true);

                    instanceItem.transform.Find("Box").GetComponent<UISprite>().spriteName = BaseQualityInfo.Instance(cfg.quality, QualityInfoType.COMMON).GetColortBG();
                }
                else
                {
                    instanceItem.transform.Find("Box").GetComponent<UISprite>().spriteName = SpriteUtil.GetGoodsQuality(cfg.quality);
                    instanceItem.transform.Find("Flag").gameObject.SetActive(type == ItemBag.EItemTypeDef.TreasureBox);
                }
                instanceItem.transform.Find("lable").GetComponent<UILabel>().text = cfg.name;

                GameObject icon = instanceItem.FindCom("Icon");
                GameUtil.SetAtlas(icon, cfg.icon, null, ViewID.Invaild);
            }
        }

        bool isShowBaoXiang = false;

        // The effect needs a quality of Blue or above. In a PRIMARY draw any such reward gets it,
        // while in other draws only heroes do, so a Blue item from a MIDDLE draw shows no effect.
        if (mStageID >= eQualityType.Blue)
        {
            if (gambleType == GambleService.EGambleType.PRIMARY)
            {
                isShowBaoXiang = true;
            }
            else if (!isNum)
            {
                isShowBaoXiang = true;
            }
        }

        instanceItem.transform.Find("fx_baoxiang").gameObject.SetActive(isShowBaoXiang);

        //显示名字
        instanceItem.transform.Find("lable").gameObject.SetActive(false);
        // The name label filled above ends up hidden; the item tip is attached using the raw
        // itemId.
        UIItemTipsMgr.instance.AddItemTip(instanceItem, new ItemTipsData(rewardData.itemId));
    }
}
