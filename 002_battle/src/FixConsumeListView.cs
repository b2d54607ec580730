/*
 * Shows a popup listing the items of one consume type that are still available once the counts
 * already chosen in FixEquipMainData's current consume list are subtracted, and reports the id of
 * a clicked entry to a caller-supplied callback before closing. Show passes the consume type
 * through ViewData, and InitData casts it back to build the list. OnHideView clears the callback
 * and returns the grid's children to the common pool. SetItemSelectEvent therefore has to be
 * called again each time the view is shown, or clicks only close the popup.
 */
using UnityEngine;
using System.Collections.Generic;
using GameFramework;
using NSGameData;

public class FixConsumeListView : UIBaseView
{
	UIGrid      m_ItemListGrid;
	UIButton    m_ConfirmButton;
    UILabel     m_EmptyTips;

    int m_ConsumeType;

    /// <summary>
    /// Set by SetItemSelectEvent and cleared on hide; it may be null, in which case a click only
    /// closes the view.
    /// </summary>
    System.Action<int> SelectOneItem;


    public static FixConsumeListView Show(int consumeType)
    {
        ViewData vData = new ViewData();
        vData.data = consumeType;
        UIManager.Instance.ShowView<FixConsumeListView>(ViewID.UIFixConsumeListView, vData);
        // The returned instance lets the caller attach a selection callback through
        // SetItemSelectEvent.
        return uiManager.GetView(ViewID.UIFixConsumeListView) as FixConsumeListView;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        SetPopupViewProperty();
		ShowMode = UIViewShowMode.DoNothing;
    }

    protected override void OnBindViewElements()
    {
        m_ItemListGrid = transform.Find("offset/Scroll View/Grid").GetComponent<UIGrid>();
        m_ConfirmButton = transform.Find("offset/Btn_Dekaron").GetComponent<UIButton>();
        m_EmptyTips = transform.Find("offset/Bg/Tips").GetComponent<UILabel>();

        UIUtility.SetButtonEventDelegate(m_ConfirmButton, OnConfirmClick);
    }

    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);

        // viewData.data must hold a boxed int here, as Show stores it; any other payload makes
        // this cast throw.
        int consumeType = (int)viewData.data;
        initConsumeItemList(consumeType);
    }

    protected override void OnShowView()
    {
        base.OnShowView();
    }

    protected override void OnHideView(System.Action callbackAction)
    {
        base.OnHideView(callbackAction);
        SelectOneItem = null;

        GameUtil.DeleteAllChildrenToCommonPool(m_ItemListGrid.transform);
    }

    void initConsumeItemList(int consumType)
    {
        List<tagItemData> itemList = GameData.Instance.GetItemDataByConsumeType(consumType);
        // The counts are lowered on the objects returned by Clone, not on the entries of the list
        // GameData returned.
        List<tagItemData> incCopyList = itemList.ConvertAll<tagItemData>(delegate(tagItemData item)
        {
            return item.Clone();
        });

        List<ConsumeItemData> ingredientItemList = FixEquipMainData.Instance.CurExpConsumeList;
        // Each already chosen ingredient lowers the count shown for its item, so the same stock is
        // not offered twice.
        for (int i = 0; i < ingredientItemList.Count; i++)
        {
            Debug.Log(string.Format("add cunsume item[{0}] : {1}, id : {2}", i, ingredientItemList[i].ItemId, ingredientItemList[i].Count));
            // Entries with zero or negative counts leave the list unchanged.
            if (ingredientItemList[i].Count > 0)
            {
                for (int j = 0; j < incCopyList.Count; j++)
                {
                    // Only the first entry whose modelId matches is reduced, because of the break.
                    // For example, a stock of 5 with 5 chosen drops to 0 and that entry is
                    // removed; with 2 chosen it is shown as 3.
                    if (incCopyList[j].modelId == ingredientItemList[i].ItemId)
                    {
                        incCopyList[j].count -= ingredientItemList[i].Count;
                        if (incCopyList[j].count <= 0)
                        {
                            // Removing at j is safe only because the loop breaks right after, so
                            // no index is skipped.
                            incCopyList.RemoveAt(j);
                        }
                        break;
                    }
                }
            }
        }

        // When nothing is left, only the empty tip is shown and no entries are created.
        if (incCopyList.Count == 0)
        {
            m_EmptyTips.gameObject.SetActive(true);
        }
        else
        {
            m_EmptyTips.gameObject.SetActive(false);
            for (int i = 0; i < incCopyList.Count; i++)
            {
                ConsumeItem item = ConsumeItem.CreateConsumeItem(m_ItemListGrid.gameObject);
                item.UpdateView(incCopyList[i]);
                item.SetItemClickEvent(OnListItemClick);
            }
            // This asks the grid to lay out the newly added children.
            m_ItemListGrid.repositionNow = true;
        }
    }

    public void SetItemSelectEvent(System.Action<int> selector)
    {
        SelectOneItem = selector;
    }

    /// <summary>
    /// The callback runs before the view closes, so the caller receives the id while the list still
    /// exists.
    /// </summary>
    void OnListItemClick(int itemId)
    {
        Debug.Log(string.Format("[FixConsumeListView] OnListItemClick, itemid : {0}", itemId));
        if (SelectOneItem != null)
            SelectOneItem(itemId);

        uiManager.CloseView(this.ID);
    }

    /// <summary>
    /// Confirm closes the view without reporting any item.
    /// </summary>
    void OnConfirmClick()
    {
        uiManager.CloseView(this.ID);
    }
}
