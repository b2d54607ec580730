/*
 * Shows a popup that lists the battles of one peak-arena record. UpdateView passes the view data
 * to UpdateBattlefieldList, which keeps one row object per battle under the grid. It hands each
 * row to PeakArenaBattlefieldDetailPartItem.ShowItem with its index, the record ID and the
 * record's result. Rows are created from a prefab once, named by index and reused, and rows past
 * the current count are hidden.
 */
using UnityEngine;
using System;
using GameFramework;
using CONFIG_role;
using NSGameData;

public class PeakArenaBattlefieldDetailView : UIBaseView
{
    #region EventRegion
    GameObject m_BtnClose;
    UIGrid m_Grid;
    UIScrollView m_ScrollView;
    #endregion

    private const string m_BattlefieldPath = "Assets/UIPrefab/MainCity/PeakArena/Part_BattlefiledItem.prefab";
    private string m_ItemName = "Part_BattlefiledItem_{0}";
    #region ViewMethod
    /// <summary>
    /// action is given to ShowView as its callback and is also called directly with ShowView's
    /// return value.
    /// </summary>
    static public void Show(Action<PeakArenaBattlefieldDetailView> action)
    {
        var view = UIManager.Instance.ShowView<PeakArenaBattlefieldDetailView>(ViewID.PeakArenaBattlefieldDetail,
            (baseView) =>
            {
                action(baseView as PeakArenaBattlefieldDetailView);
            } );
        action(view);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    public void UpdateView(PeakArenaBattlefieldDetailViewData data)
    {
        UpdateBattlefieldList(data);
    }

    protected override void OnBindViewElements()
    {
        m_BtnClose = GameObjectExtension.FindCom(base.gameObject, "offset/CloseBtn");
        m_Grid = GameObjectExtension.FindCom(base.gameObject, "offset/Scroll View/Grid").GetComponent<UIGrid>();
        m_ScrollView = GameObjectExtension.FindCom(base.gameObject, "offset/Scroll View").GetComponent<UIScrollView>();
        UIEventListener.Get(m_BtnClose).onClick = (GameObject a) => {
            uiManager.CloseView(ID);
        };
    }

    private void UpdateBattlefieldList(PeakArenaBattlefieldDetailViewData data)
    {
        var template = AssetManager.Instance.LoadRes(m_BattlefieldPath, typeof(GameObject), true) as GameObject;

        for (int i = 0; i < data.BattlefieldDetail.Count; i++)
        {
            var itemName = string.Format(m_ItemName, i);
            var itemGO = GameObjectExtension.FindCom(m_Grid.gameObject, itemName);
            if (null == itemGO)
            {
                // New rows copy the template and take the grid's layer with a reset local
                // position, rotation and scale, so the grid controls where they go.
                itemGO = GameObject.Instantiate(template) as GameObject;
                itemGO.transform.parent = m_Grid.transform;
                itemGO.transform.localPosition = Vector3.zero;
                itemGO.transform.localRotation = Quaternion.identity;
                itemGO.transform.localScale = Vector3.one;
                itemGO.layer = m_Grid.gameObject.layer;
                itemGO.name = itemName;
            }
            itemGO.SetActive(true);
            var item = itemGO.ReuseOrAdd<PeakArenaBattlefieldDetailPartItem>();
            item.ShowItem(i, data.RecordID, data.BattlefieldDetail[i], data.Success);
        }

        // Hides leftover rows. With 5 grid children and 3 battles, n runs from 3 to 5 and hides
        // items 3 and 4, while the absent item 5 is skipped.
        for (int j = m_Grid.transform.childCount, n = data.BattlefieldDetail.Count; n <= j; n++)
        {
            var hideItemName = string.Format(m_ItemName, n);
            var hideItemGO = GameObjectExtension.FindCom(m_Grid.gameObject, hideItemName);
            if (null != hideItemGO)
            {
                hideItemGO.SetActive(false);
            }
        }

        m_Grid.repositionNow = true;
        // The scroll view is reset after the grid relayout is requested, so the list starts from
        // its reset position.
        m_ScrollView.ResetPosition();
    }
    #endregion

    #region ClickEvent
    #endregion
}
