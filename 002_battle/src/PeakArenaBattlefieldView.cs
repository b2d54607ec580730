/*
 * Popup view that lists arena battle records. Show opens it through UIManager and passes the view
 * to the caller's callback. UpdateView then rebuilds the list from PeakArenaBattlefieldViewData:
 * it reuses grid children named by index, creates missing ones from the record prefab, and hides
 * any left over.
 */
using ArenaService;
using GameFramework;
using PeakArenaService;
using System.Collections.Generic;
using UnityEngine;

public class PeakArenaBattlefieldView : UIBaseView
{
    private const string m_BattlefieldPath = "Assets/UIPrefab/MainCity/PeakArena/PART_Record.prefab";

    // Member
    private UIButton m_BtnClose;
    private UIGrid m_Grid;
    private UIScrollView m_ScrollView;
    private string m_ItemName = "PART_Record_{0}";

    public static void Show(System.Action<PeakArenaBattlefieldView> action)
    {
        PeakArenaBattlefieldView view = UIManager.Instance.ShowView<PeakArenaBattlefieldView>(ViewID.PeakArenaBattlefield, (baseView) =>
        {
            action(baseView as PeakArenaBattlefieldView);
        });

        // The action runs twice: once from the show callback and once directly with the returned
        // view. InitViewEvent ignores a null view.
        action(view);
    }

    /// <summary>
    /// A separate entry point that opens UIArenaRecord with an ArenaService record list and forces
    /// a view reset. A null list opens nothing.
    /// </summary>
    public static void ShowView(List<ArenaService.ArenaRecord> list)
    {
        if (list == null)
            return;

        ViewData data = new ViewData();
        data.forceResetView = true;
        data.data = list;
        UIManager.Instance.ShowView<UIArenaRecord>(ViewID.UIArenaRecord, data);
    }

    public void UpdateView(PeakArenaBattlefieldViewData data)
    {
        UpdateBattlefieldList(data);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
        // Clicking the popup's collider closes the view, just like the close button does.
        ColliderEvent = () =>
            {
                uiManager.CloseView(ID);
            };
    }

    protected override void OnBindViewElements()
    {
        m_BtnClose = gameObject.FindThenScript<UIButton>("offset/BtnClose");
        m_ScrollView = gameObject.FindThenScript<UIScrollView>("offset/Scroll View");
        m_Grid = gameObject.FindThenScript<UIGrid>("offset/Scroll View/Grid");

        UIUtility.SetButtonEventDelegate(m_BtnClose, () =>
        {
            uiManager.CloseView(ID);
        });
    }

    private void UpdateBattlefieldList(PeakArenaBattlefieldViewData data)
    {
        // The record prefab is loaded once per refresh and cloned for any row that doesn't exist
        // yet.
        GameObject go = AssetManager.Instance.LoadRes(m_BattlefieldPath, typeof(GameObject), true) as GameObject;
        List<PeakArenaService.ArenaRecord> records = data.BattlefieldList;

        for (int i = 0; i < records.Count; i++)
        {
            string name = string.Format(m_ItemName, i);
            // Rows are found by name, so a refresh reuses earlier rows and only creates new ones
            // when the list has grown.
            GameObject item = m_Grid.gameObject.FindCom(name);
            if (null == item)
            {
                item = Instantiate(go) as GameObject;
                item.transform.parent = m_Grid.transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localRotation = Quaternion.identity;
                item.transform.localScale = Vector3.one;
                item.gameObject.layer = m_Grid.gameObject.layer;
                item.name = name;
            }
            item.SetActive(true);

            var partItem = item.ReuseOrAdd<PeakArenaBattlefieldPartItem>();
            partItem.ShowItem(records[i]);
        }

        // Hides every row from index records.Count up to childCount. With 3 records and 5
        // children, rows 3, 4 and 5 are looked up, and row 5 isn't found and is skipped.
        for (int i = m_Grid.transform.childCount, j = records.Count; j <= i; j++)
        {
            string name = string.Format(m_ItemName, j);
            GameObject item = m_Grid.gameObject.FindCom(name);
            if (null != item)
            {
                item.SetActive(false);
            }
        }

        m_Grid.repositionNow = true;
        m_ScrollView.ResetPosition();
    }
}
