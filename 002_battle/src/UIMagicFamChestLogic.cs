/*
 * Handles the chest window shown after a stage. The counts of ordinary and senior boxes the
 * chapter still allows opening, and their prices, are loaded into one shared
 * UIMagicFamChestViewData; Fire runs the function registered on it, which is the view's
 * UpdateView. Opening goes through OpenBoxMessage, which checks the count and the player's coin or
 * gold before asking the view to play the open effect, and rewards returned later are merged by
 * item id and shown. Closing with boxes left asks for confirmation, then gives up the boxes and
 * either moves on to buff selection or plays the camera animation. Most public entry points first
 * hand off to a Lua function of the same name when CSharpFunctionToLua.Check reports one.
 */
using UnityEngine;
using System.Collections.Generic;
using GameFramework;
using magicSecret;

public class UIMagicFamChestLogic 
{

    #region outer method

    /// <summary>
    /// Returns the pooled single instance; m_Monitor lives on it, so box state carries over between
    /// openings of the window.
    /// </summary>
    public static UIMagicFamChestLogic Instance()
    {
        return SingletonPool.Get<UIMagicFamChestLogic>();
    }

    public static void Show(bool sweep)
    {
        if (CSharpFunctionToLua.Check("UIMagicFamChestLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamChestLogic", "Show", sweep);
            return;
        }
        // The sweep flag is stored before the view opens, because ViewCloseOpenOther later reads
        // OpenTypeSweep to choose what follows closing.
        Instance().m_Monitor.SetOpenSign(sweep);
        UIMagicFamChestView.show(Instance().InitViewEvent);
    }
    #endregion


    #region 事件注册

    private void InitViewEvent(UIMagicFamChestView view)
    {
        if (view)
        {
            view.SetHideEvent(Instance().Hide);
            // The view's UpdateView is registered on the shared data so that each Fire redraws it.
            m_Monitor.Register(view.UpdateView);

            // Counts and prices are filled before Fire, so the first redraw already shows current
            // values.
            updateNums();
            SetBoxPrice();
            m_Monitor.Fire();

        }
    }

    private void Hide(UIMagicFamChestView view)
    {
        if (view)
        {
            bool hasUnopenedBox = false;
            // A box of either kind left unopened triggers a yes/no box. Only the right-button
            // handler is set here, and it closes the message box and then the chest view.
            if (m_Monitor.SeniorNum > 0 || m_Monitor.OrdinaryNum > 0)
            {
                hasUnopenedBox = true;
            }
            if (hasUnopenedBox)
            {
                UIMsgBox box_view = null;
                box_view = UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1006").Text, null, eMsgBoxType.MB_YESNO);
                box_view.SetRightBtnClickedDelegate(delegate(GameObject a)
                {
                    UIManager.Instance.CloseView(box_view);
                    ScaleCloseFinish(view);
                });
            }
            else
            {
                ScaleCloseFinish(view);
            }
        }

        // Runs whether or not the view was valid, and even while the confirmation box is still
        // open.
        UnendingWarLogic.UpdateView();
    }

    /// <summary>
    /// 回去按钮选择是之后的操作,不开宝箱，就当做可能有异常。
    /// </summary>
    /// <param name="view"></param>
    private void ScaleCloseFinish(UIMagicFamChestView view)
    {
        if (view)
        {
            GameFramework.UIManager.Instance.CloseView(view);
            GiveBoxMessage();
        }
    }

    private void SetBoxPrice()
    {
        MagicChapterInfo MagicChapterInfo = MagicFamChapterDataHolder.Instance.getChapterInfo(UnendingWarLogic.entryChpterId);
        // The config key is the entry chapter id followed by "01_1", so chapter 5 gives "501_1".
        string dungeon_id = "" + UnendingWarLogic.entryChpterId + "01" + "_1";

        DungeonsDataCfg dungeonsDataInfo = ICfgHelper<DungeonDataCfgHelper, DungeonsDataCfg>.instance.GetCfg(dungeon_id);
        // Splits on both '_' and ':' and takes the second field as the price, so "3_50" or "3:50"
        // both give 50.
        string[] string_highPrice = dungeonsDataInfo.HiBox.Split('_', ':');
        int Senior = int.Parse(string_highPrice[1]);
        string[] string_normalPrice = dungeonsDataInfo.CoBox.Split('_', ':');
        int Ordinary = int.Parse(string_normalPrice[1]);
        Instance().m_Monitor.SetBoxPrice(Ordinary, Senior);
    }

