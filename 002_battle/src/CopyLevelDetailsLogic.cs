/*
 * Drives the stage details screen for one CopyCfg level through a single static instance. Nearly
 * every public method first asks CSharpFunctionToLua whether a Lua version exists; if it does, the
 * call is handed to Lua and the C# body is skipped. The show methods reject elite levels whose
 * related level is not yet passed, then InitView stores the config, shows the view, loads the
 * level record and wires the view's button callbacks. Battle and sweep buttons run open-level,
 * star, stamina, attempt-count and ticket checks before sending COPY requests. Responses update
 * battle or sweep data, refresh the view and raise StageRemainCountUpdate; m_CurrentCopyCfg and
 * m_CurrentCopyLevelRecord must be set by InitView before any callback runs.
 */
using UnityEngine;
using System;
using NSGameData;
using GameFramework;
using Privilege;
using UIEventSystem;
using LuaInterface;
using BattleServer;
using CONFIG_chineseString;
/// <summary>
/// 副本章节详情
/// </summary>
public class CopyLevelDetailsLogic
{
    // 界面参数
    private CopyLevelDetailsView m_CopyLevelDetailsView;
    // 关卡配置
    private CopyCfg m_CurrentCopyCfg;
    // 关卡记录
    private TagCopyLevelRecord m_CurrentCopyLevelRecord;
    // 是否是一键扫荡
    private bool isSweepOnce = false;
    // 取消二次扫荡监听
    private Action cancelResweepListener;

    /// <summary>
    /// Only the static field initializer calls this, so the two global listeners below are
    /// registered once and stay for the program's lifetime, whether or not the screen is ever
    /// opened.
    /// </summary>
    private CopyLevelDetailsLogic()
    {
        // Any player attribute change, such as stamina, refreshes the labels; UpdateView returns
        // early until InitView has stored a config and record.
        UIEventSystem.UIEventMgr.Register(PlayerData.PlayerUpdateEvents.AttrUpdate.ToString(), (typ, arg) =>
        {
            UpdateView();
        });
        // A reconnect clears the resweep flag, so the next sweep result opens as a first sweep.
        UIEventSystem.UIEventMgr.Register(Main.GameMainEvent.Reconnected.ToString(), (typ, arg) =>
        {
            Reset();
        });

    }

    /// <summary>
    /// 单例
    /// </summary>
    static private CopyLevelDetailsLogic m_CopyLevelDetailsLogic = new CopyLevelDetailsLogic();

