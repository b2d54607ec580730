/*
 * Shows the growth fund pack inside the activity main screen. It has a title row with the price,
 * the VIP requirement and a buy button, and a content panel that lists the sub rewards. InitView
 * loads and binds both prefabs once and afterwards only shows them again. UpdateView stores the
 * item and redraws the button state, the bought count and the reward list. After a purchase or a
 * sub item action, InternalUpdate fetches the item with the same config id from
 * ActivityGrowthFundHolder and redraws.
 */
using UnityEngine;
using System.Collections.Generic;
using NSGameData;

public class ActivityNumberPackView : IActivityItemView {
    private const string m_PartItemPath = "Assets/UIPrefab/MainCity/Activity/Part_CommondItem.prefab";
    private const string m_TitlePath = "Assets/UIPrefab/MainCity/Activity/Part_GrowthFundTitle.prefab";
    private const string m_ContentPath = "Assets/UIPrefab/MainCity/Activity/UI_GrowthFundPanel2.prefab";

    //title view
    private UILabel m_BuyLimitVip;
    private GameObject m_CostObj;
    private UILabel m_CostCount;
    private GameObject m_BuyBtn;
    private UILabel m_BtnLabel;

    //content view
    private UIGrid m_Grid;
    private UILabel m_BuyCount;

    private GameObject m_TitleObj;
    private GameObject m_ContentObj;

    private ActivityGrowthFundItem m_CurData;

    private UIGrid m_NumGrid;
    private UITexture titleBg;

    public ActivityNumberPackView() {
    }

    public void InitView(GameObject toggleTitleNode,GameObject contentNode) {
        //加载prefab
        if (null == m_TitleObj)
        {
            m_TitleObj = AssetManager.Instance.LoadRes(m_TitlePath,typeof(GameObject)) as GameObject;
            GameFramework.UIUtility.AddChildToTarget(toggleTitleNode,m_TitleObj,true,ViewID.ActivityMain);

            m_ContentObj = AssetManager.Instance.LoadRes(m_ContentPath,typeof(GameObject)) as GameObject;
            GameFramework.UIUtility.AddChildToTarget(contentNode,m_ContentObj,true,ViewID.ActivityMain);
            
            BindElement();
        }

        m_TitleObj.SetActive(true);
        m_ContentObj.SetActive(true);
    }

    //请求回来后再显示
    public void ShowAllSubItem() {
        m_TitleObj.gameObject.SetActive(true);
        m_ContentObj.gameObject.SetActive(true);
    }

    private void BindElement(){
        // This needs both prefabs already loaded. It hides title nodes that this pack does not use
        // and caches the labels it needs.
        m_TitleObj.FindCom("Ad2").SetActive(false);
        m_TitleObj.FindCom("Ad1").SetActive(false);

        m_BuyLimitVip = m_TitleObj.FindThenScript<UILabel>("Speed/NobleNum");
        m_CostObj = m_TitleObj.FindCom("Speed");
        m_CostCount = m_TitleObj.FindThenScript<UILabel>("Speed/Num");
        m_BuyBtn = m_TitleObj.FindCom("BtnBuy");
        m_BtnLabel = m_BuyBtn.FindThenScript<UILabel>("Label");

        m_Grid = m_ContentObj.FindThenScript<UIGrid>("Scroll View/Grid");
        m_BuyCount  = m_ContentObj.FindThenScript<UILabel>("Num");

        m_TitleObj.FindCom("BtnRecharge").SetActive(false);
        m_TitleObj.FindCom("Title").SetActive(false);
        m_TitleObj.FindCom("TitleBg").SetActive(false);
        titleBg = m_TitleObj.FindCom("BG").GetComponent<UITexture>();

        // The click handler is attached once here, so later refreshes do not stack handlers.
        UIEventListener.Get(m_BuyBtn).onClick = (GameObject a) => {
            ClickBuyBtnEvent();
        };
    }

    public void HideAllSubItem() {
        m_TitleObj.SetActive(false);
        m_ContentObj.SetActive(false);
    }
    
    public void UpdateView(IActivityItem item) {
        m_CurData = item as ActivityGrowthFundItem;
        RefreshView();
    }

    public void UpdateWhenDataChange(IActivityItem item) {
        UpdateView(item);
    }

