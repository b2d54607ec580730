/*
 * Opens a popup that lists reward entries as pooled cells and offers two action buttons whose
 * handlers and visibility the caller sets. Show asks UIManager for the view, and
 * OnBindViewElements finds the child nodes by path and wires the close button. The caller then
 * passes data to BindingData and sets the button handlers with BtnPieceClick and BtnItemClick. The
 * grid's existing children are reused in order, so calling BindingData again redraws the list
 * without destroying cells.
 */
using UnityEngine;
using GameFramework;
using System.Collections.Generic;

public class StoreWatchView : UIBaseView
{
    Transform tStoreWatch;
    GameObject btnPiece;
    GameObject btnItem;
    GameObject btnClose;
    UIScrollView rewardScrollView;
    UIGrid rewardGrid;
    string itemCell;

    /// <summary>
    /// Returns whatever UIManager hands back for this view id, which the caller uses to bind data
    /// and handlers.
    /// </summary>
    public static StoreWatchView Show()
    {
        return UIManager.Instance.ShowView<StoreWatchView>(ViewID.StoreWatchView);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        // The lookups run once per binding, so renaming a node under "offset" in the prefab makes
        // Find return null and the next member access throws.
        tStoreWatch = this.transform;
        btnPiece = tStoreWatch.Find("offset/Btn_Fixequip").gameObject;
        btnItem = tStoreWatch.Find("offset/Btn_Goods").gameObject;
        btnClose = tStoreWatch.Find("offset/Btn_Close").gameObject;
        rewardScrollView = tStoreWatch.Find("offset/Scroll View").GetComponent<UIScrollView>();
        rewardGrid = tStoreWatch.Find("offset/Scroll View/Grid").GetComponent<UIGrid>();
        itemCell = StoreWatchItem.GetItemPrefab();
        // Closing goes through UIManager by view id instead of deactivating this object, so the
        // manager's own hide steps run.
        btnClose.GetEvtListener().onClick = (GameObject a) =>
        {
            UIManager.Instance.CloseView(ViewID.StoreWatchView);
        };
    }

    protected override void OnShowView()
    {
        base.OnShowView();
    }

    /// <summary>
    /// Binds the list to grid children by position: existing children are reused, and extra ones
    /// come from the UI pool with a StoreWatchItem added. Reused children are expected to already
    /// carry that component. For example, with 3 children and 5 entries, children 0 to 2 are reused
    /// and two pooled cells are appended.
    /// </summary>
    public void BindingData(List<CONFIG_store.WakenLotteryRewardPoolCfg> list)
    {   
        List<Transform> childlist = rewardGrid.GetChildList();
        int childCount = rewardGrid.transform.childCount;
        int dataIndex = 0;

        foreach (CONFIG_store.WakenLotteryRewardPoolCfg item in list)
        {
            StoreWatchItem watchItem = null;
            if (dataIndex >= childCount)
            {
                GameObject iGameObject = UIPoolManager.Instance.GetUIPrefab(itemCell, ViewID.StoreWatchView);
                UIUtility.AddChildToTarget(rewardGrid.gameObject, iGameObject);
                watchItem = iGameObject.AddComponent<StoreWatchItem>();
            }
            else
            {
                watchItem = rewardGrid.GetChild(dataIndex).GetComponent<StoreWatchItem>();
            }
            watchItem.gameObject.SetActive(true);
            watchItem.SetData(item.rewardItemId, item.count);
            dataIndex++;

        }
        // With 3 children and 1 entry, children 1 and 2 are hidden here, so they stay ready for
        // the next call.
        if (dataIndex <= childCount)
        {
            for (int i = dataIndex; i < childCount; i++)
            {
                rewardGrid.GetChild(i).gameObject.SetActive(false);
            }
        }

        // The grid is laid out before the scroll view resets, so the reset works on the final cell
        // positions.
        rewardGrid.Reposition();
        rewardScrollView.ResetPosition();
    }

    public void BtnPieceClick(System.Action action)
    {
        // The handler is assigned, not added, so each call replaces the previous action.
        btnPiece.GetEvtListener().onClick = (GameObject a) =>
        {
            action();
        };
    }

    public void BtnItemClick(System.Action action)
    {
        btnItem.GetEvtListener().onClick = (GameObject a) =>
        {
            action();
        };
    }

    public void SetBtnPieceActive(bool value)
    {
        btnPiece.SetActive(value);
    }

    public void SetBtnItemActive(bool value)
    {
        btnItem.SetActive(value);
    }
}
