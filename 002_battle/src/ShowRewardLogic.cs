using System;
using System.Collections.Generic;
using GameFramework;

internal class ShowRewardLogic
{
    #region Private Const Variables
    private const string ITEM_MARK_SOULSTON = "JiaoBiao_LingHunShi";
    private const string ITEM_MARK_PIECE = "JiaoBiao_SuiPian";
    private const float DELAY_TIME = 0.3f;  // 每个物体展示间隔时间
    #endregion

    #region Private Variables
    private UIShowRewardView showRewardView;    // 奖励物体view的引用
    private Action btnClick;                    // 关闭按钮的handler
    #endregion

    private static string STAR_NUM_TEXT = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("152").Text;

    #region Singleton
    private ShowRewardLogic() { }
    private static readonly ShowRewardLogic instance = new ShowRewardLogic();

    #endregion

    public struct ButtonCfg
    {
        public string Name;
        public Action ClickAct;
    }

    public struct TitleCfg
    {
        public object[] parameters;
    }

    public struct TipCfg
    {
        public object[] parameters;
        public bool useBackTip;
    }

    /// <summary>
    /// 展示奖励的接口
    /// </summary>
    /// <param name="rewardId">Reward Id, 用于拉取配置表</param>
    /// <param name="rewardItemList">奖励道具的列表</param>
    /// <param name="btnInfo">按钮配置，为空则不展示按钮</param>
    /// <param name="titleInfo">标题替换参数</param>
    /// <param name="tipInfo">底部文字替换参数</param>
    public static void ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID rewardId, List<TagItemInfo> rewardItemList, ButtonCfg? btnInfo,TitleCfg? titleInfo,TipCfg? tipInfo)
    {
        // When script code registers this function, the whole C# path is skipped, including every
        // check below.
        if (CSharpFunctionToLua.Check("ShowRewardLogic", "ShowRewardView"))
        {
        CSharpFunctionToLua.CallLuaFunction("ShowRewardLogic", "ShowRewardView",rewardId,rewardItemList,btnInfo,titleInfo,tipInfo);
        return;
        }
        // Missing configs turn into zeroed structs, and the HasValue flags are passed on
        // separately so the null fields are never used to decide visibility.
        ButtonCfg btnv =  btnInfo.HasValue ? btnInfo.Value : new ButtonCfg();
        TitleCfg titlev = titleInfo.HasValue ? titleInfo.Value : new TitleCfg();
        TipCfg tipv = tipInfo.HasValue ? tipInfo.Value : new TipCfg();

        ShowRewardView(rewardId, rewardItemList, btnInfo.HasValue, btnv.Name, btnv.ClickAct, titleInfo.HasValue , titlev.parameters, tipInfo.HasValue, tipv.useBackTip, tipv.parameters);
    }

    /// <summary>
    /// 展示奖励的接口
    /// </summary>
    /// <param name="rewardID">Reward Id, 用于拉取配置表</param>
    /// <param name="giftId">礼包配置Id</param>
    public static void ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID rewardID, string giftId)
    {
        if (CSharpFunctionToLua.Check("ShowRewardLogic", "ShowRewardView"))
        {
        CSharpFunctionToLua.CallLuaFunction("ShowRewardLogic", "ShowRewardView",rewardID,giftId);
        return;
        }

        // Fixed title arguments; they only matter if the gift screen's title has a format
        // placeholder.
        object[] titleArr = { "haha"};
        var giftCfg = ICfgHelper<ComGiftCfgHelper, ComGiftCfg>.instance.GetCfg(giftId);
        var giftList = new List<TagItemInfo>();
        foreach(var gift in giftCfg.GiftList)  
        {
            var item = new TagItemInfo();
            // GiftId must be a decimal integer string, or int.Parse throws and no reward is shown.
            item.itemID = int.Parse(gift.GiftId);
            item.itemNum = gift.Count;
            giftList.Add(item);
        }


        ShowRewardView(rewardID,giftList,true,string.Empty,null, true, titleArr,true,false,null);
    }

    public static void ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID rewardId, List<TagItemInfo> rewardItemList, bool isButtonShow, string buttonName, Action btnClick, bool clickShowTip, object[] titleArr = null, bool showTip = true, bool useBackTip = false, object[] arr = null, bool showAtOnce = true)
    {
        if (CSharpFunctionToLua.Check("ShowRewardLogic", "ShowRewardView"))
        {
        CSharpFunctionToLua.CallLuaFunction("ShowRewardLogic", "ShowRewardView",rewardId, rewardItemList, isButtonShow, buttonName, btnClick, clickShowTip, titleArr, showTip, useBackTip, arr, showAtOnce);
        return;
        }
        // A null or empty list shows nothing, so the view and button callback are never set up.
        if (rewardItemList == null || rewardItemList.Count <= 0)
            return;

        instance.Show(rewardId, rewardItemList, isButtonShow, buttonName, btnClick,clickShowTip, titleArr, showTip, useBackTip,arr, showAtOnce);
    }

    /// <summary>
    /// 展示奖励的接口
    /// </summary>
    /// <param name="rewardId">Reward Id, 用于拉取配置表</param>
    /// <param name="rewardItemList">奖励道具的列表</param>
    /// <param name="isButtonShow">按钮是否展示</param>
    /// <param name="btnClick">按钮点击实践</param>
    /// <param name="titleArr">标题替换参数</param>
    /// <param name="arr">底部文字替换参数</param>
    private void Show(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID rewardId, List<TagItemInfo> rewardItemList, bool isButtonShow, string buttonName, Action btnClick, bool clickShowTip, object[] titleArr, bool showTip, bool useBackTip, object[] arr, bool showAtOnce)
    {
        CONFIG_RewardInfoCfg.RewardInfoCfg cfg = CONFIG_RewardInfoCfg.RewardInfoCfg.GetByKey(rewardId);        
        if (cfg == null)
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "config error: RewardInfoCfg.csv does not contain key:{0}", rewardId);
            return;
        }
		// Create UIShowReward view
        if (showAtOnce)
            UIManager.Instance.ShowView<UIShowRewardView>(ViewID.UIRewardInfo);
        else
            UIManager.Instance.CreateViewToPopupList<UIShowRewardView>(ViewID.UIRewardInfo);

        // The view may be created but not opened yet (popup list), so it is fetched again by ID; a
        // null result stops here.
        showRewardView = UIManager.Instance.GetView(ViewID.UIRewardInfo) as UIShowRewardView;

        if (!showRewardView)
        {
            return;
        }

        // View的init需要异步
		showRewardView.SetTitleIcon(null, cfg.titleIcon);
        // Labels and items are filled only once the opening animation ends, since the view sets
        // itself up asynchronously.
        showRewardView.SetOnAnimationFinishAction(() =>
        {
			string titleStr = cfg.title;
			if(!string.IsNullOrEmpty(titleStr))
			{
				if(titleArr != null)
			     titleStr = string.Format(titleStr, titleArr);
			    showRewardView.SetTitleLabelShow(true);
				showRewardView.SetTitleLabel(titleStr);
				
			}
			else
			{
				showRewardView.SetTitleLabel(string.Empty);
			}

            showRewardView.SetTipLabelShow(showTip);

            if (showTip)
            {
                string tips=string.Empty;
                if (useBackTip)
                    tips = cfg.backTip;
                else
                    tips = cfg.bottomTip;

                if (!string.IsNullOrEmpty(tips))
                {
                    if (arr != null)
                        tips = string.Format(tips, arr);

                    // Copy rewards show the formatted tip in the star counter, not in the tip
                    // label.
                    if (rewardId == CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.Copy)
                    {
                        showRewardView.SetStarInfoShow(true);
                        showRewardView.SetStarNum(tips);
                        showRewardView.SetTipLabel(string.Empty);
                    }
                    else
                    {
                        showRewardView.SetStarInfoShow(false);
                        showRewardView.SetTipLabel(tips);
                    }
                }
                else
                {
                    showRewardView.SetStarInfoShow(false);
                    showRewardView.SetTipLabel(string.Empty);
                }
            }
            else
            {
                showRewardView.SetStarInfoShow(false);
                showRewardView.SetTipLabel(string.Empty);
            }

            showRewardView.SetButtonShow(isButtonShow);

            if (!string.IsNullOrEmpty(buttonName))
            {
                showRewardView.SetBtnShowName(buttonName);
            }

            UpdateRewardItem(rewardItemList);
        });

        // The callback is stored on the shared singleton, so a second Show before the item
        // animation starts replaces the first close handler.
        this.btnClick = btnClick;

		showRewardView.SetPartRewardItemInitAction((PartRewardItem rewardItem, TagItemInfo itemData) => 
        {
            PartRewardItemInitHandler(rewardItem, itemData, clickShowTip);
        });
    }

    private void DefaultCloseHandler()
    {
    }

    /// <summary>
    /// 更新奖励展示
    /// </summary>
    /// <param name="itemList">ItemId及对应数量的数组</param>
    private void UpdateRewardItem(List<TagItemInfo> itemList)
    {
        // A do-nothing handler is used when no callback is given, so the close button always has
        // an action.
        showRewardView.SetCloseBtnAction(btnClick == null ? DefaultCloseHandler : btnClick);

        int itemCnt = itemList.Count;

        showRewardView.InitRewardItemList(itemCnt);

        // One extra empty slot at the end, so the sequence lasts one more gap after the last item.
        var actArr = new Action[itemCnt + 1];

        for (var i = 0; i < itemCnt; ++i)
        {
            var index = i;
            var itemData = itemList[i];
            actArr[i] = () => {
                // Only the last item gets true, which marks the end of the list for the view.
                if (index == itemCnt - 1)
                {
				showRewardView.SetRewardItem(itemData, index, true);
                }
                else
                {

				showRewardView.SetRewardItem(itemData, index, false);
                }

                SoundManager.Instance.PlayEffectSound(AppConst.SoundRootPath +
                    "UI/UI_RewardShow.mp3", true);
            };
        }

        actArr[itemCnt] = () => { };

        // 计算总体的展示时间
        float timeGap =   DELAY_TIME * (itemCnt + 1);

        showRewardView.SetDelayAnimationTask(timeGap, null, actArr);
    }

    /// <summary>
    /// 有一个Item Cell被创建时的Callback,调用形式 PartRewardItem.SetData()
    /// </summary>
    /// <param name="rewardItem">展示道具，PartItemIcon的一个实例引用</param>
	private void PartRewardItemInitHandler(PartRewardItem rewardItem, TagItemInfo itemData, bool clickShowTip)
    {
		if(itemData.isHero)
			rewardItem.SetHeroData(itemData.itemID, itemData.itemNum, itemData.star);
		else
            rewardItem.SetData(itemData.itemID, itemData.itemNum, true, clickShowTip, true, true);
    }
}
