/*
 * Drives a quantity-picker purchase dialog for one store commodity. ShowView either hands the call
 * to a Lua override and returns null, or binds the view's four buttons to this object's handlers
 * and fills the view through InitData. The handlers share buyCount and maxBuyCount, which InitData
 * resets on each show. Add, reduce and max keep the shown count and total cost in step, and buy
 * sends the exchange request with the current count and closes the dialog. GetInstance returns the
 * object held by SingletonPool.
 */
using GameFramework;
using NSGameData;

public class FragmentBuyLogic
{
    private FragmentBuyView view;
    private CommodityData commodity;
    private CommodityCfg cfg;
    /// <summary>
    /// Upper bound for buyCount, set in InitData: the remaining exchanges for a limited commodity,
    /// or 999 when exchangeTime is 0.
    /// </summary>
    private int maxBuyCount;

    /// <summary>
    /// Quantity currently chosen; it starts at 1 and InitData resets it to 1 on every show.
    /// </summary>
    private int buyCount = 1;
    public FragmentBuyLogic()
    {
        
    }

    public static FragmentBuyLogic GetInstance()
    {
        return SingletonPool.Get<FragmentBuyLogic>();
    }

    public FragmentBuyView ShowView(CommodityData commodity)
    {
        // When the check reports a Lua version of this method, the Lua side does the work and none
        // of the C# state or view below is set up.
        if (CSharpFunctionToLua.Check("FragmentBuyLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("FragmentBuyLogic", "ShowView", commodity);
            return null;
        }

        this.commodity = commodity;
        cfg = StoreHelper.instance.GetCommodityCfg(this.commodity.id);
        view = FragmentBuyView.Show();
        view.AddClick(OnBtnAddClick);
        view.ReduceClick(OnBtnReduceClick);
        view.MaxClick(OnMaxClick);
        view.BuyClick(OnBtnBuyClick);
        // InitData runs only after view is assigned and the handlers are bound, because it writes
        // into view.
        InitData();
        return view;
    }

    private void InitData()
    {
        buyCount = 1;
        BaseItemCfg itemCfg = ItemCfgHelper.instance.GetConfig(cfg.goodsId);
        // With no item config only a tip is shown; the view fields and maxBuyCount are left as
        // they were.
        if (itemCfg == null)
        {
            UIMsgTips.Show("配置表错误：物品表没有物品id为" + cfg.goodsId
                + @ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("942").Text);
            return;
        }
        ItemBag.EItemTypeDef ltype = ItemCfgHelper.GetItemTypeById(cfg.goodsId);
        view.SetItemName(itemCfg.name);
        view.SetItem(itemCfg.id);
        view.SetHasNum( @ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("876").Text + " " + GameData.Instance.GetItemCountByModelId(cfg.goodsId) + " " + @ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("877").Text);
        view.SetBuyCount(buyCount.ToString());
        // The starting cost is one unit's price, matching the starting buyCount of 1.
        view.SetCost(cfg.cost.ToString());
        view.SetCostType(SpriteUtil.GetSpecialItemImage(cfg.costType));
        view.SetItemDesc(itemCfg.description);
        
        // exchangeTime 0 means no per-commodity limit: the cap becomes 999 and the max button is
        // hidden. Otherwise, for example, exchangeTime 5 with exchangeCount 3 gives maxBuyCount 2.
        if (commodity.cfg.exchangeTime == 0)
        {
            maxBuyCount = 999;
            view.SetMaxButtonEnable(false);
        }
        else
        {
            maxBuyCount = commodity.cfg.exchangeTime - commodity.exchangeCount;
            view.SetMaxButtonEnable(true);
        }
        // Zero or fewer remaining exchanges change only the buy button's sprite and caption here.
        if (maxBuyCount <= 0)
        {
            view.SetBuyButtonBackgroud("btn_19");
            view.SetBuyButtonText(@ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("944").Text);
        }
    }

    private void OnBtnBuyClick()
    {
        // Sends the commodity id and the chosen quantity; the dialog closes without waiting for a
        // reply.
        NetMsg_Store.SendExchangeCommodity(commodity.id, buyCount);

        UIManager.Instance.CloseView(ViewID.FragmentBuy);
    }

    private void OnBtnReduceClick()
    {
        // The count never drops below 1, and the labels are rewritten even when it is already 1.
        // The total is buyCount times the unit cost, so 3 at 20 shows 60.
        if (buyCount > 1)
        {
            buyCount--;
        }
        view.SetBuyCount(buyCount.ToString());
        view.SetCost((buyCount*commodity.cfg.cost).ToString());
    }

    private void OnBtnAddClick()
    {
        // Stops at maxBuyCount; when maxBuyCount is 0 or less, the count stays at 1.
        if (buyCount < maxBuyCount)
        {
            buyCount++;
        }
        view.SetBuyCount(buyCount.ToString());
        view.SetCost((buyCount * commodity.cfg.cost).ToString());
    }

    private void OnMaxClick()
    {
        // Jumps straight to the cap; for example, maxBuyCount 4 at cost 20 shows 4 and 80.
        buyCount = maxBuyCount;
        view.SetBuyCount(maxBuyCount.ToString());
        view.SetCost((maxBuyCount * commodity.cfg.cost).ToString());
    }
}
