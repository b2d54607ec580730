/*
 * One commodity tile in the fragment exchange list. Init caches the child labels and sprites once,
 * guarded by tItem, so both Awake and SetData can call it. OnEnable takes an item icon under
 * CurItem each time the tile is enabled, and OnDisable returns it to the common pool. SetData
 * fills the tile from a CommodityData: the price, cost-currency sprite, remaining-exchange text,
 * super-goods mark and sold-out overlay. Depending on commodity.count, it then sets the click to
 * either forward the tile to WakenPieceExchangeLogic or show a sold-out tip.
 */
using UnityEngine;
using GameFramework;

public class PartFragmentItem:MonoBehaviour
{
    private Transform tItem;
    private UILabel lblCost;
    private UISprite costType;
    private UILabel lblItemName;
    private UILabel lblExchange;
    private PartItemIcon goods;
    private GameObject sellOut;

    /// <summary>
    /// The commodity last passed to SetData; OnItemClick passes the whole tile on, not only this
    /// commodity.
    /// </summary>
    public CommodityData commodity;
    private GameObject superGoodsMark;

    public static string GetItemPrefab()
    {
        return "Assets/UIPrefab/MainCity/Store/Part_FragmentItems.prefab";
    }

    private void Awake()
    {
        Init();
    }

    private void Init()
    {
        // tItem doubles as the initialised flag, so the child lookups run at most once per
        // instance.
        if (tItem != null)
        {
            return;
        }
        tItem = transform;
        lblCost = tItem.Find("Speed/num").GetComponent<UILabel>();
        costType = tItem.Find("Speed/ect").GetComponent<UISprite>();
        lblExchange = tItem.Find("count").GetComponent<UILabel>();
        lblItemName = tItem.Find("Name").GetComponent<UILabel>();
        sellOut = tItem.Find("SellOut").gameObject;
        superGoodsMark = tItem.Find("Mark").gameObject;
    }

    private void OnEnable()
    {
        GameObject go = transform.Find("CurItem").gameObject;
        // A fresh icon is taken on each enable, and its BoxCollider is switched off so the icon
        // itself takes no clicks.
        goods = PartItemIcon.GetItemIcon(go.transform);
        goods.GetComponent<BoxCollider>().enabled = false;
    }

    private void OnDisable()
    {
        // Returns the icon obtained in OnEnable to the common pool; the next OnEnable fetches a
        // new one.
        Pools.DeleteFromCommonPool(goods.gameObject);
    }

    private void OnItemClick(GameObject go)
    {
        WakenPieceExchangeLogic.GetInstance().OnFragmentItemClick(this);
    }

    public void SetData(CommodityData commodity,bool blnInit)
    {
        // Init is called again here in case SetData runs before Awake has; the guard makes a
        // repeat call cheap.
        Init();
        this.commodity = commodity;
        BaseItemCfg itemCfg = ItemCfgHelper.instance.GetConfig(commodity.cfg.goodsId);
        
        // Without an item config, an error is shown and the tile keeps whatever it displayed
        // before.
        if (itemCfg == null)
        {
            GameUtil.ShowError("item配置表错误：没有id为" + commodity.cfg.goodsId
                + @ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("942").Text);
            return;
        }

        goods.SetData(commodity.cfg.goodsId, commodity.cfg.count, false);
        lblItemName.gameObject.SetActive(false);

        lblCost.text = commodity.cfg.cost.ToString();

        // blnInit chooses between a still sold-out overlay, with its animator off and Quad hidden,
        // and an animated one, with its animator on and Quad visible. Sold out means exchangeCount
        // has reached a non-zero exchangeTime, for example 5 of 5. With exchangeTime 0 the overlay
        // stays off.
        if (blnInit)
        {
            if (commodity.exchangeCount >= commodity.cfg.exchangeTime && commodity.cfg.exchangeTime != 0)
            {
                sellOut.SetActive(true);
                Animator sellOutAnimator = sellOut.GetComponent<Animator>();
                sellOutAnimator.enabled = false;

                Transform transQuod = tItem.Find("SellOut/Quad").transform;
                transQuod.gameObject.SetVisible(false);
            }
            else
            {
                sellOut.SetActive(false);
            }
        }
        else
        {
            sellOut.SetActive(commodity.cfg.exchangeTime <= commodity.exchangeCount && commodity.cfg.exchangeTime != 0);
            Animator sellOutAnimator = sellOut.GetComponent<Animator>();
            sellOutAnimator.enabled = true;
            Transform transQuod = tItem.Find("SellOut/Quad").transform;
            transQuod.gameObject.SetVisible(true);
        }
        
        //次数为0隐藏次数
        if (commodity.cfg.exchangeTime == 0)
        {
            lblExchange.gameObject.SetActive(false);
        }
        else
        {
            lblExchange.gameObject.SetActive(true);
            // Shows the remaining count over the total; for example, exchangeTime 5 with
            // exchangeCount 2 gives 3/5 after the prefix text.
            lblExchange.text = @ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("945").Text + (commodity.cfg.exchangeTime - commodity.exchangeCount) + "/" + commodity.cfg.exchangeTime;
        }

        // The mark appears only when superGoods is exactly 1.
        superGoodsMark.SetActive(commodity.cfg.superGoods == 1);

        costType.spriteName = SpriteUtil.GetSpecialItemImage(commodity.cfg.costType);

        // commodity.count, not the exchange counters, decides the click: above 0 the tile goes
        // into the exchange flow, otherwise it only shows a sold-out tip.
        if (commodity.count > 0)
        {
            UIEventListener.Get(tItem.gameObject).onClick = OnItemClick;
        }
        else
        {
            tItem.gameObject.GetEvtListener().onClick = (GameObject a) =>
            {
                UIMsgTips.Show(ChineseCfgHelper.instance.GetString("COMMODITY_SELL_OUT"));
            };
        }
    }
}
