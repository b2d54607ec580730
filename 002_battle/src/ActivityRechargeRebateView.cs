/*
 * Shows the recharge rebate activity. The first InitView loads a title prefab and a content
 * prefab, puts them under the given nodes and binds them: purchase elements are hidden and only a
 * recharge button, which opens the VIP recharge tab, stays visible. UpdateView fills a table with
 * three sections: time, content and detail, each headed by a text from the CodeChinese table and
 * filled from the config. Existing table rows are rewritten, and rows are taken from the UI pool
 * only when the table has fewer than three.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 充值返利活动界面view
/// </summary>
public class ActivityRechargeRebateView : IActivityItemView
{
    /// <summary>
    /// Row prefab for one titled section, fetched from UIPoolManager when the table needs more
    /// rows.
    /// </summary>
    private const string m_PartItemPath = "Assets/UIPrefab/MainCity/Activity/Part_BetaDetails.prefab";

    private const string m_TitlePath = "Assets/UIPrefab/MainCity/Activity/Part_GrowthFundTitle.prefab";
    private const string m_ContentPath = "Assets/UIPrefab/MainCity/Activity/UI_RechargeBetaReward.prefab";
    GameObject mRechargeBtn;

    GameObject m_TitleObj;
    GameObject m_ContentObj;

    UILabel m_title;
    UILabel m_content;
    UITable m_table;

    #region content数据类
    class Segment
    {
        public string title;
        public string content;
    }
    #endregion

    ChargeRebateItem baseItem;

    #region IActivityItemView
    public void InitView(GameObject toggleTitleNode, GameObject contentNode)
    {
        // The title object doubles as the load flag; both objects are loaded together, so later
        // calls only show them.
        if (null == m_TitleObj)
        {
            m_TitleObj = AssetManager.Instance.LoadRes(m_TitlePath, typeof(GameObject)) as GameObject;
            GameFramework.UIUtility.AddChildToTarget(toggleTitleNode, m_TitleObj, true, ViewID.ActivityMain);

            m_ContentObj = AssetManager.Instance.LoadRes(m_ContentPath, typeof(GameObject)) as GameObject;
            GameFramework.UIUtility.AddChildToTarget(contentNode, m_ContentObj, true, ViewID.ActivityMain);

            BindElement();
        }


        m_TitleObj.gameObject.SetActive(true);
        m_ContentObj.gameObject.SetActive(true);
    }

    public void ShowAllSubItem()
    {
        m_TitleObj.gameObject.SetActive(true);
        m_ContentObj.gameObject.SetActive(true);
    }
    void BindElement()
    {
        // Hides the purchase-related parts of the shared title prefab so only the recharge button
        // stays.
        m_TitleObj.FindCom("Ad1").SetActive(false);
        m_TitleObj.FindCom("AlreadyBuy").SetActive(false);
        m_TitleObj.FindCom("BtnBuy").SetActive(false);
        m_TitleObj.FindCom("AlreadyBuy2").SetActive(false);
        mRechargeBtn = m_TitleObj.FindCom("BtnRecharge");
        mRechargeBtn.gameObject.SetActive(true);
        m_table = m_ContentObj.FindThenScript<UITable>("Table");

        // Assigning onClick replaces any earlier handler instead of adding one.
        UIEventListener.Get(mRechargeBtn).onClick = (go) => ClickRechargeBtnEvent();
    }

    public void UpdateView(IActivityItem item)
    {
        baseItem = item as ChargeRebateItem;
        BindContent();
        // Lays the table out after BindContent has rewritten the texts.
        m_table.Reposition();
    }

    public void UpdateWhenDataChange(IActivityItem item)
    {
        UpdateView(item);
    }

    void BindContent()
    {
        List<Transform> childList = m_table.GetChildList();
        Transform tr = m_table.transform;
        // Counted before the loop adds rows, so new rows do not shift later indices: with one
        // existing child, row 0 is rewritten and two rows are created.
        int SubCount = m_table.transform.childCount;

        List<Segment> listCfg = new List<Segment>();

        Segment segment = new Segment();
        segment.title = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("252").Text;
        segment.content = baseItem.Cfg.ActivityTime;
        listCfg.Add(segment);

        segment = new Segment();
        segment.title = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("253").Text;
        segment.content = baseItem.Cfg.ActivityContent;
        listCfg.Add(segment);

        segment = new Segment();
        segment.title = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("254").Text;
        segment.content = baseItem.Cfg.ActivityDetail;
        listCfg.Add(segment);

        // A row is created only for sections beyond the existing child count; existing rows are
        // rewritten in place with the current section text.
        int i = 0;
        foreach (Segment t in listCfg)
        {
            if (i >= SubCount)
            {
                GameObject obj = GameFramework.UIPoolManager.Instance.GetUIPrefab(m_PartItemPath, ViewID.ActivityMain);
                GameFramework.UIUtility.AddChildToTarget(m_table.gameObject, obj, false, ViewID.Invaild);
                SetContent(obj, t.title, t.content);
            }
            else
            {
                SetContent(tr.GetChild(i).gameObject, t.title, t.content);
            }
            i++;
        }

    }

    /// <summary>
    /// The row's root label takes the section title, and its child "Label" takes the text.
    /// </summary>
    void SetContent(GameObject obj, string desc, string content)
    {
        UILabel DescLabel = obj.GetComponent<UILabel>();
        UILabel ContentLabel = obj.FindCom("Label").GetComponent<UILabel>();
        DescLabel.text = desc;
        ContentLabel.text = content;
    }

    /// <summary>
    /// Opens the VIP screen on its recharge tab.
    /// </summary>
    void ClickRechargeBtnEvent()
    {
        VipLogic.Instance.ShowView(eTabVip.Recharge);
    }

    void RefreshView()
    {

    }

    void SetContentData()
    {
    }
    #endregion

    /// <summary>
    /// Safe before InitView, since both objects are checked for null.
    /// </summary>
    public void HideAllSubItem()
    {
        if (null != m_TitleObj)
            m_TitleObj.gameObject.SetActive(false);

        if (null != m_ContentObj)
            m_ContentObj.gameObject.SetActive(false);
    }
}
