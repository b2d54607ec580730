/*
 * Popup that shows one shop commodity: its item name coloured by quality, attribute and
 * description text, owned count, purchase quantity, price with currency icon, and a scrollable row
 * of heroes linked to the item. Show opens the view through UIManager. On show, the commodity ID
 * is read from StoreDetailLogic and its config is looked up, then RefreshView fills the labels
 * before StoreDetailLogic sets up the rest. The buy action is supplied from outside through
 * SetButtonBuyCommodityCallback, while the close button closes the view by its ID.
 */
using System.Collections.Generic;
using GameFramework;
using NSGameData;
using UnityEngine;

public class UIStoreDetial : UIBaseView
{
    #region Member
    GameObject m_UIDetial;
    UILabel m_TxtName;
    GameObject m_BtnClose;
    UILabel m_TxtAttr;            //物品属性描述(多条)
    UILabel m_TxtHasNum;        //拥有数量
    UILabel m_TxtAttr2;            //物品功能描述(一条)
    UILabel m_TxtBuyCount;        //购买数量
    UILabel m_TxtCost;            //价格
    UISprite m_CostType;        //货币图标
    PartItemIcon m_Item;
    GameObject m_BuyBtn;
    GameObject m_HeroList;
    UIGrid m_HeroGrid;
    UIScrollView m_Scroll;
    int m_nId;
    CommodityCfg m_Cfg;
    #endregion

    /// <summary>
    /// Packs the commodity ID into the view data and returns the view that UIManager shows; the
    /// displayed commodity itself is taken from StoreDetailLogic in OnShowView.
    /// </summary>
    public static UIStoreDetial Show(int m_nId, UIActiveEvent activeEvent = null)
    {
        ViewData data = new ViewData();
        data.data = new object[] { m_nId };
        var uiview = UIManager.Instance.ShowView<UIStoreDetial>(ViewID.UIStoreDetailView, data, activeEvent);
        return uiview;
    }

    /// <summary>
    /// Child paths are relative to the view root, so a renamed child in the prefab makes Find
    /// return null and the chained call throw.
    /// </summary>
    protected override void OnBindViewElements()
    {
        m_UIDetial = this.gameObject;
        UnityEngine.Transform trans = m_UIDetial.transform;

        //UI元素
        m_TxtName = trans.Find("offset/item/Name").GetComponent<UILabel>();
        m_BtnClose = trans.Find("offset/CloseBtn").gameObject;
        m_TxtAttr = trans.Find("offset/Attr").GetComponent<UILabel>();
        m_TxtHasNum = trans.Find("offset/item/Count").GetComponent<UILabel>();
        m_TxtAttr2 = trans.Find("offset/Spit").GetComponent<UILabel>();
        m_TxtBuyCount = trans.Find("offset/Buy/Num").GetComponent<UILabel>();
        m_TxtCost = trans.Find("offset/Buy/Cost").GetComponent<UILabel>();
        m_CostType = trans.Find("offset/Buy/costType").GetComponent<UISprite>();
        m_Item = m_UIDetial.FindCom("offset/item/Part_GoodsItem").AddComponent<PartItemIcon>();
        m_BuyBtn = trans.Find("offset/BtnBuy").gameObject;
        m_HeroList = trans.Find("offset/HeroHead").gameObject;
        m_Scroll = trans.Find("offset/HeroHead/Scroll View").GetComponent<UIScrollView>();
        m_HeroGrid = trans.Find("offset/HeroHead/Scroll View/Grid").GetComponent<UIGrid>();
        m_BtnClose.GetComponent<UIButton>().SetClickEvent(() =>
        {
            OnCloseClick();
        });
    }

    protected override void OnShowView()
    {
        base.OnShowView();

        // m_Cfg must be set before RefreshView, since initData reads goodsId, count, cost and
        // costType from it.
        m_nId = StoreDetailLogic.GetInstance().GetM_nId();
        m_Cfg = StoreHelper.instance.GetCommodityCfg(m_nId);
        RefreshView();
    }

