/*
 * Popup that shows arena rules and the prizes for a given place. ShowByRuleInfo opens the view
 * with no data, then fetches the view instance and calls Show. Show clears old prize icons and
 * adds one icon per prize that ArenaCfgHelper returns for the place. It also fills the
 * description, the best historical place and the joined rule lines, then flags both tables for
 * relayout. The rule scroll view is reset to its start both when the view becomes active and when
 * it is shown.
 */
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

public class UIArenaRules : UIBaseView
{
    private UIButton m_BtnClose;

    UITable m_TableAll;
    UILabel m_RuleLabel;
    string m_PrizeItem = "Assets/UIPrefab/MainCity/Arena/PART_Prize.prefab";
    string m_RuleItem = "Assets/UIPrefab/MainCity/Arena/PART_Rule.prefab";
    /// <summary>
    /// Stays -1 until Show supplies a place.
    /// </summary>
    private int m_place = -1;
    private int m_maxPlace = 0;
    private string m_descStr = string.Empty;
    List<ArenaRuleCfg> m_ruleTable = null;
    Transform m_TablePrize;
    UILabel m_LblDescribe;
    UILabel m_LblHistoryPlace;

    public static void ShowByRuleInfo(int place,int maxPlace, string desc, List<ArenaRuleCfg> ruleTable)
    {
        UIManager.Instance.ShowView<UIArenaRules>(ViewID.UIArenaRules,null);//显示窗口
        UIArenaRules e = (uiManager.GetView(ViewID.UIArenaRules)) as UIArenaRules;
        // Unity's bool conversion is false when the view is null or destroyed, so Show is called
        // only on a live instance.
        if (e)
        {
            e.Show(place, maxPlace, desc, ruleTable);
        }
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        // set popup view

        SetPopupViewProperty();
    }


    protected override void OnActive()
    {
        base.OnActive();
        ResetRulePos();
    }
    protected override void OnShowView() {
        base.OnShowView();
        ResetRulePos();
    }

    private void ResetRulePos(){
        UIScrollView m_RuleScrollView = gameObject.FindThenScript<UIScrollView>("offset/Scroll View");
        m_RuleScrollView.ResetPosition();
    }

    protected override void OnBindViewElements()
    {
        m_BtnClose = gameObject.FindThenScript<UIButton>("offset/BtnClose");
        m_TableAll = gameObject.FindThenScript<UITable>("offset/Grid");
        m_RuleLabel = gameObject.FindThenScript<UILabel>("offset/Scroll View/Rule");
        m_TablePrize = gameObject.FindCom("offset/Grid/Prize").transform;
        m_LblDescribe = gameObject.FindThenScript<UILabel>("offset/Grid/Describe");
        m_LblHistoryPlace = gameObject.FindThenScript<UILabel>("offset/Grid/History/historyPlace");

        UIUtility.SetButtonEventDelegate(m_BtnClose, () =>
        {
            uiManager.CloseView(ID);
        });
    }

    void ClearPrizeTable()
    {
        // Prizes are cleared first so that repeated Show calls do not stack icons from earlier
        // places.
        NGUITools.DestroyChildren(m_TablePrize.gameObject.transform);
    }

    public void Show(int place, int maxPlace, string desc, List<ArenaRuleCfg> ruleTable)
    {
        ClearPrizeTable();
        m_place = place;
        m_maxPlace = maxPlace;

        m_descStr = desc;

        ArenaCfgHelper m_ArenaCfgSvcMgr = ArenaCfgHelper.Instance;
        // Each entry is a string array; AddPrize reads element 0 as the item id and element 1 as
        // the count text.
        List<string[]> list = m_ArenaCfgSvcMgr.GetArenaPrizePrizes(m_place);
        m_ruleTable = ruleTable;
        m_LblDescribe.text = m_descStr;

        foreach (var prize in list)
        {
            AddPrize(prize);
        }
        m_TablePrize.gameObject.GetComponent<UITable>().repositionNow = true;
        m_LblHistoryPlace.text = m_maxPlace.ToString();

        string ruleStr = string.Empty;
        foreach (ArenaRuleCfg cfg in m_ruleTable)
        {
            // Every rule is followed by a newline, so rules "a" and "b" give "a\nb\n", ending in a
            // newline.
            ruleStr += cfg.rule+"\n";
        }
        m_RuleLabel.text = ruleStr;
        m_TableAll.repositionNow = true;
    }

    private void AddPrize(string[] prize)
    {
        GameObject go = UIUtility.AddChildToTarget(m_TablePrize.gameObject, UIPoolManager.Instance.GetUIPrefab(m_PrizeItem, ViewID.UIArenaRules), false);
        int iID = 0;
        // If prize[0] does not parse, iID stays 0 and that id is passed to LoadItemIcon.
        int.TryParse(prize[0], out iID);
        bool bSuccess = GameUtil.LoadItemIcon(go.GetComponent<UITexture>(), iID, ViewID.Invaild);

        // The count is shown only when the icon loaded; otherwise the label is left empty.
        go.FindThenScript<UILabel>("Num").text = bSuccess ? prize[1] : string.Empty;
    }
}