    private void InternalUpdate(){
        if (m_CurData != null){
            string id = m_CurData.CfgId;
            // When the holder has no item for this id, the view keeps its old data and is not
            // redrawn.
            ActivityGrowthFundItem item = ActivityGrowthFundHolder.Instance.GetCurDataByID(m_CurData.CfgId);
            if (item != null){
                m_CurData = item;
                RefreshView();
            }
        }
    }

    private void ClickBuyBtnEvent() {
        // The checks run in order: already bought, then VIP level, then gold. Each click runs only
        // one path.
        if (m_CurData.Bought){
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("277").Text); //已经购买过
        }
        else if(NSGameData.GameData.MainRole.Vip < ((CONFIG_AppReview.AppReview.GetVipOpenState())?(m_CurData.m_CurCfg.VipLv):0) ) {
            int vipLv = ((CONFIG_AppReview.AppReview.GetVipOpenState())?(m_CurData.m_CurCfg.VipLv):0);
            string msg = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("278").Text,vipLv);
            var msgBox = UIMsgBox.Show(msg,null,eMsgBoxType.MB_YESNO);
            msgBox.SetRightBtnClickedDelegate ((GameObject btn) => {
                VipLogic.Instance.ShowView(eTabVip.Recharge);
            });
        }
        else if (!GameUtil.checkEnoughByType(eSpecialItemId.Gold,m_CurData.m_CurCfg.Price)) {
            // The callback shows a tip and then reloads the item from the holder.
            NetMsg_ActivityGrowthFund.SendBuyGrowthFund(() => {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("84").Text);
                InternalUpdate();
            });
        }
    }

    private void RefreshView() {
        UpdateViewState();
        UpdateBuyNum();
        UpdateNumberPackList();
    }

    private void UpdateViewState() {
        UIButton btn = m_BuyBtn.GetComponent<UIButton>();
        UISprite btnBackGround = m_BuyBtn.FindThenScript<UISprite>("Background");
        //购买
        if (m_CurData.Bought) {
            //显示已购买材质
            m_CostObj.SetActive(false);
            m_TitleObj.FindCom("AlreadyBuy2").SetActive(true);
            m_TitleObj.FindCom("AlreadyBuy").SetActive(false);
            m_BtnLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("280").Text;
            GameUtil.GrayBtn(btn,true);
        }
        else {
            m_CostObj.SetActive(true);
            m_TitleObj.FindCom("AlreadyBuy2").SetActive(false);
            m_TitleObj.FindCom("AlreadyBuy").SetActive(false);
            m_BuyLimitVip.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("281").Text,m_CurData.m_CurCfg.VipLv);
            m_CostCount.text = m_CurData.m_CurCfg.Price.ToString();
            m_BtnLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("282").Text;
            GameUtil.GrayBtn(btn,false);
        }
        // The title background is reloaded from the config's Bg on every refresh.
        titleBg.mainTexture = GameUtil.LoadTextureFromUI(m_CurData.m_CurCfg.Bg, ViewID.ActivityMain);
    }

    private void UpdateNumberPackList()
    {
        List<ActivityGrowthFundSubItem> rewardList = m_CurData.SubItemList;
        string pattern = "item_{0}";
        // Rows are found by the name item_{index}. A missing row is loaded from the part prefab
        // and given that name so later refreshes reuse it. With three sub items, the grid holds
        // item_0 to item_2.
        for (int index=0; index < rewardList.Count; ++index) {
            string goName = string.Format(pattern, index);
            GameObject createdGO = m_Grid.gameObject.FindCom(goName);
            //对应的gameobject还没创建
            if (null == createdGO) {
                createdGO = AssetManager.Instance.LoadRes(m_PartItemPath,typeof(GameObject)) as GameObject;
                GameFramework.UIUtility.AddChildToTarget(m_Grid.gameObject,createdGO,false,ViewID.Invaild);
                createdGO.name = goName;
            }
            ActivityNumberPackPartItem partItem = createdGO.ReuseOrAdd<ActivityNumberPackPartItem>();
            // Elements are bound again on every refresh, and each row gets the pack's bought flag
            // and a callback that reloads this view from the holder.
            partItem.BindElement();
            partItem.ShowItem(m_CurData.CfgId,rewardList[index],m_CurData.Bought,
                () => { InternalUpdate(); });
        }
        m_Grid.repositionNow = true;
    }

    private void UpdateBuyNum() {
        // The config text is followed directly by the holder's bought count, with no separator
        // between them.
        m_BuyCount.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("289").Text + ActivityGrowthFundHolder.Instance.GrowthFundBoughtCount;
    }
}