    public void RefreshView()
    {
        initData();
        StoreDetailLogic.GetInstance().initView();
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    void initData()
    {
        BaseItemCfg lCfg = ItemCfgHelper.instance.GetConfig(m_Cfg.goodsId);
        // With no item row, a tip names the bad goods ID and the rest of the view is left as it
        // was.
        if (lCfg == null)
        {
            UIMsgTips.Show("配置表错误：物品表没有物品id为" + m_Cfg.goodsId + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("942").Text);
            return;
        }
        ItemBag.EItemTypeDef itemType = ItemCfgHelper.GetItemTypeById(m_Cfg.goodsId);

        //道具名
        m_TxtName.text = string.Format("{0}{1}[-]", BaseQualityInfo.Instance(lCfg.quality, QualityInfoType.COMMON).GetColor(), lCfg.name);

        List<string> AttrList = ItemCfgHelper.instance.GetAttrListById(m_Cfg.goodsId);
        string AttrMsg = string.Empty;
        for (int i = 0; i < AttrList.Count; i++)
        {
            AttrMsg += AttrList[i] + "\n";
        }

        //属性描述
        m_TxtAttr.text = AttrMsg;

        // When the item has no attribute lines, its description moves into the attribute label.
        // The second label then shows the itemspit text for magic and consumable items and stays
        // empty for others; otherwise the description goes in the second label.
        if (AttrMsg.Length <= 0)
        {
            m_TxtAttr.text = lCfg.description;
            if (itemType == ItemBag.EItemTypeDef.MAGIC)
            {
                MagicCfg magicCfg = lCfg as MagicCfg;
                m_TxtAttr2.text = magicCfg.itemspit;
            }
            else if ((itemType == ItemBag.EItemTypeDef.CONSUME))
            {
                ConsumeCfg consumceCfg = lCfg as ConsumeCfg;
                m_TxtAttr2.text = consumceCfg.itemspit;
            }
            else
            {
                m_TxtAttr2.text = string.Empty;
            }
        }
        else
        {
            m_TxtAttr2.text = lCfg.description;
        }

        m_Item.SetData(lCfg.id, false, false);
        // Reads as text 876, then the owned count of the goods ID, then text 877; text 943 is a
        // format string that takes the purchase quantity.
        m_TxtHasNum.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("876").Text + NSGameData.GameData.Instance.GetItemCountByModelId(m_Cfg.goodsId) + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("877").Text;
        m_TxtBuyCount.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("943").Text, m_Cfg.count);
        m_TxtCost.text = m_Cfg.cost.ToString();
        m_CostType.spriteName = SpriteUtil.GetSpecialItemImage(m_Cfg.costType);
        List<tagRoleData> datalist = null;

        // Equipment lists roles that can compose it; every other item type lists roles that can
        // wear it.
        if (itemType == ItemBag.EItemTypeDef.EQUIP)
        {
            datalist = RoleMgr.Instance.GetRoleIdsByCanComposeId(m_Cfg.goodsId);
        }
        else
        {
            datalist = RoleMgr.Instance.GetRoleIdsByCanWearId(m_Cfg.goodsId);
        }

        if (datalist != null && datalist.Count > 0)
        {
            m_HeroList.SetActive(true);
            // Old heads are removed first so a refresh does not stack a second set of icons.
            GameUtil.DeleteAllChild(m_HeroGrid.transform);
            for (int i = 0; i < datalist.Count; i++)
            {
                tagRoleData data = datalist[i];
                var uicache = UIPoolManager.Instance.GetUIPrefab(PartRoleHeadIcon.GetIconPrefab(), ViewID.UIStoreDetailView);
                UIUtility.AddChildToTarget(m_HeroGrid.gameObject, uicache, false, ViewID.Invaild);
                PartRoleHeadIcon icon = uicache.AddComponent<PartRoleHeadIcon>();
                icon.SetData(data, ViewID.Invaild);      //设置数据
                icon.ShowHeroName(data.Name);
            }

            // Requests a grid re-layout after the children are added and puts the scroll view back
            // at its start.
            m_HeroGrid.repositionNow = true;
            m_Scroll.ResetPosition();
        }
        else
        {
            m_HeroList.SetActive(false);
            // With no heroes, the list is hidden and the panel moves to a fixed local position.
            m_UIDetial.transform.localPosition = new Vector3(133, 5, 0);
        }
    }

    public void SetButtonBuyCommodityCallback(EventDelegate.Callback callback)
    {
        var btn = m_BuyBtn.GetComponent<UIButton>();
        UIUtility.SetButtonEventDelegate(btn, callback, true);
    }

    void OnCloseClick()
    {
        UIManager.Instance.CloseView(ViewID.UIStoreDetailView, null);
    }
}