    /// <summary>
    /// 轮询关卡胜利，库里剩余的宝箱数量，并更新界面
    /// </summary>
    private void updateNums()
    {
        // Box item id 1 is counted as the ordinary box and 2 as the senior one, matching the coin
        // and gold branches of OpenBoxMessage.
        int coBoxId = 1;
        int hiBoxId = 2;

        int coBoxNum = 0;
        int hiBoxNum = 0;
        MagicChapterInfo MagicChapterInfo = MagicFamChapterDataHolder.Instance.getChapterInfo(UnendingWarLogic.entryChpterId);

        if (null != MagicChapterInfo.CanOpenBoxes && MagicChapterInfo.CanOpenBoxes.Count > 0)
        {
            // Entries with other ids are ignored, and a repeated id keeps the last count. With
            // entries {1,3} and {2,1} the counts become 3 ordinary and 1 senior; if CanOpenBoxes
            // is null or empty, both stay 0.
            for (int i = 0; i < MagicChapterInfo.CanOpenBoxes.Count; ++i)
            {
                if (MagicChapterInfo.CanOpenBoxes[i].itemID == hiBoxId)
                {
                    TagItemInfo hiBoxInfo = MagicChapterInfo.CanOpenBoxes[i];
                    hiBoxId = hiBoxInfo.itemID;
                    hiBoxNum = hiBoxInfo.itemNum;
                }
                else if (MagicChapterInfo.CanOpenBoxes[i].itemID == coBoxId)
                {
                    TagItemInfo coBoxInfo = MagicChapterInfo.CanOpenBoxes[i];
                    coBoxId = coBoxInfo.itemID;
                    coBoxNum = coBoxInfo.itemNum;
                } 

            }
        }
        m_Monitor.refreshData(coBoxId, coBoxNum, hiBoxId, hiBoxNum);
    }


