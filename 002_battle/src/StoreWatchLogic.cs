/*
 * Runs the awakening reward preview window, which splits the reward pool into pieces (isPiece
 * equal to 1) and other items, each on its own tab. ShowView binds both tab handlers, clears the
 * tab flags, enables only the tabs that have at least one matching entry, and then selects the
 * item tab. The two flags record which tab is bound, so a second click on the current tab does not
 * rebuild the list.
 */
using UnityEngine;
using System.Collections.Generic;
using NSGameData;
using CONFIG_store;

public class StoreWatchLogic
{
    StoreWatchView view;
    bool blnBtnPieceClick;
    bool blnBtnItemClick;

    public static StoreWatchLogic GetInstance()
    {
        return SingletonPool.Get<StoreWatchLogic>();
    }

    /// <summary>
    /// 显示觉醒奖励预览界面
    /// </summary>
    /// <returns></returns>
    public StoreWatchView ShowView()
    {
        if (CSharpFunctionToLua.Check("StoreWatchLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("StoreWatchLogic", "ShowView", new object[0]);
            return null;
        }

        view = StoreWatchView.Show();
        view.BtnItemClick(OnBtnItemClick);
        view.BtnPieceClick(OnBtnPieceClick);

        // Both flags are cleared before the default selection below; otherwise a reopened window
        // whose item flag was still set would skip binding its list.
        blnBtnPieceClick = false;
        blnBtnItemClick = false;


        //根据配置里的奖励类型来判断按钮状态
        CheckButtonActive();

        //界面默认显示这个
        OnBtnItemClick();
        return view;
    }

    private void CheckButtonActive()
    {
        Dictionary<int, WakenLotteryRewardPoolCfg> map = StoreHelper.instance.RewardMap;
        List<WakenLotteryRewardPoolCfg> list = new List<WakenLotteryRewardPoolCfg>();
        bool blnPieceActive = false;
        bool blnItemActive = false;
        foreach (WakenLotteryRewardPoolCfg cfg in map.Values)
        {
            ItemBag.EItemTypeDef itemType=ItemCfgHelper.GetItemTypeById(cfg.rewardItemId);
            // The scan stops early once both categories have been seen.
            if (blnPieceActive && blnItemActive != false)
            {
                break;
            }
            if (cfg.isPiece == 1 && !blnPieceActive)
            {
                blnPieceActive = true;
            }
            if (cfg.isPiece != 1 && !blnItemActive)
            {
                blnItemActive = true;
            }

        }

        // A tab with no matching entries is hidden.
        view.SetBtnPieceActive(blnPieceActive);
        view.SetBtnItemActive(blnItemActive);
    }

    // blnPiece-->是否是碎片
    private List<WakenLotteryRewardPoolCfg> FilterRewardType(bool blnPiece)
    {
        Dictionary<int, WakenLotteryRewardPoolCfg> map = StoreHelper.instance.RewardMap;
        List<WakenLotteryRewardPoolCfg> list = new List<WakenLotteryRewardPoolCfg>();
        // Entries come out in the dictionary's enumeration order, and each one lands in exactly
        // one of the two lists because the two conditions are complements.
        foreach (WakenLotteryRewardPoolCfg cfg in map.Values)
        {
            ItemBag.EItemTypeDef itemType = ItemCfgHelper.GetItemTypeById(cfg.rewardItemId);
            if (blnPiece && cfg.isPiece == 1)
            {
                list.Add(cfg);
            }
            if (!blnPiece && cfg.isPiece != 1)
            {
                list.Add(cfg);
            }
        }
        return list;
    }
    private void OnBtnPieceClick()
    {
        if (!blnBtnPieceClick)
        {
            blnBtnPieceClick = true;
            blnBtnItemClick = false;
            List<WakenLotteryRewardPoolCfg> list = FilterRewardType(true);
            view.BindingData(list);
        }
    }
    private void OnBtnItemClick()
    {
        if (!blnBtnItemClick)
        {
            blnBtnPieceClick = false;
            blnBtnItemClick = true;
            List<WakenLotteryRewardPoolCfg> list = FilterRewardType(false);
            view.BindingData(list);
        }
    }
}
