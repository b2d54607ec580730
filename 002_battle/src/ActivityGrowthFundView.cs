/*
 * Builds and refreshes the growth fund page inside the activity screen: a title block with price,
 * VIP requirement and buy button, and a grid of gift rows. InitView loads both prefabs once and
 * binds their widgets. UpdateView then stores the item and redraws the title state and the row
 * list. After a purchase or a claim, InternalUpdate fetches the item with the same config id from
 * ActivityGrowthFundHolder and redraws, so the page shows the synced data.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActivityGrowthFundView : IActivityItemView
{
    const string m_PartItemPath = "Assets/UIPrefab/MainCity/Activity/Part_GrowthFundItem.prefab";
    const string m_TitlePath = "Assets/UIPrefab/MainCity/Activity/Part_GrowthFundTitle.prefab";
    const string m_ContentPath = "Assets/UIPrefab/MainCity/Activity/UI_GrowthFundPanel1.prefab";

    private UILabel m_BuyLimitVip;      // noble logo
    private GameObject m_CostObj;
    private UILabel m_CostCount;        // price
    private GameObject m_BuyBtn;        // buy
    private UILabel m_BtnLabel;

    private UIGrid m_Grid;              // item grid

    private GameObject m_TitleObj;
    private GameObject m_ContentObj;

    private ActivityGrowthFundItem m_CurData;
    private UITexture titleBg; 

    /// <summary>
    /// Prefabs are loaded and bound only on the first call, detected by m_TitleObj being null.
    /// Later calls only show the existing objects.
    /// </summary>
    public void InitView(GameObject toggleTitleNode, GameObject contentNode)
    {
        if (null == m_TitleObj)
        {
            m_TitleObj = AssetManager.Instance.LoadRes(m_TitlePath, typeof(GameObject)) as GameObject;
            GameFramework.UIUtility.AddChildToTarget(toggleTitleNode, m_TitleObj, true, ViewID.ActivityMain);

            m_ContentObj = AssetManager.Instance.LoadRes(m_ContentPath, typeof(GameObject)) as GameObject;
            GameFramework.UIUtility.AddChildToTarget(contentNode, m_ContentObj, true, ViewID.ActivityMain);

            BindElement();
        }

        m_TitleObj.SetActive(true);
        m_ContentObj.SetActive(true);
    }

    public void ShowAllSubItem()
    {
        m_TitleObj.SetActive(true);
        m_ContentObj.SetActive(true);
    }

    private void BindElement()
    {
        // The ad banners, recharge button, built-in title and title background are hidden. Only
        // the price, VIP label, buy button and the BG texture are used.
        m_TitleObj.FindCom("Ad2").SetActive(false);
        m_TitleObj.FindCom("Ad1").SetActive(false);

        m_BuyLimitVip = m_TitleObj.FindThenScript<UILabel>("Speed/NobleNum");
        m_CostObj = m_TitleObj.FindCom("Speed");
        m_CostCount = m_TitleObj.FindThenScript<UILabel>("Speed/Num");
        m_BuyBtn = m_TitleObj.FindCom("BtnBuy");
        m_BtnLabel = m_BuyBtn.FindThenScript<UILabel>("Label");

        m_Grid = m_ContentObj.FindThenScript<UIGrid>("Scroll View/Grid");

        m_TitleObj.FindCom("BtnRecharge").SetActive(false);
        m_TitleObj.FindCom("Title").SetActive(false);
        m_TitleObj.FindCom("TitleBg").SetActive(false);
        this.titleBg = m_TitleObj.FindCom("BG").GetComponent<UITexture>();  

        UIEventListener.Get(m_BuyBtn).onClick = (GameObject a) =>
        {
            this.ClickBuyBtnEvent();
        };
    }

    public void HideAllSubItem()
    {
        m_TitleObj.SetActive(false);
        m_ContentObj.SetActive(false);
    }

    public void UpdateView(IActivityItem item)
    {
        m_CurData = item as ActivityGrowthFundItem;

        RefreshView();
    }

    public void UpdateWhenDataChange(IActivityItem item)
    {
        this.UpdateView(item);
    }

    /// <summary>
    /// If the holder has no entry with this id, the current item is kept and the page is not
    /// redrawn.
    /// </summary>
    private void InternalUpdate()
    {
        if (m_CurData != null)
        {
            string cfgId = m_CurData.CfgId;
            ActivityGrowthFundItem newData = ActivityGrowthFundHolder.Instance.GetCurDataByID(m_CurData.CfgId);
            if (newData != null)
            {
                this.m_CurData = newData;
                this.RefreshView();
            }
        }
    }

    private void ClickBuyBtnEvent()
    {
        if (m_CurData.Bought) //是否购买
        {
            //already buy
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("277").Text);
        }
        else
        {
            int vipLv = NSGameData.GameData.MainRole.Vip;
            int needVipLv = m_CurData.m_CurCfg.VipLv;
            int itemPrice = m_CurData.m_CurCfg.Price;


            // When the VIP feature is switched off in the app review config, any VIP level passes.
            // For example, with required level 3 and role level 1, VIP on opens a dialog whose
            // right button goes to the recharge page; with VIP off, the check passes.
            if (!CONFIG_AppReview.AppReview.GetVipOpenState())
            {
                needVipLv = 0;
            }
            if (vipLv < needVipLv)
            {
                string msg = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("278").Text, needVipLv);
                UIMsgBox box = UIMsgBox.Show(msg, null, eMsgBoxType.MB_YESNO, null, null);
                box.SetRightBtnClickedDelegate((GameObject btn) =>
                {
                    VipLogic.Instance.ShowView(eTabVip.Recharge);
                });  
                return;
            }

            // below for yuanbao
            if (!GameUtil.checkEnoughByType(eSpecialItemId.Gold, itemPrice))
            {
                // After the server confirms the purchase, a tip is shown and the page reloads its
                // item from the holder.
                NetMsg_ActivityGrowthFund.SendBuyGrowthFund(delegate
                {
                    UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("84").Text);
                    this.InternalUpdate();
                });
            }
        }
    }

    private void RefreshView()
    {
        UpdateViewState();
        UpdateGrowthFundList();
    }

    /// <summary>
    /// A bought fund hides the price and shows the bought marker with a grayed button. Otherwise
    /// the VIP requirement, the price and an active buy button are shown. The background texture
    /// follows the basic config in both cases.
    /// </summary>
    private void UpdateViewState()
    {
        UIButton buyButton = m_BuyBtn.GetComponent<UIButton>();
        UISprite BtnBg = m_BuyBtn.FindThenScript<UISprite>("Background");
        if (m_CurData.Bought)
        {
            m_CostObj.SetActive(false);
            m_TitleObj.FindCom("AlreadyBuy2").SetActive(false);
            m_TitleObj.FindCom("AlreadyBuy").SetActive(true);
            m_BtnLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("280").Text;
            GameUtil.GrayBtn(buyButton, true);
        }
        else
        {
            m_CostObj.SetActive(true);
            m_TitleObj.FindCom("AlreadyBuy2").SetActive(false);
            m_TitleObj.FindCom("AlreadyBuy").SetActive(false);
            m_BuyLimitVip.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("281").Text, m_CurData.m_CurCfg.VipLv);
            m_CostCount.text = m_CurData.m_CurCfg.Price.ToString();
            m_BtnLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("282").Text;
            GameUtil.GrayBtn(buyButton, false);
        }

        this.titleBg.mainTexture = GameUtil.LoadTextureFromUI(m_CurData.m_CurCfg.Bg, ViewID.ActivityMain);
    }

    /// <summary>
    /// Rows are named item_0, item_1 and so on under the grid, and are reused by name. A new prefab
    /// is loaded only for an index that is not yet present, and rows beyond the current count are
    /// left as they are. Each row gets this activity's config id, its sub item, the bought flag and
    /// InternalUpdate as its refresh callback.
    /// </summary>
    private void UpdateGrowthFundList()
    {
        List<ActivityGrowthFundSubItem> subList = m_CurData.SubItemList;

        string itemName = "item_{0}";
        for (int i = 0; i < subList.Count; ++i)
        {
            string itemTag = string.Format(itemName, i);

            GameObject partItemObj = m_Grid.gameObject.FindCom(itemTag);

            //实例化
            if (null == partItemObj)
            {
                partItemObj = AssetManager.Instance.LoadRes(m_PartItemPath, typeof(GameObject)) as GameObject;
                GameFramework.UIUtility.AddChildToTarget(m_Grid.gameObject, partItemObj, false, ViewID.Invaild);
            }
            partItemObj.name = itemTag;
            // BindElement runs on every refresh, so reused rows look up their widgets and set
            // their click handlers again.
            ActivityGrowthFundPartItem partItem = partItemObj.ReuseOrAdd<ActivityGrowthFundPartItem>();//往scrollview中的Grid里添加item
            partItem.BindElement();
            partItem.ShowItem(m_CurData.CfgId, subList[i], m_CurData.Bought, delegate
            {
                this.InternalUpdate();
            });
        }
        // Makes the grid lay its rows out again after rows were added or changed.
        m_Grid.repositionNow = true;
    }
}
