/*
 * The recharge page of the VIP view. UpdateUI asks VipLogic for the charge offers, and drawView
 * rebuilds the grid from them: it clears it, sorts, then adds one item per offer. Each item shows
 * title, description, price, recommend badge and icon. Clicking an item starts a purchase through
 * BaseChargeHandler and then records the payment info.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using GameFramework;

public class PartRecharge
{
    public Transform transform { get; private set; }
    private UIGrid grid;
    private string itemPrefab;
    private VipView vipView;

    public PartRecharge(Transform parent,VipView vipView)
    {
        transform = parent;
        this.vipView = vipView;
        grid = transform.Find("Scroll View/grid").GetComponent<UIGrid>();
        itemPrefab = "Assets/UIPrefab/MainCity/Vip/Part_VipRecharge.prefab";
    }

	private anysdk.anySdkIAPPlugin Paytypeview;
    public void UpdateUI()
    {
        VipLogic.Instance.RequireChargeData(drawView);
    }

    private void drawView(List<ChargeCfg> list)
    {
        // Old items are removed first, so repeated UpdateUI calls do not stack duplicate entries.
        GameUtil.DeleteAllChild(grid.transform);
        // Sorts the received list in place, in ascending order by SlotWithCard. For example, slots
        // 3, 1, 2 become 1, 2, 3.
        list.Sort(SortItem);
        foreach (ChargeCfg cfg in list)
        {
            SetGameObjectData(cfg);
        }
        grid.repositionNow = true;
    }

    private int SortItem(ChargeCfg arg1, ChargeCfg arg2)
    {
        // The flag is always false here, so the SlotWithCard branch is the one taken.
        bool hasLongLifeCard = false;
        if (!hasLongLifeCard)
        {
            return arg1.SlotWithCard - arg2.SlotWithCard;
        }
        else
        {
            return arg1.SlotWithoutCard - arg2.SlotWithoutCard;
        }
    }

    /// <summary>
    /// Walks the ids already charged and resolves each through ChargeCfgDataManager. Ids with no
    /// config are skipped. Returns true at the first lifelong month card found.
    /// </summary>
    private bool HasBuyLonglifeCard()
    {
        var ChargeInfo = ChargeInfoHolder.Instance.get();
        ChargeCfg chargeCfg = null;
        bool b = false;
        for (int i = 0; i < ChargeInfo.AlreadyChargeIds.Count; i++)
        {
            string producId = ChargeInfo.AlreadyChargeIds[i];
            chargeCfg = ChargeCfgDataManager.Instance.GetChargeCfg(producId);
            if (chargeCfg == null) continue;
            if (chargeCfg.ChargeType == ChargeType.MonthCardLiftLong)
            {
                b = true;
                break;
            }
        }
        return b;
    }

    private void SetGameObjectData(ChargeCfg cfg)
    {
        ChargeInfo mChargeInfo = ChargeInfoHolder.Instance.get();
        // A lifelong card that was already bought gets no grid item at all.
        if (cfg.ChargeType == ChargeType.MonthCardLiftLong && mChargeInfo.AlreadyChargeIds.Contains(cfg.Id))
        {
            return;
        }
        Transform tran = UIUtility.AddChildToTarget(grid.gameObject, UIPoolManager.Instance.GetUIPrefab(itemPrefab, ViewID.Vip), false, ViewID.Invaild).transform;
        UILabel label = tran.Find("name").GetComponent<UILabel>();
        label.text = cfg.Title;
        UILabel desc = tran.Find("desc").GetComponent<UILabel>();
        // Any offer other than MonthCard that was already bought shows an empty description. A
        // month card keeps its description even after purchase.
        if (cfg.ChargeType != ChargeType.MonthCard && mChargeInfo.AlreadyChargeIds.Contains(cfg.Id))
        {
            desc.text = string.Empty;
        }
        else
        {
            desc.text = cfg.Desc;
        }
        UILabel money = tran.Find("money").GetComponent<UILabel>();
        money.text = "$ " + cfg.DisplayMoney;

        // The recommend badge shows only when Recommend is exactly 1.
        tran.Find("Recommend").gameObject.SetActive(cfg.Recommend == 1);

        UITexture texture = tran.Find("gezi").GetComponent<UITexture>();
        texture.mainTexture = GameUtil.LoadTextureFromUI(cfg.Icon, ViewID.Invaild);
        texture.MakePixelPerfect();
        
        // Each click handler captures its own cfg, so every item buys its own offer.
        tran.gameObject.GetEvtListener().onClick = delegate(GameObject a)
        {
            SendChargeRequest(cfg);
        };
    }

    public bool Active
    {
        set
        {
            transform.gameObject.SetActive(value);
        }
    }

    public Transform UIPopUpViewRoot
    {
        get { return UIManager.Instance.GetTargetRoot(UIViewType.PopUp); }
    }

    /// <summary>
    /// 请求充值界面id
    /// </summary>
    public void SendChargeRequest(ChargeCfg cfg)
    {
        // The charge type sent is always Normal, whatever cfg.ChargeType is. The payment type is
        // the IOSPayment value copied from the charge-service response.
        BaseChargeHandler.Instance.DoCharge(cfg.Id, cfg.ProductName, cfg.ProductDesc, cfg.MoneyCount, (int)ChargeType.Normal, cfg.ChannelItemId,cfg.IOSPayment, null);

        //记录每次充值
        BaseChargeHandler.Instance.GetPayInfo(cfg.Id, cfg.MoneyCount, cfg.GoldCount, cfg.ProductName);
    }
}
