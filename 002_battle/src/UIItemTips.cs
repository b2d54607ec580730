/*
 * Popup that shows an item's name, description, held count and sell price next to the object that
 * was tapped. Show checks the id, packs the tip data and the source object into an ArrayList
 * inside ViewData, opens the view and then positions it. InitData unpacks both values by index,
 * takes an item icon part and fills the labels. OnHideView returns the icon part to the common
 * pool.
 */
using System;
using System.Collections;
using UnityEngine;
using GameFramework;

/// <summary>
/// 物品Tips
/// </summary>
public class UIItemTips : UIBaseView
{
    #region  组件属性
    private Transform rootView;
    private UISprite m_BgSprite;
    private GameObject itemGo;
    private ItemTipsData tipsData;
    private PartItemIcon itemPart;
    #endregion

    #region  外部接口
    public static void Show( ItemTipsData tipsData,GameObject mItemGo)
    {
        // Numeric ids below 20 return silently, for example "15". Non-numeric ids log an error and
        // return.
        if (int.TryParse(tipsData.itemId, out int itemID))
        {
            if (itemID < 20)
            {
                return;
            }
        }
        else
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "invalid ID:{0}", tipsData.itemId);
            return;
        }
        ViewData data = new ViewData();
        // Order matters: InitData reads index 0 as the tip data and index 1 as the source object.
        ArrayList list = new ArrayList();
        list.Add(tipsData);
        list.Add(mItemGo);
        data.data = list;
        UIManager.Instance.ShowView<UIItemTips>(ViewID.UIItemTips, data);

        // Positioning runs only if the manager returns the view after ShowView.
        var tipsView = uiManager.GetView(ViewID.UIItemTips) as UIItemTips;

        if (tipsView)
        {
            tipsView.SetTipsPosition();
        }
    }
    #endregion

    #region  私有方法
    protected override void OnBindViewElements()
    {
        rootView = transform.Find("offset");
        m_BgSprite = transform.Find("offset/bg").GetComponent<UISprite>();
    }

    protected override void OnHideView(System.Action callbackAction)
    {
        base.OnHideView(callbackAction);

        // Returns the icon part taken in InitData to the common pool.
        Pools.DeleteFromCommonPool(itemPart.gameObject);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        this.ViewType = UIViewType.PopUp;
        this.ShowMode = UIViewShowMode.ExtenalStandalone;
        this.ColliderMode = UIViewColliderMode.Normal;
    }
    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);        

        tipsData = (viewData.data as ArrayList)[0] as ItemTipsData;
        itemGo = (viewData.data as ArrayList)[1] as GameObject;
        itemPart = PartItemIcon.GetItemIcon(gameObject.FindCom("offset/Item").transform, true, true);
        RefreshView();
    }

    private void RefreshView()
    {
        int itemID;
        if (int.TryParse(tipsData.itemId, out itemID))
        {
            BaseItemCfg itemData = ItemCfgHelper.instance.GetConfig(itemID);
            // Held-count label: config text followed by the count in the bag.
            string curholdNum = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("464").Text +
                                NSGameData.GameData.Instance.GetItemCountByModelId(itemID).ToString();
            itemPart.SetData(itemID);
            this.SetTipsData(itemData.name, itemData.description, curholdNum, itemData.sellPrice);
        }
        else
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "invalid ID:{0}", tipsData.itemId);
        }
    }
    public static void HideView()
    {
        GameFramework.UIManager.Instance.CloseView(ViewID.UIItemTips);
    }
    private void SetTipsData(string itemName, string des, string packNum,int saleNum)
    {
        transform.Find("offset/lblName").GetComponent<UILabel>().text = itemName;
        transform.Find("offset/intro/lblIntro").GetComponent<UILabel>().text = des;
        transform.Find("offset/lblNum").GetComponent<UILabel>().text = packNum;
        transform.Find("offset/money/lblMoney").GetComponent<UILabel>().text = saleNum.ToString();
     }

    /// <summary>
    /// Puts the tip above the source object and clamps it inside the screen. With an item height of
    /// 168, a 300x200 tip and the item at local (0,0): y = 84 + 200 + 0 = 284 and x = -150. Then x
    /// is held within [-w/2, w/2 - 300], and y is held at or below h/2 - 60 and at or above -(h/2 -
    /// 200).
    /// </summary>
    private void SetTipsPosition()
    {
        if (!itemGo)
        {
            return;
        }
        Vector3 tipsSize = m_BgSprite.localSize;
        // Used as the item size when the source has no offset/bg sprite.
        Vector3 itemSize = new Vector3(168f, 168f, 0);

        if (itemGo.transform.Find("offset/bg") != null)
        {
            itemSize = itemGo.transform.Find("offset/bg").GetComponent<UISprite>().localSize;
        }

        // Copies the world position, then adjusts in local space.
        rootView.position = itemGo.transform.position;
        Vector3 pos = rootView.localPosition;
        pos.y = itemSize.y / 2 + tipsSize.y + pos.y;
        pos.x = pos.x - tipsSize.x / 2;
        int w = DeviceInfo.DisplayScreenWidth;
        int h = DeviceInfo.DisplayScreenHeight;
        if (pos.x < -w / 2)
        {
            pos.x = -w / 2;
        }
        else if (pos.x > w / 2 - tipsSize.x)
        {
            pos.x = w / 2 - tipsSize.x;
        }

        if (pos.y > h / 2 - 60)
        {
            pos.y = h / 2 - 60;
        }
        else if (pos.y < -(h / 2 - tipsSize.y))
        {
            pos.y = -(h / 2 - tipsSize.y);
        }
        rootView.localPosition = pos;
    }
    #endregion
}
