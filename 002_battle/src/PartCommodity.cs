/*
 * Shows one shop goods cell: SetData takes a commodity record and fills the item icon,
 * quality-colored name, price, currency sprite and sold-out overlay, and sets what a click does.
 * Init must run before SetData, since it looks up the child objects that SetData writes to. A
 * click on an item still in stock opens the store detail view for currentID, and a click on a
 * sold-out item only shows a tip.
 */
using UnityEngine;
using NSGameData;


public class PartCommodity : MonoBehaviour
{
    //商品価値アイコンの図
    UISprite m_CostType;
    //商品価値
    UILabel m_Cost;
    //商品名
    UILabel m_Name;
    //完売
    GameObject m_SellOut;
    //アイコン
    PartItemIcon m_Goods;

    public int currentID;

    public static string GetIconPrefab()
    {
        return "Assets/UIPrefab/MainCity/Store/Part_CommodityCell.prefab";
    }

    /// <summary>
    /// 初始化 道具
    /// </summary>
    private void InitGoods()
    {
        GameObject go = this.transform.Find("CurItem").gameObject;
        m_Goods = PartItemIcon.GetItemIcon(go.transform);
        // The icon's own collider is turned off, so clicks on the cell are handled by the listener
        // that SetData puts on the cell's game object.
        m_Goods.GetComponent<BoxCollider>().enabled = false;
    }

    public void Init()
    {
        m_CostType = transform.Find("CostType").GetComponent<UISprite>();
        m_Cost = transform.Find("Cost").GetComponent<UILabel>();
        m_Name = transform.Find("name").GetComponent<UILabel>();
        m_SellOut = transform.Find("SellOut").gameObject;
        InitGoods();
    }

    private void OnDisable()
    {
    }


    private void OnItemClick(GameObject go)
    {
        StoreDetailLogic.ShowView(currentID);
    }

    static System.Action<GameObject> gei;

    public void SetData(CommodityData vo, bool blnInit)
    {
        currentID = vo.id;
        BaseItemCfg config = ItemCfgHelper.instance.GetConfig(vo.cfg.goodsId);
        // On a missing item config the cell keeps whatever it showed before, including its earlier
        // click handler.
        if (config == null)
        {
            GameUtil.ShowError("item配置表错误：没有id为" + vo.cfg.goodsId + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("925").Text);
            return;
        }
        m_Goods.SetData(vo.cfg.goodsId, vo.cfg.count);
        if (vo.count > 0) {
            gameObject.GetEvtListener().onClick = OnItemClick;
        }
        else{
            gameObject.GetEvtListener().onClick = (go)=>
            {
                UIMsgTips.Show(ChineseCfgHelper.instance.GetString("COMMODITY_SELL_OUT"));
            };
        }

        // The quality color tag opens before the name, and the trailing [-] closes it.
        m_Name.text = string.Format("{0}{1}[-]", BaseQualityInfo.Instance(config.quality).GetColor(), config.name);

        m_Cost.text = vo.cfg.cost.ToString();

        // With blnInit the sold-out overlay appears with its animator disabled and its Quad
        // hidden; otherwise the animator is enabled and the Quad shown.
        if (blnInit)
        {
            if (vo.count <= 0)
            {
                m_SellOut.SetActive(true);
                var ani = m_SellOut.GetComponent<Animator>();
                ani.enabled = false;
                var quadSpr = transform.Find("SellOut/Quad").transform;
                //不知道为什么改成 ScrollViewInifite 之前每加载一个 cell 执行一次前面的 if 判断，不清楚原先的 cell 只执行一次的表现
                quadSpr.gameObject.SetVisible(false);
            }
            else
            {
                m_SellOut.SetActive(false);
            }
        }
        else
        {
            m_SellOut.SetActive(vo.count <= 0);
            var ani = m_SellOut.GetComponent<Animator>();
            ani.enabled = true;
            var quadSpr = transform.Find("SellOut/Quad").transform;
            quadSpr.gameObject.SetVisible(true);
        }

        m_CostType.spriteName = SpriteUtil.GetSpecialItemImage(vo.cfg.costType);
        var itemType = ItemCfgHelper.GetItemTypeById(vo.cfg.goodsId);
        // HotActive marks the icon when a role can use the goods: gems count if any role can wear
        // them, stuff counts if any role can compose with it, and every other item type clears the
        // mark.
        if (itemType == ItemBag.EItemTypeDef.eItem_GEM)
        {
            var gemLevelBySeries = RoleMgr.Instance.GetRoleIdsByCanWearId(vo.cfg.goodsId);
            m_Goods.HotActive = (gemLevelBySeries != null && gemLevelBySeries.Count > 0);
        }
        else if (itemType == ItemBag.EItemTypeDef.eItem_STUFF)
        {
            var roleIds = RoleMgr.Instance.GetRoleIdsByCanComposeId(vo.cfg.goodsId);
            m_Goods.HotActive = (roleIds != null && roleIds.Count > 0);
        }
        else
        {
            m_Goods.HotActive = false;
        }
    }

    public float Alpha
    {
        set
        {
            transform.GetComponent<UISprite>().alpha = value;
        }
    }
}
