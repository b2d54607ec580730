/*
 * Show hands off to a Lua override when one is registered, and otherwise uses the single private
 * instance. ShowView checks the box item, its config and its count. It then caps the usable count
 * to between 1 and the number owned, opens the dialog, and wires one button to use one box and the
 * other to use the maximum. A USE_ITEM listener refreshes the labels after each use, or closes the
 * dialog when the box runs out. Hiding the dialog resets the state and passes the listener handle
 * to DoOnceNull.
 */
using MultiTasks;
using System;
using System.Collections.Generic;
using NSGameData;
using GameFramework;

internal class UseTreasureBoxLogic
{
    private UseTreasureBoxLogic()
    {
    }

    // 宝箱拥有量
    private static string BOX_NUM_LABEL = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("687").Text;
    // 一键使用修饰
    private static string AUTO_USE_LABEL = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("688").Text;


    /// <summary>
    /// State for the box on screen. The button callbacks and the USE_ITEM listener share it, and
    /// OnHideViewHandler clears it.
    /// </summary>
    private string boxDbId;
    private int boxTmpId;
    private int maxUseCount;
    private UIUseTreasureBoxView view;
    private System.Action useAction;
    private static readonly UseTreasureBoxLogic logic = new UseTreasureBoxLogic();

    // 打开使用宝箱界面 
    public static void Show(string boxDbId)
    {
		if (CSharpFunctionToLua.Check("UseTreasureBoxLogic", "Show"))
		{
			CSharpFunctionToLua.CallLuaFunction("UseTreasureBoxLogic", "Show", boxDbId);
			return;
		}
		logic.ShowView(boxDbId);
    }

    // 打开显示视图
    private void ShowView(string boxDbId)
    {
        var boxItemData = GameData.Instance.GetItemDataByDbId(boxDbId);
        if (boxItemData == null)
        {
            return;
        }
        this.boxDbId = boxDbId;
        boxTmpId = boxItemData.modelId;
        var boxItemCfg = ItemCfgHelper.instance.GetConfig(boxTmpId);
        if (boxItemCfg == null)
        {
            return;
        }
        var boxCount = boxItemData.count;
        if (boxCount <= 0) {
            return;
        }
        // 最高可使用
        var canUseCount = GetCanUseCount(boxCount);
        // GetCanUseCount returns -1 when there is no use-effect config and 0 when some cost can't
        // be paid once. Both become 1 here, and the result is then capped at boxCount. For
        // example, 5 boxes with 12 affordable uses give 5.
        canUseCount = canUseCount > 0 ? canUseCount : 1;
        canUseCount = canUseCount <= boxCount ? canUseCount : boxCount;// 不能够大于拥有量
        maxUseCount = canUseCount;
        view = UIManager.Instance.ShowView<UIUseTreasureBoxView>(ViewID.UI_UseTreasureBox);
        view.SetTreasureBoxIcon(boxItemCfg.icon);
        view.SetTreasureBoxName(boxItemCfg.name);
        view.SetTreasureBoxCount(string.Format(BOX_NUM_LABEL, boxCount));
        view.SetTreasureBoxDesc(boxItemCfg.description);
        view.SetAutoUseBtnLabel(string.Format(AUTO_USE_LABEL, canUseCount));
        // 使用线
        view.SetUseBtnAction(delegate() { UseTreasureBoxHandler(1); });
        // 自动使用
        view.SetAutoUseBtnAction(delegate() { UseTreasureBoxHandler(maxUseCount); });
        view.SetOnHideViewAction(OnHideViewHandler);
        InitViewAction();
    }

    // 初始化视图消息回调
    private void InitViewAction()
    {
        // After each use event, the box is reread by boxDbId. A missing item, a missing config or
        // a zero count closes the view. Otherwise the count label and maxUseCount are recomputed
        // with the same clamping as ShowView.
        useAction = UIEventSystem.UIEventMgr.Register(ItemEventType.USE_ITEM.ToString(), delegate(string a, object b) 
        {
            var boxItemData = GameData.Instance.GetItemDataByDbId(boxDbId);
            // 不存在
            if (boxItemData == null) {
                UIManager.Instance.CloseView(view);
                return;
            }
            boxTmpId = boxItemData.modelId;
            var boxItemCfg = ItemCfgHelper.instance.GetConfig(boxTmpId);
            // 异常
            if (boxItemCfg == null) {
                UIManager.Instance.CloseView(view);
                return;
            }
            var boxCount = boxItemData.count;
            // 不足
            if (boxCount <= 0) { 
                UIManager.Instance.CloseView(view);
                return;
            }
            // 计算拥有量
            var canUseCount = GetCanUseCount(boxCount);
            canUseCount = canUseCount > 0 ? canUseCount : 1;
            canUseCount = canUseCount <= boxCount ? canUseCount : boxCount;
            maxUseCount = canUseCount;
            view.SetTreasureBoxCount(string.Format(BOX_NUM_LABEL, boxCount));
            view.SetAutoUseBtnLabel(string.Format(AUTO_USE_LABEL, canUseCount));
            return;
        });
    }

