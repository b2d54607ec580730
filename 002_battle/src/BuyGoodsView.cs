/*
 * Popup that shows a purchasable item's icon, name, value, quantity and total cost, with buttons
 * to change the quantity and to buy. The owner calls ShowView, assigns ChangeNum and BuyOnClick,
 * then calls RefreshView. RefreshView caches the item config and unit price, and RefreshCount and
 * the buy handler read both, so it has to run before either of them. The buy handler checks the
 * role's funds in the item's currency before it calls the supplied action.
 */
using GameFramework;
using UnityEngine;

public class BuyGoodsView : UIBaseView
{
    private UISprite spriteMoney;
    UILabel nameTxt;
    UILabel expTxt;
    UILabel numTxt;
    UILabel costTxt;
    GameObject cutBtn;
    GameObject addBtn;
    GameObject maxBtn;
    GameObject closeBtn;
    UIButton buyBtn;
    PartItemIcon item;

    private int itemCost;
    private int cost;
    private ConsumeCfg cfg;

    public static BuyGoodsView ShowView()
    {
        return UIManager.Instance.ShowView<BuyGoodsView>(ViewID.BuyGoods);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        nameTxt = transform.Find("offset/Jingyandan/Dengji").GetComponent<UILabel>();
        costTxt = transform.Find("offset/Jingyandan/Jiage/Label").GetComponent<UILabel>();
        expTxt = transform.Find("offset/Jingyandan/EXP/Label").GetComponent<UILabel>();
        numTxt = transform.Find("offset/Jingyandan/Shuliang/Label").GetComponent<UILabel>();
        item = PartItemIcon.GetItemIcon(transform.Find("offset/Jingyandan/wupin"),true,true);
        item.transform.localScale = Vector3.one * 0.6f;
        cutBtn = transform.Find("offset/Jian").gameObject;
        addBtn = transform.Find("offset/Jia").gameObject;
        maxBtn = transform.Find("offset/BT_MAX").gameObject;
        closeBtn = transform.Find("offset/Button1").gameObject;
        buyBtn = gameObject.FindThenScript<UIButton>("offset/Button2");

        closeBtn.GetEvtListener().onClick = (GameObject o) =>
        {
            uiManager.CloseView(ID);
        };

        spriteMoney = gameObject.FindThenScript<UISprite>("offset/Jingyandan/Jiage/Zuanshi");
    }

    public void RefreshView(int itemId, int itemCount)
    {
        item.SetData(itemId, false, false);
        cfg = ItemCfgHelper.instance.GetConfig(itemId) as ConsumeCfg;
        // With no ConsumeCfg for this id the method stops here, so the labels and itemCost keep
        // whatever an earlier call left.
        if (cfg == null)
            return;
        nameTxt.text = cfg.name;
        itemCost = cfg.cost;
        expTxt.text = "+" + cfg.value;
        RefreshCount(itemCount);

        SpecialItemCfg scfg = (ItemCfgHelper.instance.GetConfig(cfg.moneyType) as SpecialItemCfg);
        if (scfg != null)
        {
            // The sprite name is the currency icon name minus its first five characters; an icon
            // name shorter than five makes Remove throw ArgumentOutOfRangeException.
            spriteMoney.spriteName = scfg.icon.Remove(0, 5);
        }
    }

    public void RefreshCount(int itemCount)
    {
        // Total is unit price times quantity in int arithmetic, e.g. price 20 and quantity 3 give
        // 60; buy checks use this cached value.
        cost = itemCost * itemCount;
        costTxt.text = cost.ToString();
        numTxt.text = itemCount.ToString();
    }

    /// <summary>
    /// Setter only: each assignment replaces the click handlers of all three buttons, so assigning
    /// twice does not stack calls.
    /// </summary>
    public System.Action<int> ChangeNum
    {
        set
        {
            addBtn.GetEvtListener().onClick = (GameObject o) =>
            {
                value(1);
            };

            cutBtn.GetEvtListener().onClick = (GameObject o) =>
            {
                value(-1);
            };

            maxBtn.GetEvtListener().onClick = (GameObject o) =>
            {
                // Max sends a step of 99 rather than a target; BuyGoodsLogic.ChangeNum clamps any
                // total over 99 down to 99, so from 5 it becomes 99.
                value(99);
            };
        }
    }

    public void BuyOnClick(System.Action action)
    {
        UIUtility.SetButtonEventDelegate(buyBtn,delegate()
        {
            bool noMoney = false;
            // Currency type 1 is compared with the main role's Coin and shows a tip text on a
            // shortfall; any other type goes to checkEnoughByType, whose result is stored as
            // noMoney as returned.
            if (cfg.moneyType == 1)
            {
                if (NSGameData.GameData.MainRole.Coin < cost)
                {
                    noMoney = true;
                    UIMsgTips.ShowText(CodeChineseHelper.instance.GetCfg("89").Text);
                }
            }
            else
            {
                noMoney = GameUtil.checkEnoughByType((eSpecialItemId)cfg.moneyType, cost);
            }

            // The purchase action runs only when one was supplied and noMoney is still false.
            if (action != null && !noMoney)
            {
                action();
            }
        }, true);
    }
}