    /// <summary>
    /// Set by the ReSweep listener and read by RequestSweep's response to pick ShowViewReSweep. It
    /// is cleared by Reset on that path, on a request error, or on reconnect.
    /// </summary>
    private bool isResweep = false;
    private void Reset()
    {
        isResweep = false;
    }
    /// <summary>
    /// 关卡
    /// </summary>
    public enum CopeLevelEvents
    {
        /// <summary>
        /// Raised to tell other screens that attempt counts changed; raised after a successful
        /// purchase or sweep.
        /// </summary>
        StageRemainCountUpdate = 0,     //关卡剩余挑战次数更新
        /// <summary>
        /// Handled by the listener registered in InitView, which repeats the last sweep kind.
        /// </summary>
        ReSweep = 1,
    };
    /// <summary>
    /// Reopens the screen with the config kept from the last InitView; if none was stored,
    /// NormalShowView returns on the null check.
    /// </summary>
    public static void ShowHistoryView()
    {
        if (CSharpFunctionToLua.Check("CopyLevelDetailsLogic", "ShowHistoryView"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopyLevelDetailsLogic", "ShowHistoryView", new object[0]);
            return;
        }
        // 0. 打开页面
        NormalShowView(m_CopyLevelDetailsLogic.m_CurrentCopyCfg);
    }

    /// <summary>
    /// 普通显示
    /// </summary>
    public static void NormalShowView(CopyCfg copyCfg)
    {
        if (CSharpFunctionToLua.Check("CopyLevelDetailsLogic", "NormalShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopyLevelDetailsLogic", "NormalShowView", new object[] { copyCfg });
            return;
        }
        if (copyCfg == null ) { return; }

        // For elite levels this shows a tip and stops when the related level has no stars.
        if (!m_CopyLevelDetailsLogic.IsEliteLevelPass(copyCfg))
            return;

        // 0. 打开页面
        m_CopyLevelDetailsLogic.InitView(copyCfg, false);
    }

    /// <summary>
    /// 直接显示
    /// </summary>
    public static void DirectShowView(CopyCfg copyCfg, bool needback = true)
    {
        if (CSharpFunctionToLua.Check("CopyLevelDetailsLogic", "DirectShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopyLevelDetailsLogic", "DirectShowView", new object[] { copyCfg, needback });
            return;
        }
        if (copyCfg == null) { return; }

        if (!m_CopyLevelDetailsLogic.IsEliteLevelPass(copyCfg))
            return;

        // 0. 打开页面
        m_CopyLevelDetailsLogic.InitView(copyCfg, needback);
    }

    // 直接显示页面
    public static void DirectShowView(int copyId, bool needback, Action<ICopyLevelDetailsView> InitCallback = null)
    {
        if (CSharpFunctionToLua.Check("CopyLevelDetailsLogic", "DirectShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopyLevelDetailsLogic", "DirectShowView", new object[] { copyId, needback, InitCallback });
            return;
        }
        // If the id has no config, DirectShowView returns without opening, and InitCallback then
        // receives whatever view m_CopyLevelDetailsView last held.
        CopyCfg copyCfg = CopyCfgHelper.Instance.GetCopyCfg(copyId);
        DirectShowView(copyCfg, needback);

        if (InitCallback != null)
            InitCallback(m_CopyLevelDetailsLogic.m_CopyLevelDetailsView);
    }

    // 原生Init
    private void InitData(GameFramework.View baseView = null)
    {
        // Passed to Show as the view's activation callback, so reactivating the view reruns the
        // view-level InitView on the singleton.
        var copyLevelDetailsView = baseView as CopyLevelDetailsView;
        m_CopyLevelDetailsLogic.InitView(copyLevelDetailsView);
    }

    // lua用需要public
    public void InitView(CopyCfg copyCfg, bool needBack = false)
    {
        if (CSharpFunctionToLua.Check("CopyLevelDetailsLogic", "InitView"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopyLevelDetailsLogic", "InitView", new object[] { copyCfg, needBack });
            return;
        }
        // Must be set before the view-level InitView, which reads m_CurrentCopyCfg.levelID to
        // fetch the record.
        m_CurrentCopyCfg = copyCfg;
        // 1. 重新打开，需要把相应的数据设置进去
        m_CopyLevelDetailsView = CopyLevelDetailsView.Show(new UIActiveEvent(InitData), needBack);

        // 2. 初始化
        InitView(m_CopyLevelDetailsView);
    }

    // lua用需要public
    public void InitView(CopyLevelDetailsView view)
    {
        if (CSharpFunctionToLua.Check("CopyLevelDetailsLogic", "InitView"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopyLevelDetailsLogic", "InitView", new object[] { view });
            return;
        }
        // The record supplies buyCount for purchases, passStar for the sweep check, and makes
        // UpdateView's null guard pass.
        m_CurrentCopyLevelRecord = CopyDataMgr.Instance.GetCopyLevelRecordByLevelID(
            m_CurrentCopyCfg.levelID);

        m_CopyLevelDetailsView = view;
        m_CopyLevelDetailsView.SetBackCallback(BackButtonCallback);
        m_CopyLevelDetailsView.SetEnterEmbattleDelegate(EnterEmbattleCallback);
        m_CopyLevelDetailsView.SetBuyBattleCountDelegate(BuyBattleCountCallback);
        m_CopyLevelDetailsView.SetSweepOnceCallback(SweepOnceCallback);
        m_CopyLevelDetailsView.SetSweepMoreThanOnceCallback(SweepMoreThanOnceCallback);
        m_CopyLevelDetailsView.UpdateView(m_CurrentCopyCfg, m_CurrentCopyLevelRecord);
        // Reactivating the view refreshes it with the latest record.
        m_CopyLevelDetailsView.ActiveEvent = UpdateView;
        SetSweepXXCountLabel();
        SetPowerConsumeLabelCount();

        // The Action returned by the previous Register is passed to DoOnceNull before a new
        // handler is registered, so repeated InitView calls replace the ReSweep handler instead of
        // adding more.
        cancelResweepListener.DoOnceNull();
        cancelResweepListener = UIEventMgr.Register(CopeLevelEvents.ReSweep.ToString(), (typ, arg) =>
        {
            // Marks the next sweep response as a resweep, then repeats the kind chosen last:
            // isSweepOnce true means a single sweep, false means the maximum count.
            isResweep = true;
            if (isSweepOnce) SweepOnceCallback();
            else SweepMoreThanOnceCallback();
        });
    }


    // 更新页面
    public void UpdateView()
    {
        if (CSharpFunctionToLua.Check("CopyLevelDetailsLogic", "UpdateView"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopyLevelDetailsLogic", "UpdateView", new object[0]);
            return;
        }
        // The attribute listener can fire before the screen was ever opened, so nothing is
        // refreshed until both values exist.
        if (m_CurrentCopyCfg == null || m_CurrentCopyLevelRecord == null) return;

        if (m_CopyLevelDetailsView != null && m_CopyLevelDetailsView.IsOnShowing)
        {
            // 刷新数据
            m_CurrentCopyLevelRecord = CopyDataMgr.Instance.GetCopyLevelRecordByLevelID(m_CurrentCopyCfg.levelID);

            m_CopyLevelDetailsView.UpdateView(m_CurrentCopyCfg, m_CurrentCopyLevelRecord);
            SetSweepXXCountLabel();
            SetPowerConsumeLabelCount();
        }
    }

    #region 回调
    /// <summary>
    /// 返回上一页
    /// </summary>
    public void BackButtonCallback()
    {
        if (CSharpFunctionToLua.Check("CopyLevelDetailsLogic", "BackButtonCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopyLevelDetailsLogic", "BackButtonCallback", new object[0]);
            return;
        }
        UIManager.Instance.CloseView(m_CopyLevelDetailsView);
    }

    /// <summary>
    /// 进入布阵界面
    /// </summary>
    public void EnterEmbattleCallback()
    {
        if (CSharpFunctionToLua.Check("CopyLevelDetailsLogic", "EnterEmbattleCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopyLevelDetailsLogic", "EnterEmbattleCallback", new object[0]);
            return;
        }
        // A closed level only shows a tip and stops; otherwise the stamina and power checks
        // below run.
        if(!CopyDataMgr.Instance.IsOpenLevel(m_CurrentCopyCfg.levelID))
        {
            UIMsgTips.Show(CommonConst.COPY_STAGE_NO_OPEN);
            return;
        }
        // 正常情况
        if (CheckCanBattle(1) && CheckBattlePower(m_CurrentCopyCfg,requestCopyBattle))
        {
            requestCopyBattle();
        }
    }
    /// <summary>
    /// Sends a COPY_BATTLE request for one attempt. Only a COPY_BATTLE_SUCCESS response stores the
    /// reward items and special items in BattleDataMgr and asks to enter battle, returning to the
    /// main city afterwards; any other result is ignored.
    /// </summary>
    void requestCopyBattle()
    {
        CopyService.MsgCopyRequest msgRequest = new CopyService.MsgCopyRequest();
        msgRequest.levelId = m_CurrentCopyCfg.levelID;
        msgRequest.requestType = CopyService.ERequestType.COPY_BATTLE;
        msgRequest.tagBattleData = new CopyService.TagBattleData();
        msgRequest.tagBattleData.levelId = m_CurrentCopyCfg.levelID;
        msgRequest.tagBattleData.battleClearingTime = 1;  // 挑战次数设默认值
        RequestSender.SendMessage<CopyService.MsgCopyRequest, CopyService.MsgCopyResponse>(
            MsgDef.Command.COPY, msgRequest,
            (int cmdId, int seqId, CopyService.MsgCopyResponse responseMsg) =>
            {
                if (responseMsg.eResultType != CopyService.EResultType.COPY_BATTLE_SUCCESS) { return; }
                // 设置BattleItem数据
                BattleDataMgr.Instance.SetBattleItem(responseMsg.tagItemList);
                // 设置精粹数据
                BattleDataMgr.Instance.SetESpecialItemInfo(responseMsg.eSpecialItemIdList);
                 // 请求开始战斗
                BattleServerPara battleServerPara = new BattleServerPara();
                battleServerPara.copyId = m_CurrentCopyCfg.levelID;
                battleServerPara.posTypeKey = "copy";
                BattleDataMgr.Instance.RequestEnterBattle(
                    m_CurrentCopyCfg, GameSceneType.MainCity,battleServerPara);
            });
    }
    /// <summary>
    /// 检测战力值
    /// </summary>
    /// <returns></returns>
    public static bool CheckBattlePower(CopyCfg curCfg, Action sureAction)
    {
        if (CSharpFunctionToLua.Check("CopyLevelDetailsLogic", "CheckBattlePower"))
        {
            object ret = CSharpFunctionToLua.CallLuaFunction("CopyLevelDetailsLogic", "CheckBattlePower", new object[] { curCfg, sureAction });
            // The Lua result is converted to bool so both paths return the same type.
            return (bool)CSharpFunctionToLua.ConvertReturnValue(ret, "bool");
        }

        // A level with no recommended power skips the check. The comparison below uses minPower,
        // not recommendedPower.
        if (curCfg.recommendedPower <= 0)
            return true;

        //当前战力
        UserTmpGameData userData = UserTmpGameDataHolder.Instance.get();
        // Missing user data counts as zero power. Example: minPower 3000 and power 2500 shows the
        // dialog and returns false; power 3200 returns true.
        int curPower = null == userData ? 0 : userData.FightingAll;

        //战力不足
        if (curPower < curCfg.minPower)
        {
            //询问是否调灵
            string warnning = ChineseString.GetWithDefault("Recommend_Fight_Power_NotEnough", CodeChineseHelper.instance.GetCfg("415").Text);
            // YES runs sureAction to fight anyway and NO opens the role list; any other answer
            // does neither. The method returns false at once because the answer arrives later.
            UIMsgBox msgBox = UIMsgBox.ShowWithCloseable(warnning, string.Empty, eMsgBoxType.MB_YESNO, nType =>
            {
                if (nType == eMsgBoxType.MB_YES)
                {
                    sureAction();
                }
                if (nType == eMsgBoxType.MB_NO)
                {
                    RoleListLogic.Show();
                }
            });
            //颜色标记对面的战力推荐
            msgBox.SetLeftText(ChineseString.GetWithDefault("Recommend_Fight_Power_Less_Tip", CodeChineseHelper.instance.GetCfg("416").Text));
            //颜色标记本方的战力
            msgBox.SetRightText(ChineseString.GetWithDefault("Recommend_Fight_Power_Normal_Tip", CodeChineseHelper.instance.GetCfg("417").Text));
            return false;
        }
        return true;
    }

    /// <summary>
    /// 设置扫荡多少次或扫荡
    /// </summary>
    public void SetSweepXXCountLabel()
    {
        if (CSharpFunctionToLua.Check("CopyLevelDetailsLogic", "SetSweepXXCountLabel"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopyLevelDetailsLogic", "SetSweepXXCountLabel", new object[0]);
            return;
        }
        // Example: a sweepable count of 0 shows the no-sweep text, and 4 formats the count text
        // with 4.
        string label = string.Empty;
        int canSweepCount = GetCanSweepCount();
        if (canSweepCount <= 0)
        {
            label = CommonConst.COPY_TIPS_NOT_SWEEP;
        }
        else
        {
            label = string.Format(CommonConst.COPY_TIPS_SWEEP_XX_COUNT, canSweepCount);
        }

        m_CopyLevelDetailsView.SetSweepXXCountLabel(label);
    }

    public void SetPowerConsumeLabelCount()
    {
        if (CSharpFunctionToLua.Check("CopyLevelDetailsLogic", "SetPowerConsumeLabelCount"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopyLevelDetailsLogic", "SetPowerConsumeLabelCount", new object[0]);
            return;
        }
        // The cost label turns red when current stamina is below the level's success cost, and
        // light orange otherwise.
        if (GameData.MainRole.Power < m_CurrentCopyCfg.succSubPower)
        {
            m_CopyLevelDetailsView.SetPowerConsumeLabelCount(Color.red);
        }
        else
        {
            m_CopyLevelDetailsView.SetPowerConsumeLabelCount(StandardColor.vLightOrange);
        }
    }

    /// <summary>
    /// 购买挑战次数
    /// </summary>
    public void BuyBattleCountCallback()
    {
        if (CSharpFunctionToLua.Check("CopyLevelDetailsLogic", "BuyBattleCountCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopyLevelDetailsLogic", "BuyBattleCountCallback", new object[0]);
            return;
        }
        // 当前购买次数
        int curBuyTimes = m_CurrentCopyLevelRecord.buyCount;

        int maxCount = 0;
        // 检查vip购买权限
        var result = PrivilegeDataMgr.CheckCnt<CopyPrivilegeNames>(CopyPrivilegeNames.CopyBuyTimeLimit, curBuyTimes, out maxCount);
        // When CheckCnt returns false, no purchase dialog is shown.
        if (!result)
        {
            return;
        }

        // 下次购买的消费
        CopyBuyLevelCfg copyBuyLevelCfg = CopyBuyLevelCfgHelper.Instance.GetCfg((curBuyTimes + 1).ToString());
        if (copyBuyLevelCfg == null) { GameDebug.LogWithFormat(GameDebug.Color.red, "copyBuyLevelCfg is null"); return; }

        // The dialog shows the next price and how many purchases have already been made.
        string label = string.Format(CommonConst.COPY_TIPS_RESET_STAGE_COUNT, copyBuyLevelCfg.needPurse, curBuyTimes.ToString());
        UIMsgBox.Show(label, CommonConst.TIPS_PROMPT, eMsgBoxType.MB_YESNO, (type) =>
        {
            if (type == eMsgBoxType.MB_YES)
            {
                // Each confirmation buys exactly one attempt.
                RequestBuyLevel(CopyService.ERequestType.BUY_LEVEL, m_CurrentCopyCfg.levelID, 1);
            }
        });
    }

    /// <summary>
    /// 一键扫荡通关
    /// </summary>
    public void SweepOnceCallback()
    {
        if (CSharpFunctionToLua.Check("CopyLevelDetailsLogic", "SweepOnceCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopyLevelDetailsLogic", "SweepOnceCallback", new object[0]);
            return;
        }

        // Sweeping also needs the COPY_SWEEP feature to be open.
        if (!CheckOpen())
            return;

        // isSweepOnce is set whether or not CheckCanSweep succeeds, so a later ReSweep repeats a
        // single sweep.
        CheckCanSweep(1);
        isSweepOnce = true;
    }

    /// <summary>
    /// 直接扫荡
    /// </summary>
    public void SweepMoreThanOnceCallback()
    {
        if (CSharpFunctionToLua.Check("CopyLevelDetailsLogic", "SweepMoreThanOnceCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopyLevelDetailsLogic", "SweepMoreThanOnceCallback", new object[0]);
            return;
        }
        // 检查VIP权限,还可以扫荡几次
        var result = PrivilegeDataMgr.CheckIsEnable<CopyPrivilegeNames>(CopyPrivilegeNames.MultiSweep, true);
        if (!result)
        {
            return;
        }

        if (!CheckOpen())
            return;

        CheckCanSweep(GetCanSweepCount());
        isSweepOnce = false;
    }

    /// <summary>
    /// 可扫荡多少次
    /// </summary>
    /// <returns></returns>
    private int GetCanSweepCount()
    {
        // Returns the smaller of the runs stamina can pay for and the attempts left; levels
        // without a limit cap attempts at 10. Example: stamina 55 and cost 6 give 9; with 3
        // attempts left the result is 3, and with no limit it is min(10, 9) = 9. A cost of 0 gives
        // 0.
        bool isLimit = CopyDataMgr.Instance.IsTimesLimit(m_CurrentCopyCfg);
        int canBattleNum = 0;
        int canSweepCount = 0;
        int powerConsume = m_CurrentCopyCfg.succSubPower;
        if (powerConsume > 0)
        {
            int canSweepNum = GameData.MainRole.Power / powerConsume;

            if (isLimit)
            {
                canBattleNum = CopyDataMgr.Instance.GetCanBattleCount(m_CurrentCopyCfg.levelID);
            }
            else
            {
                canBattleNum = 10;
            }
            canSweepCount = Math.Min(canBattleNum, canSweepNum);
        }
        return canSweepCount;
    }

    /// <summary>
    /// 检查能否挑战
    /// </summary>
    /// <returns></returns>
    private bool CheckCanBattle(int num)
    {

        // failPowerConsume is forced to 0, so the need is succSubPower × num. Example: cost 6 and
        // num 3 need 18 stamina; with 17 the shortage prompt shows and false is returned.
        int powerConsume = m_CurrentCopyCfg.succSubPower;
        int failPowerConsume = m_CurrentCopyCfg.failSubPower;
        // 只有 通关时 的体力消耗
        failPowerConsume = 0;
        if(num ==0)
        {
            // A request for zero runs is checked as one, so a sweep count of 0 still needs stamina
            // and an attempt for one run.
            num = 1;
        }
        if (GameData.MainRole.Power < (powerConsume - failPowerConsume) * num)
        {
            GameUtil.checkEnoughByType(eSpecialItemId.Power, (powerConsume - failPowerConsume) * num);
            return false;
        }
        
        if (CopyDataMgr.Instance.IsTimesLimit(m_CurrentCopyCfg))
        {
            int canBattleNum = CopyDataMgr.Instance.GetCanBattleCount(m_CurrentCopyCfg.levelID);
            if (canBattleNum < num || num == 0)
            {
                // When attempts are short, the buy dialog opens if a purchase is allowed, and a
                // tip shows otherwise. Either way false is returned, so nothing is sent on the
                // same click.
                if ( CopyDataMgr.Instance.IsCanBuyTimes(m_CurrentCopyCfg))
                {
                    BuyBattleCountCallback();
                }
                else 
                {
                    UIMsgTips.Show(CommonConst.TIPS_COUNT_NOT_ENOUGH);
                }
                return false;
            }
        }
        return true;
    }
    /// <summary>
    ///  是否开启功能扫荡按钮
    /// </summary>
    /// <returns></returns>
    private bool CheckOpen()
    {
        // 扫荡按钮
        return OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.COPY_SWEEP, true);
    }

    /// <summary>
    /// 检查是否能扫荡
    /// </summary>
    /// <returns></returns>
    private bool CheckCanSweep(int num)
    {
        // Sweeping needs three stars on this level, as stored in the record loaded by InitView.
        if (m_CurrentCopyLevelRecord.passStar < 3)
        {
            UIMsgTips.Show(CommonConst.COPY_TIPS_STAR_NO_ENOUGH);
            return false;
        }
        if (!CheckCanBattle(num))
        {
            return false;
        }

        //检测持有扫荡卷
        int count = GameData.Instance.GetItemCountByModelId(CommonConst.ITEM_SWEEP_TICKET);
        // Runs when tickets fall short. The gold check needs at least num − count gold: with num 5
        // and 2 tickets, 3 gold is enough, though the shortage prompt is given num.
        Action requestSweepAction = () =>
        {
            // 判断金币够不够
            if (GameData.MainRole.Gold >= num - count)
            {
                RequestSweep(CopyService.ERequestType.COPY_MORE_SWEEP, m_CurrentCopyCfg.levelID, num);
            }
            else
            {
                GameUtil.checkEnoughByType(eSpecialItemId.Gold, num);
            }
        };

        //检出不足
        Action goldCostTipAction = () =>
        {
            MsgBoxIgnoreViewData msgBoxIgnoreViewData = new MsgBoxIgnoreViewData();
            // The tip shows the number of missing tickets, num − count.
            msgBoxIgnoreViewData.Tips = string.Format(CommonConst.COPY_TIPS_SWEEP_TICKET_NOT_ENOUGH, num - count);
            msgBoxIgnoreViewData.SureAction = requestSweepAction;
            // Choosing ignore calls DoNotShowGoldCost; ShowGoldCostView then decides below whether
            // this dialog appears again.
            msgBoxIgnoreViewData.IgnoreAction = () => CopySweepIgnoreGoldTips.DoNotShowGoldCost();
            MsgBoxIgnoreLogic.Instance.ShowView(msgBoxIgnoreViewData);
        };

        if (count < num)
        {
            if (CopySweepIgnoreGoldTips.ShowGoldCostView())
            {
                goldCostTipAction();
            }
            else
            {
                requestSweepAction();
            }
        }
        else
        {
            // With enough tickets, the whole sweep is paid with tickets and no gold dialog
            // appears.
            RequestSweep(CopyService.ERequestType.SWEEP_LEVEL_TICKET, m_CurrentCopyCfg.levelID, num);
        }
        // Returns true even though the request or dialog result comes later; neither sweep
        // callback reads the result.
        return true;
    }

    private void RequestBuyLevel(CopyService.ERequestType requestType, int levelId, int count = 1)
    {
        CopyService.MsgCopyRequest msgRequest = new CopyService.MsgCopyRequest();
        msgRequest.levelId = levelId;
        msgRequest.requestType = requestType;
        msgRequest.tagBattleData = new CopyService.TagBattleData();
        msgRequest.tagBattleData.levelId = levelId;
        msgRequest.tagBattleData.battleClearingTime = count;
        RequestSender.SendMessage<CopyService.MsgCopyRequest, CopyService.MsgCopyResponse>(
            MsgDef.Command.COPY, msgRequest,
            (int cmdId, int seqId, CopyService.MsgCopyResponse responseMsg) =>
            {
                // Only PURCHASE_SUCCESS refreshes the screen and tells listeners that attempt
                // counts changed.
                if (responseMsg.eResultType != CopyService.EResultType.PURCHASE_SUCCESS) { return; }

                m_CopyLevelDetailsLogic.UpdateView();
                UIEventSystem.UIEventMgr.Raise(CopyLevelDetailsLogic.CopeLevelEvents.StageRemainCountUpdate.ToString());
            });
    }

    /// <summary>
    /// 扫荡
    /// </summary>
    private void RequestSweep(CopyService.ERequestType requestType, int levelId, int count)
    {
        CopyService.MsgCopyRequest msgRequest = new CopyService.MsgCopyRequest();
        msgRequest.levelId = levelId;
        msgRequest.requestType = requestType;
        msgRequest.tagBattleData = new CopyService.TagBattleData();
        msgRequest.tagBattleData.levelId = levelId;
        msgRequest.tagBattleData.battleClearingTime = count;
        BaseTask task = RequestSender.SendMessage<CopyService.MsgCopyRequest, CopyService.MsgCopyResponse>(
            MsgDef.Command.COPY, msgRequest,
            (int cmdId, int seqId, CopyService.MsgCopyResponse responseMsg) =>
            {
                // Special item info is stored before the result is checked, so it is set even when
                // the response is not COPY_BATTLE_END.
                CopySweepLogic.SetESpecialItemInfo(responseMsg.eSpecialItemIdList);
                if(responseMsg.eResultType != CopyService.EResultType.COPY_BATTLE_END) 
                { return; }

                var ret = CopyDataMgr.Instance.UpdateSweep(responseMsg.tagSweepInfoList, responseMsg.levelId);
                // A null result from UpdateSweep stops the handler with no view refresh or event.
                if (ret == null) return;

                // A first sweep while the sweep view is open appends to it; a resweep clears the
                // flag and opens the resweep view; otherwise the sweep view opens fresh.
                if (!isResweep && UIManager.Instance.IsOnShowing(ViewID.CopySweepView))
                {
                    CopySweepLogic.AddSweepData(ret, levelId);
                }
                else
                {
                    if (isResweep)
                    {
                        Reset();
                        // second
                        CopySweepLogic.ShowViewReSweep(ret, levelId);
                    }
                    else
                    {
                        // first
                        CopySweepLogic.ShowView(ret, levelId);
                    }
                }

                m_CopyLevelDetailsLogic.UpdateView();
                UIEventSystem.UIEventMgr.Raise(CopyLevelDetailsLogic.CopeLevelEvents.StageRemainCountUpdate.ToString());
            }, (int errorCode, string errorMsg) =>
            {
                // A failed request logs the code and message and clears the resweep flag, so the
                // next result is not treated as a resweep.
                Debug.LogError("RequestSweep error, code : " + errorCode + ", errorMsg : " + errorMsg);
                Reset();
            });
        task.SenderSeqPopupEvent = UISeqPopupExecuteEvent.Wait;
    }

    /// <summary>
    /// 精英关卡统一判定
    /// </summary>
    /// <param name="copyCfg"></param>
    /// <returns></returns>
    bool IsEliteLevelPass(CopyCfg copyCfg)
    {
        // levelType 1 marks an elite level, which opens only after its relevantID level has at
        // least one star.
        if (copyCfg.levelType == 1)
        {
            if (CopyDataMgr.Instance.GetCopyLevelRecordByLevelID(copyCfg.relevantID).passStar <= 0)
            {
                UIMsgTips.Show(CommonConst.COPY_TIPS_ELITE_NO_OPEN);
                return false;
            }
        }
        return true;
    }

    #endregion
}