    // 获取当前物品最多可以使用次数
    private int GetCanUseCount(int boxCount)
    {
        // -1 means no limit has been found yet. Each cost type can only lower ret, and 0 means at
        // least one cost is unaffordable.
        var ret = -1;
        var cfg = CONFIG_ItemUseEffect.ItemUseEffectCfg.GetByKey(boxTmpId.ToString());
        if (cfg == null)
        {
            return ret;
        }
        // 金币
        var needCoin = cfg.NeedCoin;
        if (needCoin > 0)
        {
            // Integer division gives whole uses: 250 coins at 100 each allow 2.
            ret = (int)GameData.MainRole.Coin / needCoin;
            if (ret <= 0) 
            {
                // 最大使用次数为0
                return ret;
            }
        }
        // 钻石
        var needGold = cfg.NeedGold;
        if (needGold > 0) 
        {
            var tmpCanUseCount = GameData.MainRole.Gold / needGold;
            // ret < 0 means no coin cost applied, so the gold count is taken as it is. Otherwise
            // the smaller count wins, so coin allowing 2 and gold allowing 5 keep ret at 2.
            if (ret < 0 || tmpCanUseCount < ret)
            {
                // 小于已经的数量
                ret = tmpCanUseCount;
            }
            if (ret <= 0)
            {
                // 最大使用次数为0
                return ret;
            }
        }
        // 物品
        var needItemDic = cfg.NeedItemMap;
        if (needItemDic == null || needItemDic.Count <= 0)
        {
            // Returns the currency-limited count, or boxCount when neither currency is required.
            // ret can't be 0 here, because 0 returned earlier.
            return ret > 0 ? ret : boxCount;
        }
        foreach (var item in needItemDic)
        {
            var needItemCount = item.Value;
            // 无效的消耗物品配置
            if (needItemCount <= 0)
                continue;
            int hasItemCount = GameData.Instance.GetItemCountByModelId(item.Key);
            if (hasItemCount <= 0)
            {
                // 最大使用次数为0
                ret = 0;
                break;
            }
            var tmpCanUseCount = hasItemCount / needItemCount;
            if (tmpCanUseCount <= 0)
            {
                // 最大使用次数为0
                ret = 0;
                break;
            }
            if (ret < 0 || tmpCanUseCount < ret)
            {
                // 小于已经的数量
                ret = tmpCanUseCount;
            }
        }
        // Can still be -1 when no currency is required and every item-cost entry has a
        // non-positive amount.
        return ret;
    }

    // 使用宝箱
    private void UseTreasureBoxHandler(int useCount)
    {
        if (useCount <= 0)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("689").Text);
            return;
        }
        var cfg = CONFIG_ItemUseEffect.ItemUseEffectCfg.GetByKey(boxTmpId.ToString());
        if (cfg == null)
        {
            return;
        }
        // 钻石
        var needGold = cfg.NeedGold;
        // The request is dropped whenever checkEnoughByType returns true for the total gold cost,
        // needGold times useCount. Coin is checked the same way next.
        if (GameUtil.checkEnoughByType(eSpecialItemId.Gold, needGold * useCount))
        {
            return;
        }
        // 金币
        var needCoin = cfg.NeedCoin;
        if (GameUtil.checkEnoughByType(eSpecialItemId.Coin, needCoin * useCount))
        {
            return;
        }
        // 道具
        var needItemDic = cfg.NeedItemMap;
        foreach (var item in needItemDic ?? new Dictionary<int, int>())
        {
            var needItemCount = item.Value * useCount;
            // 不存在消耗物品
            if (needItemCount <= 0)
                continue;
            var itemCfg = ItemCfgHelper.instance.GetConfig(item.Key);
            if (itemCfg == null)
            {
                continue;
            }
            var hasItemCount = GameData.Instance.GetItemCountByModelId(item.Key);
            // Owning 3 of an item that costs 2 per box, using 2 boxes needs 4, and 3 / 4 = 0 opens
            // the shortage dialog. Choosing Yes opens ItemGainLogic for that item, any other
            // answer closes the view, and no request is sent.
            var useRange = hasItemCount / needItemCount;
            // 物品不足
            if (useRange <= 0)
            {
                UIMsgBox.Show(string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("690").Text, itemCfg.name), null, eMsgBoxType.MB_YESNO, delegate(eMsgBoxType type)
                {
                    if (type == eMsgBoxType.MB_YES)
                    {
                        ItemGainLogic.Show(item.Key, 0);
                    }
                    else
                    {
                        UIManager.Instance.CloseView(logic.view);
                    }
                }, null);
                return;
            }
        }
        // The use request is sent only after every cost check passes.
        var msg = new ItemBag.UseItemInfo();
        msg.dbId = boxDbId;
        msg.count = useCount;
        NetMsg_ItemBag.UseItemRequest(msg);
    }

    // 视图隐藏回调
    private void OnHideViewHandler()
    {
        boxDbId = string.Empty;
        boxTmpId = 0;
        maxUseCount = 0;
        useAction.DoOnceNull();
    }
}