    /// <summary>
    /// 非ui层需要调用刷新界面的方法
    /// </summary>
    public static void UpdateShow()
    {
        if (CSharpFunctionToLua.Check("UIMagicFamChestLogic", "UpdateShow"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamChestLogic", "UpdateShow");
            return;
        }
        Instance().updateNums();
        Instance().m_Monitor.Fire();

    }
    #endregion


    #region data
    private UIMagicFamChestViewData m_Monitor = new UIMagicFamChestViewData();
    #endregion

    /// <summary>
    /// 回退消息，
    /// </summary>
    private static void GiveBoxMessage()
    {
        // The give-up request is sent first. ViewCloseOpenOther then decides whether a buff step
        // follows, and the camera animation plays only when it reports none.
        NetMsg_UnendingWar.GiveUpBox();

        if (!ViewCloseOpenOther())
        {
            UIMagicFamDekaronLogic.showCameraAnimator();
        }
    }

    public static bool ViewCloseOpenOther()
    {
        if (CSharpFunctionToLua.Check("UIMagicFamChestLogic", "ViewCloseOpenOther"))
        {
            object ret = CSharpFunctionToLua.CallLuaFunction("UIMagicFamChestLogic", "ViewCloseOpenOther");
            bool bRet = (bool)CSharpFunctionToLua.ConvertReturnValue(ret, "bool");
            return bRet;
        }

        UIMagicFamChestLogic logic = SingletonPool.Get<UIMagicFamChestLogic>();

        // Outside sweep mode, the next step is picking a buff in the Dekaron view, which needs
        // unselected buffs and at least one star. The method returns true even when that view is
        // not open to animate.
        if (!logic.m_Monitor.OpenTypeSweep)
        {
            MagicChapterInfo chapterInfo =
            MagicFamChapterDataHolder.Instance.getChapterInfo(UnendingWarLogic.entryChpterId);
            //判断战果数量
            //剩余buff数量
            if (null != chapterInfo && null != chapterInfo.UnselectedBuff && chapterInfo.UnselectedBuff.Count > 0 &&
                chapterInfo.StarCount > 0)
            {
                UIMagicFamDekaronView fam_view = UIManager.Instance.GetView(ViewID.UI_MagicFamDekaron) as UIMagicFamDekaronView;
                if (fam_view)
                {
                    fam_view.showBuffAnimator();
                }
                return true;
            }
        }
        else
        {
            // In sweep mode, a positive result from CheckNeedOpenSweepBuff opens the buff exchange
            // window in sweep mode.
            if (UnendingWarLogic.CheckNeedOpenSweepBuff() > 0)
            {
                UIMagicFamBuffExchangeLogic.Show(true);
                return true;
            }
        }

        return false;
    }

    public static void OridinaryBoxOpenOne(int boxid, int cost)
    {
        if (CSharpFunctionToLua.Check("UIMagicFamChestLogic", "OridinaryBoxOpenOne"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamChestLogic", "OridinaryBoxOpenOne", boxid, cost);
            return;
        }
        // Ordinary and senior openings, single and multiple, all reduce to OpenBoxMessage; the box
        // id decides which currency is checked.
        OpenBoxMessage(boxid, 1, cost);
    }

    public static void OridinaryBoxOpenMore(int boxid, int num, int cost)
    {
        if (CSharpFunctionToLua.Check("UIMagicFamChestLogic", "OridinaryBoxOpenMore"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamChestLogic", "OridinaryBoxOpenMore", boxid, num, cost);
            return;
        }
        OpenBoxMessage(boxid, num, cost);
    }

    public static void SeniorBoxOpenOne(int boxid, int cost)
    {
        if (CSharpFunctionToLua.Check("UIMagicFamChestLogic", "SeniorBoxOpenOne"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamChestLogic", "SeniorBoxOpenOne", boxid, cost);
            return;
        }
        OpenBoxMessage(boxid, 1, cost);
    }


    public static void SeniorBoxOpenMore(int boxid, int num, int cost)
    {
        if (CSharpFunctionToLua.Check("UIMagicFamChestLogic", "SeniorBoxOpenMore"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamChestLogic", "SeniorBoxOpenMore", boxid, num, cost);
            return;
        }
        OpenBoxMessage(boxid, num, cost);
    }

    public static void ShowBoxOpenEffect(int boxid,int num)
    {
        if (CSharpFunctionToLua.Check("UIMagicFamChestLogic", "ShowBoxOpenEffect"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamChestLogic", "ShowBoxOpenEffect", boxid,num);
            return;
        }

        UIMagicFamChestView view = UIManager.Instance.GetView(ViewID.UI_MagicChest) as UIMagicFamChestView;
        if (view)
        {
            view.ShowOpenEffent(boxid,num);
        }
    }

    /// <summary>
    /// 开宝箱流程,
    /// 1.界面播放动画
    /// 2.播放完画之后，发送开宝箱的消息
    /// 3.返回后，获取相应类型的奖励
    ///     3.1判断服务器返回的宝箱数量和本地数量是否相同
    ///     3.2不同本地退出
    ///     3.3相同直播放动画
    /// </summary>
    #region 开宝箱
    private static void OpenBoxMessage( int boxid, int num, int cost)
    {
        // A count of zero only shows config tip 1007 and starts no effect.
        if (num == 0)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1007").Text);
            return;
        }

        if (boxid == 1)
        {
            // The total price is cost times num, so 100 each for 5 boxes needs 500 coin. A
            // shortfall shows config text 41, and its right button opens UIGoldpointLogic.
            if (NSGameData.GameData.MainRole.Coin >= cost * num)
            {
                ShowBoxOpenEffect(boxid, num);
            }
            else
            {
                var view = UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("41").Text, null, eMsgBoxType.MB_YESNO);
                view.SetRightBtnClickedDelegate(delegate(GameObject a)
                {
                    UIManager.Instance.CloseView(view);
                    UIGoldpointLogic.instance.Show();
                });
            }
        }
        else if (boxid == 2)
        {
            // Senior boxes are checked against gold; a shortfall shows config text 40, and its
            // right button opens the VIP charge view. A box id other than 1 or 2 does nothing.
            if (NSGameData.GameData.MainRole.Gold >= cost * num)
            {
                ShowBoxOpenEffect(boxid, num);
            }
            else
            {
                var view = UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("40").Text, null, eMsgBoxType.MB_YESNO);
                view.SetRightBtnClickedDelegate(delegate(GameObject a)
                {
                    UIManager.Instance.CloseView(view);
                    VipLogic.Instance.ShowView(eChargeEntranceType.Tips);
                });
            }
        }

    }


    /// <summary>
    /// 主角获得宝物
    /// </summary>
    public static void getBoxReward(List<MSItemInfo> rewards)
    {
        if (CSharpFunctionToLua.Check("UIMagicFamChestLogic", "getBoxReward"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamChestLogic", "getBoxReward", rewards);
            return;
        }

        if (null == rewards || rewards.Count == 0)
        {
            return;
        }

        List<TagItemInfo> got = new List<TagItemInfo>();
        for (int i = 0; i < rewards.Count; ++i)
        {
            TagItemInfo itemInfo = new TagItemInfo();
            // Reward item ids arrive as strings and are parsed with int.Parse, which throws
            // FormatException on a non-numeric id.
            itemInfo.itemID = int.Parse(rewards[i].itemID);
            itemInfo.itemNum = rewards[i].itemCount;
            got.Add(itemInfo);
        }

        // Merged so that several boxes granting the same item show as one entry.
        ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.Common, MergeTagItemInfoData(got), true);
    }



    /// <summary>
    /// 数据整理，把所有data.rewards,按照物品类型进行排序整理,奖励接口方法
    /// </summary>
    public static List<TagItemInfo> MergeTagItemInfoData(List<TagItemInfo> got)
    {
        if (null == got || got.Count == 0)
        {
            // Null or empty input gives null rather than an empty list.
            return null;
        }
        List<TagItemInfo> orignal = got;
        Dictionary<int, int> dic = new Dictionary<int, int>();
        for (int i = 0; i < orignal.Count; ++i)
        {
            // Counts for a repeated item id are added up, so {7,2},{9,1},{7,3} becomes {7,5} and
            // {9,1}.
            if (dic.ContainsKey(orignal[i].itemID))
            {
                dic[orignal[i].itemID] += orignal[i].itemNum;
            }
            else
            {
                dic.Add(orignal[i].itemID, orignal[i].itemNum);
            }
            
        }

        List<TagItemInfo> newList = new List<TagItemInfo>();
        foreach (var pair in dic)
        {
            TagItemInfo info = new TagItemInfo();
            info.itemNum = pair.Value;
            info.itemID = pair.Key;
            newList.Add(info);
        }
        return newList;
    }


    /// <summary>
    /// 设置开宝箱的数据 ,在宝箱不足时刷新界面，使按钮变暗 放在数据类中 开宝箱时被调用
    /// </summary>
    /// <param name="id"></param>
    /// <param name="count"></param>
    public static void SetViewOpenData(int id, int count)
    {
        if (CSharpFunctionToLua.Check("UIMagicFamChestLogic", "SetViewOpenData"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamChestLogic", "SetViewOpenData", id, count);
            return;
        }

        Instance().m_Monitor.SetBoxOpenData(id, count);
    }
    #endregion

    public static UIMagicFamChestViewData GetCurrentViewData()
    {
        // Returns the shared object itself, so changes made through it affect what the next Fire
        // shows.
        return Instance().m_Monitor;
    }
}
