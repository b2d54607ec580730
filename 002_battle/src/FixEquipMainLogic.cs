/*
 * Client-side logic for the fixed-equipment feature: opening its main view, checking whether an
 * item can be levelled, advanced or awakened, picking consumables to cover an experience amount,
 * and sending upgrade requests to the server. Every request goes through NetMsg_FixEquip with a
 * success callback. On success the callback calls FixEquipMainData.Instance.NotifyChange with an
 * action type, and the advance and awaken paths open a popup first. Opening the view ties it to
 * shared state by registering its update method with FixEquipMainData and its red-point handlers
 * with the red point manager.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// Fix装备的MainLogic，一些业务逻辑
/// </summary>
public class FixEquipMainLogic
{
    #region Inner Class

    /// <summary>
    /// Orders item data by the quality of each item's config, ascending, by subtracting the right
    /// quality from the left; for qualities 3 and 5 Compare returns -2, so the quality-3 item sorts
    /// first.
    /// </summary>
    protected class CompareItemQuality : IComparer<tagItemData>
    {
        /// <summary>
        /// Shared comparer instance, so Sort calls need not allocate one.
        /// </summary>
        public static CompareItemQuality instance = new CompareItemQuality();
        public int Compare(tagItemData left, tagItemData right)
        {
            return ItemCfgHelper.instance.GetConfig(left.modelId).quality - ItemCfgHelper.instance.GetConfig(right.modelId).quality;
        }
    }

    #endregion

    #region Instance

    /// <summary>
    /// The instance is fetched from SingletonPool on every access rather than held in a field here.
    /// </summary>
    public static FixEquipMainLogic Instance
    {
        get
        {
            return SingletonPool.Get<FixEquipMainLogic>();
        }
    }

    #endregion

    #region Show

    /// <summary>
    /// 打开显示界面
    /// </summary>
    public void Show(bool showAwaken = false, string heroId = null)
    {
        #region Lua

        // When Lua has registered a Show override for this class, the call is forwarded with the
        // same arguments and the C# path below is skipped.
        if (CSharpFunctionToLua.Check("FixEquipMainLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("FixEquipMainLogic", "Show", showAwaken, heroId);
            return;
        }

        #endregion

        // The main view opens only after the server answers the Open_main_view request; the
        // success callback passes viewInitFunc so the view is wired to data and red points when it
        // is created.
        var msg = NetMsg_FixEquip.getCommonReqMsg(fixEquip.RequestType.Open_main_view);
        System.Action<fixEquip.CommonRspMsg> _OnGetDataSuccessFunc = (resp) =>
            {
                FixEquipMainView.Show(viewInitFunc, showAwaken, heroId);
            };
        System.Action<int, string> _OnSendFailFunc = (arg1, arg2) =>
            {
                if (arg1 == 403)
                {
                    return;
                }
                UIMsgTips.ShowText(arg2);
            };
        NetMsg_FixEquip.Send(msg, _OnGetDataSuccessFunc);
    }

    /// <summary>
    /// Subscribes the view's update method to FixEquipMainData changes and binds four red-point
    /// types to the matching view handlers, passing the view as the owner of each event.
    /// </summary>
    private void viewInitFunc(FixEquipMainView view)
    {
        FixEquipMainData.Instance.Register(view.UpdateView);
        InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.HERO_FIX_EQUIP_START_UP, view, view.UpdateAwakenRedPointState);
        InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.HERO_FIX_EQUIP_QUALITY_UP, view, view.UpdateAdvRedPointState);
        InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.FIX_EQUIP_HERO_LIST, view, view.UpdateHeroListRedPointState);
        InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.FIX_EQUIP_LIST, view, view.UpdateEquipListRedPointState);
    }

    #endregion

    /// <summary>
    /// Picks consumables of the given consume type, lowest quality first, until their combined
    /// value covers needExp; the two out lists are parallel, so index i of each describes the same
    /// item.
    /// </summary>
    public void GetConsumeItemListForExp(int needExp, int consumeType, out List<int> itemsId, out List<int> itemsCount)
    {
        itemsId = new List<int>();
        itemsCount = new List<int>();

        var selectableItemDatas = NSGameData.GameData.Instance.GetItemDataByConsumeType(consumeType);
        // Sorting in place means lower-quality items are spent before higher ones.
        selectableItemDatas.Sort(CompareItemQuality.instance);

        for (int i = 0; i < selectableItemDatas.Count; i++)
        {
            // The cast assumes every item of this consume type has a ConsumeCfg; its value is the
            // experience one unit gives.
            var curConfig = ItemCfgHelper.instance.GetConfig(selectableItemDatas[i].modelId) as ConsumeCfg;
            // Ceiling division: needExp 250 with value 100 gives 2, plus 1 for the remainder, so 3
            // units. If needExp is 0 the result is 0, and the first item is added with count 0
            // before the loop stops.
            int curNum = needExp / curConfig.value + (needExp % curConfig.value > 0 ? 1 : 0);

            itemsId.Add(selectableItemDatas[i].modelId);

            // Not enough of this item, so all its units are taken and the remainder carries on.
            // With 2 units of value 100 and needExp 250, 200 is subtracted and the next item must
            // cover 50. If every item runs out, the lists hold all of them and the shortfall is
            // not reported.
            if (curNum > selectableItemDatas[i].count)
            {
                itemsCount.Add(selectableItemDatas[i].count);
                needExp -= selectableItemDatas[i].count * curConfig.value;
            }
            else
            {
                // This item covers the rest, so the search ends here.
                itemsCount.Add(curNum);
                break;
            }
        }
    }

    #region Should Update Method

    /// <summary>
    /// Checks a normal level-up, either one level or up to MaxLevel when isToMax is set, using the
    /// level cost config for the equipment's plan and current level.
    /// </summary>
    public bool CheckFixItemCanUpgrade(FixEquipItemData itemData, bool isToMax)
    {
        var levelCost = FixEquipMainData.Instance.NormCostData.GetLevelCostCfg(itemData.EquipCfg.LevelCostPlanId, itemData.CurrentLevel);
        if (levelCost != null)
        {
            int cost;
            // The to-max cost sums the plan's costs from the current level to MaxLevel; otherwise
            // the cost is a single level's.
            if (isToMax)
            {
                cost = FixEquipMainData.Instance.NormCostData.GetAmountCostByPlanId(itemData.EquipCfg.LevelCostPlanId, itemData.CurrentLevel, itemData.MaxLevel);
            }
            else
            {
                cost = levelCost.costCount;
            }

            // Cost type 0 maps to the normal experience item, and any other value to the advanced
            // one.
            var specialType = levelCost.costType == 0 ? eSpecialItemId.FixEquipNormExp : eSpecialItemId.FixEquipAdvExp;
            // When checkEnoughByType returns true for this cost, the method returns false at once,
            // without the max-level check.
            if (GameUtil.checkEnoughByType(specialType, cost))
            {
                return false;
            }
        }

        // Reached when there is no level cost config or the cost check returned false; the tip
        // text comes from string config key 442.
        if (itemData.IsReachMaxLv)
        {
            UIMsgTips.ShowText(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("442").Text);  //已达装备等级上限
            return false;
        }

        return true;
    }

    /// <summary>
    /// Same pattern as CheckFixItemCanUpgrade, but the cost is in coins and is passed in by the
    /// caller.
    /// </summary>
    public bool CheckExpItemCanUpdate(FixEquipItemData itemData, int needCost)
    {
        if (GameUtil.checkEnoughByType(eSpecialItemId.Coin, needCost))
        {
            return false;
        }

        if (itemData.IsReachMaxLv)
        {
            UIMsgTips.ShowText(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("442").Text);  //已达装备等级上限
            return false;
        }

        return true;
    }

    /// <summary>
    /// Reads the quality config from the normal or experience table by equipment kind, keyed by
    /// plan id and current quality; the config is used without a null check, so one must exist.
    /// </summary>
    public bool CheckFixItemCanAdvance(FixEquipItemData itemData)
    {
        int cost;
        FixEquipCostType costType;
        var quality = itemData.Quality;
        if (itemData.IsNormEquip)
        {
            var cfgQuality = FixEquipMainData.Instance.NormQualityData.GetQualityCfg(itemData.EquipCfg.LevelCostPlanId, quality);
            cost = cfgQuality.costCount;
            costType = (FixEquipCostType)cfgQuality.costType;
        }
        else
        {
            var cfgQuality = FixEquipMainData.Instance.ExpQualityData.GetQualityCfg(itemData.EquipCfg.LevelCostPlanId, quality);
            cost = cfgQuality.costCount;
            costType = (FixEquipCostType)cfgQuality.costType;
        }

        var specialType = costType == 0 ? eSpecialItemId.FixEquipNormExp : eSpecialItemId.FixEquipAdvExp;
        if (GameUtil.checkEnoughByType(specialType, cost))
        {
            return false;
        }

        return true;
    }

    public bool CheckFixItemCanAwaken(FixEquipItemData itemData)
    {
        return true;
    }

    /// <summary>
    /// True only when the item is at MaxLevel and its quality upgrade can be activated.
    /// </summary>
    public bool CheckNeedQualityUpgrade(FixEquipItemData itemData)
    {
        if (itemData.CurrentLevel == itemData.MaxLevel && itemData.CanActiveQualityUpgrade)
        {
            return true;
        }

        return false;
    }

    #endregion

    #region Should Send to Server Method

    /// <summary>
    /// Requests a single normal level-up. Each send method fills ownerId and equipId the same way
    /// so the server can find the equipment on its owner.
    /// </summary>
    public void SendNormEquipUpgrade(FixEquipItemData itemData)
    {
        var msg = NetMsg_FixEquip.getCommonReqMsg(fixEquip.RequestType.Norm_level_up);
        msg.ownerId = itemData.OwnerId;
        msg.equipId = itemData.ID;

        System.Action<fixEquip.CommonRspMsg> _OnGetDataSuccessFunc = (rsp) =>
        {
            Debug.Log(string.Format("<color=magenta>SendNormEquipUpgrade Success, item id : {0}</color>", itemData.ID));
            FixEquipMainData.Instance.NotifyChange(FixEquipActionType.UPGRADE_SUCCESS);
        };
        NetMsg_FixEquip.Send(msg, _OnGetDataSuccessFunc);
    }

    /// <summary>
    /// One-key request for the normal level-up, reported to listeners as UPGRADE_TO_MAX_SUCCESS.
    /// </summary>
    public void SendNormEquipUpgradeToMax(FixEquipItemData itemData)
    {
        var msg = NetMsg_FixEquip.getCommonReqMsg(fixEquip.RequestType.Norm_level_up_one_key);
        msg.ownerId = itemData.OwnerId;
        msg.equipId = itemData.ID;

        System.Action<fixEquip.CommonRspMsg> _OnGetDataSuccessFunc = (rsp) =>
        {
            Debug.Log(string.Format("<color=magenta>SendNormEquipUpgradeToMax Success, item id : {0}</color>", itemData.ID));
            FixEquipMainData.Instance.NotifyChange(FixEquipActionType.UPGRADE_TO_MAX_SUCCESS);
        };
        NetMsg_FixEquip.Send(msg, _OnGetDataSuccessFunc);
    }

    /// <summary>
    /// The selected consumables, such as those chosen by GetConsumeItemListForExp, go into the
    /// request's expLevelUpReqParams.
    /// </summary>
    public void SendExpUpgrade(FixEquipItemData itemData, List<fixEquip.SelectItem> selectItems)
    {
        var msg = NetMsg_FixEquip.getCommonReqMsg(fixEquip.RequestType.Exp_level_up);
        msg.ownerId = itemData.OwnerId;
        msg.equipId = itemData.ID;
        msg.expLevelUpReqParams = new fixEquip.ExpLevelUpReqParams();
        msg.expLevelUpReqParams.selectItem.AddRange(selectItems);

        System.Action<fixEquip.CommonRspMsg> _OnGetDataSuccessFunc = (rsp) =>
        {
            Debug.Log(string.Format("<color=magenta>SendExpUpgrade Success, item id : {0}</color>", itemData.ID));
            FixEquipMainData.Instance.NotifyChange(FixEquipActionType.UPGRADE_SUCCESS);
        };
        NetMsg_FixEquip.Send(msg, _OnGetDataSuccessFunc);
    }

    public void SendEquipAdvance(FixEquipItemData itemData)
    {
        // The request type follows the equipment kind: Norm_quality_up for normal equipment,
        // Exp_quality_up otherwise. Awaken and star-down choose the same way.
        var msg = NetMsg_FixEquip.getCommonReqMsg(itemData.IsNormEquip ? fixEquip.RequestType.Norm_quality_up : fixEquip.RequestType.Exp_quality_up);
        msg.ownerId = itemData.OwnerId;
        msg.equipId = itemData.ID;

        System.Action<fixEquip.CommonRspMsg> _OnGetDataSuccessFunc = (rsp) =>
        {
            // The popup is opened before listeners are notified of the change.
            FixEquipAdvancePopupView.Show(itemData);
            FixEquipMainData.Instance.NotifyChange(FixEquipActionType.ADVANCE_SUCCESS);
            Debug.Log(string.Format("<color=magenta>SendEquipAdvance Success, item id : {0}, quality : {1}</color>", itemData.ID, itemData.Quality));
        };
        NetMsg_FixEquip.Send(msg, _OnGetDataSuccessFunc);
    }

    public void SendEquipAwaken(FixEquipItemData itemData)
    {
        var msg = NetMsg_FixEquip.getCommonReqMsg(itemData.IsNormEquip ? fixEquip.RequestType.Norm_star_up : fixEquip.RequestType.Exp_star_up);
        msg.ownerId = itemData.OwnerId;
        msg.equipId = itemData.ID;

        System.Action<fixEquip.CommonRspMsg> _OnGetDataSuccessFunc = (rsp) =>
        {
            FixEquipAwakenPopupView.Show(itemData);
            FixEquipMainData.Instance.NotifyChange(FixEquipActionType.AWAKEN_SUCCESS);
            Debug.Log(string.Format("<color=magenta>SendEquipAwaken Success, item id : {0}, star : {1}</color>", itemData.ID, itemData.Star));
        };
        NetMsg_FixEquip.Send(msg, _OnGetDataSuccessFunc);
    }

    public void SendEquipStarLvDown(FixEquipItemData itemData)
    {
        var msg = NetMsg_FixEquip.getCommonReqMsg(itemData.IsNormEquip ? fixEquip.RequestType.Norm_star_down : fixEquip.RequestType.Exp_star_down);
        msg.ownerId = itemData.OwnerId;
        msg.equipId = itemData.ID;

        System.Action<fixEquip.CommonRspMsg> _OnGetDataSuccessFunc = (rsp) =>
        {
            // Shows a localized tip from the FIXEQUIP_STAR_REDUCE_TIP string once the server
            // confirms the star-level decrease.
            UIMsgTips.ShowText(ChineseCfgHelper.instance.GetString("FIXEQUIP_STAR_REDUCE_TIP"));
            Debug.Log(string.Format("<color=magenta>SendEquipAwaken Success, item id : {0}</color>", itemData.ID));
            FixEquipMainData.Instance.NotifyChange(FixEquipActionType.STAR_LV_DOWN_SUCCESS);
        };
        NetMsg_FixEquip.Send(msg, _OnGetDataSuccessFunc);
    }

    #endregion
}
