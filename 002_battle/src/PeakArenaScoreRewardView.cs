/*
 * A popup listing every peak arena score reward tier, plus a one-key claim button. Show opens it
 * through UIManager. OnBindViewElements finds the widgets, and UpdateView then shows the score,
 * works out whether any tier is claimable, sets up the one-key button and builds or reuses one
 * PeakArenaScoreRewardPartItem per tier. The one-key click hands the claimable flag to the action
 * registered by SetClickFastGetEvent.
 */
using System.Collections.Generic;
using UnityEngine;

public class PeakArenaScoreRewardView : GameFramework.UIBaseView
{
    private UILabel m_LabelTip;
    private UILabel m_LabelScore;
    private UILabel m_LabelRule;
    private GameObject m_CloseBtn;
    private UIButton m_GetFastBtn;  //一键领取 

    private UIGrid m_Grid;

    private UIScrollView m_ScrollView;  //拖动
    private GameObject m_ItemTemp; //模板

    /// <summary>
    /// True when at least one tier is reached but unclaimed; recomputed by SetHaveCanGet on each
    /// UpdateView.
    /// </summary>
    private bool m_HaveCanGet = false;

    /// <summary>
    /// Index-based row name, so rows are found and reused on later UpdateView calls.
    /// </summary>
    private string m_ItemName = "Item_{0}";

    public static void Show(System.Action<PeakArenaScoreRewardView> action)
    {
        PeakArenaScoreRewardView view = GameFramework.UIManager.Instance.ShowView<PeakArenaScoreRewardView>(ViewID.PeakArenaScoreReward, (baseView) =>
        {
            action(baseView as PeakArenaScoreRewardView);
        });

        // The action is called here with the returned view and again in the ShowView callback, so
        // it can run more than once for one Show.
        action(view);
    }

    protected override void OnHideView(System.Action callbackAction)
    {
        base.OnHideView(callbackAction);
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        m_LabelTip = gameObject.FindThenScript<UILabel>("offset/LabelTip");
        m_LabelScore = gameObject.FindThenScript<UILabel>("offset/Jifen/Jifen");
        m_LabelRule = gameObject.FindThenScript<UILabel>("offset/LabelRule");
        m_Grid = gameObject.FindThenScript<UIGrid>("offset/Scroll View/Grid");
        m_ScrollView = gameObject.FindThenScript<UIScrollView>("offset/Scroll View");
        m_CloseBtn = gameObject.FindCom("offset/BtnClose");
        m_ItemTemp = gameObject.FindCom("offset/Scroll View/Item");
        m_GetFastBtn = gameObject.FindCom("offset/BtnFastGet").GetComponent<UIButton>();

        UIEventListener.Get(m_CloseBtn).onClick = (a) =>
        {
            uiManager.CloseView(ID);
        };
    }

    public void SetClickFastGetEvent(System.Action<bool> action)
    {
        // m_HaveCanGet is read when clicked, so the action gets the flag from the latest
        // UpdateView.
        UIEventListener.Get(m_GetFastBtn.gameObject).onClick = (a) =>
        {
            action(m_HaveCanGet);
        };
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        SetPopupViewProperty();

        // The popup's collider event closes the view the same way as the close button.
        ColliderEvent = () =>
        {
            uiManager.CloseView(ID);
        };
    }
     
    public void UpdateView(PeakArenaScoreRewardViewData data)
    {

        m_LabelScore.text = data.CurScore.ToString();
        // Must run before CheckOneKeyOpen, which colors the button from m_HaveCanGet.
        SetHaveCanGet(data.Geted,data.CurScore);
        CheckOneKeyOpen();

        ShowRewardList(data);
    }

    private void ShowRewardList(PeakArenaScoreRewardViewData data)
    {
        GameObject itemPrefab = m_ItemTemp;
        // Rows come from GetAdjustAllCfg, while SetHaveCanGet walks GetAllCfg.
        List<PeakArenaScoreRewardCfg> tmpList = ICfgHelper<PeakArenaScoreRewardCfgHelper, PeakArenaScoreRewardCfg>.instance.GetAdjustAllCfg();
        for (int i = 0; i < tmpList.Count; i++)
        {
            string itemName = string.Format(m_ItemName, i);
            GameObject itemObj = m_Grid.gameObject.FindCom(itemName);
            if (null == itemObj)
            {
                // Rows are clones of the template object inside the scroll view, not a loaded
                // prefab.
                itemObj = Instantiate(itemPrefab);
                itemObj.transform.SetParent(m_Grid.transform);
                itemObj.name = itemName;
                itemObj.transform.localPosition = Vector3.zero;
                itemObj.transform.localRotation = Quaternion.identity;
                itemObj.transform.localScale = Vector3.one;
                itemObj.layer = m_Grid.gameObject.layer;
            }

            PeakArenaScoreRewardPartItem item = itemObj.ReuseOrAdd<PeakArenaScoreRewardPartItem>();

            item.ShowItem(tmpList[i], data);
        }

        m_Grid.repositionNow = true;
    }

    //是否有可领取的选项
    // cur ： 目前积分
    // geted : 已领取的集合
    private void SetHaveCanGet(List<uint> geted,uint cur)
    {
        m_HaveCanGet = false;
        List<PeakArenaScoreRewardCfg> allCfgList = ICfgHelper<PeakArenaScoreRewardCfgHelper, PeakArenaScoreRewardCfg>.instance.GetAllCfg();
        for (int i = 0; i < allCfgList.Count; i++)
        {

            // Example: cur 800, tiers (TypeId 1, Score 500) claimed and (TypeId 2, Score 700) not
            // in geted gives true. With no configs or nothing matching, the flag stays false.
            if (!geted.Contains((uint)allCfgList[i].TypeId) &&
                cur >= allCfgList[i].Score)
            {
                m_HaveCanGet = true;
            }
        }
    }


    private void CheckOneKeyOpen()
    {
        // The required player level comes from the public data table, looked up by this id.
        int value = ICfgHelper<PublicDataCfgHelper, PublicDataCfg>.instance.GetPublicDataValueById(23);
        // Below that level the one-key button is hidden entirely.
        if (NSGameData.GameData.MainRole.Level < value)
        {
            m_GetFastBtn.gameObject.SetActive(false);
        }
        else
        {
            m_GetFastBtn.gameObject.SetActive(true);
            if (m_HaveCanGet)
            {
                // The tint shows whether anything is claimable; the button stays clickable either
                // way, and the action receives the flag.
                m_GetFastBtn.defaultColor = Color.white;
                m_GetFastBtn.pressed = Color.white;
                m_GetFastBtn.hover = Color.white;
            }
            else
            {
                m_GetFastBtn.defaultColor = Color.magenta;
                m_GetFastBtn.pressed = Color.magenta;
                m_GetFastBtn.hover = Color.magenta;
            }

        }
    }
}
