/*
 * Shows the goods for an upgrade screen as list rows of up to six item icons, each with a
 * "have/need" count, an add control and a cut control. The ListView drives the rows through
 * ListViewInterface: CountOfRows sizes the list from viewData.FilterGoodsList, and CellForRow
 * fills each row through InitGoods and InitPartItemIcon. Clicks and presses do not change data
 * here; they raise AddOne or MinusOne events carrying a model id, and holding a press repeats the
 * event through InvokeRepeating. InitComponent must run first, and viewData must be set through
 * UpdateView before rows are built. selectedItemId and selectedOrPressedPart link the press
 * handlers to UpdateSelectedOrPressed, which refreshes the touched icon after the data changes.
 */
using UnityEngine;
using System;
using GameFramework;
using UIEventSystem;
using System.Collections.Generic;

public class SpriteAttachGoodsView : MonoBehaviour, ListViewInterface
{
    private ListView listView;
    private GameObject temp;
    private GameObject prefab;
    private const string prefabIdentity = "goodsContainer";
    /// <summary>
    /// Icons per row; CountOfRows and InitGoods both use it, so row r covers goods r*6 through
    /// r*6+5.
    /// </summary>
    private int containerCount = 6;
    private SpriteAttachUpgradeViewData viewData;
    /// <summary>
    /// Seconds before a held press starts repeating, then seconds between repeats; holding for 1.5
    /// s fires at 0.5, 0.6 … 1.5, which is about 11 events.
    /// </summary>
    private float pressDelay = 0.5f;
    private float pressInterval = 0.1f;
    /// <summary>
    /// Model id of the last pressed icon, read by RepeatAdd and RepeatMinue on every tick.
    /// </summary>
    private int selectedItemId = 0;
    /// <summary>
    /// The icon last clicked or pressed; UpdateSelectedOrPressed refreshes only this one instead of
    /// the whole list.
    /// </summary>
    private PartItemIcon selectedOrPressedPart;

    public void InitComponent()
    {
        listView = gameObject.GetComponent<ListView>();
        InitListView();
    }

    private void InitListView()
    {
        listView.manager = this;
        listView.Init(ListView.ListViewScrollStyle.Top);
    }

    public void UpdateView(SpriteAttachUpgradeViewData viewData)
    {
        this.viewData = viewData;
        listView.Refresh();
    }

    public void ResetScroller()
    {
        listView.ResetPosition();
    }

    /// <summary>
    /// Does nothing until some icon has been clicked or pressed. With 2 of 5 chosen the text
    /// becomes "2/5" and CutActive is true; at 0 it turns false.
    /// </summary>
    public void UpdateSelectedOrPressed()
    {
        if (selectedOrPressedPart == null)
        {
            return;
        }
        int count = viewData.GetCount(selectedOrPressedPart.ModelId);
        selectedOrPressedPart.SetCount(string.Format("{0}/{1}", count, selectedOrPressedPart.nCount));
        bool active = count > 0;
        selectedOrPressedPart.CutActive = active;
    }

    /// <summary>
    /// Reuses the row's existing PartItemIcon children in order, creates new ones only when the row
    /// holds more goods than children, and hides any leftovers. Example: with 14 goods, row 2
    /// covers indices 12 to 17, the loop breaks at 14, two icons are shown and the remaining
    /// children are hidden.
    /// </summary>
    private void InitGoods(GameObject parent, int index)
    {
        UIGrid grid = parent.FindCom("offset").GetComponent<UIGrid>();
        List<tagItemData> goodsList = viewData.FilterGoodsList;
        List<PartItemIcon> components = GameUtil.GetAllChildComponent<PartItemIcon>(grid.transform);
        int count = 0;
        int start = index * containerCount;
        for (int i = start; i < start + containerCount; i++)
        {
            if (i >= goodsList.Count)
            {
                break;
            }
            tagItemData goods = goodsList[i];
            PartItemIcon part = null;
            if (count >= components.Count)
            {
                part = PartItemIcon.GetItemIcon(grid.transform, true);
            }
            else
            {
                part = components[count];
                part.gameObject.SetActive(true);
            }
            InitPartItemIcon(part, goods);
            count++;
        }
        for (; count < components.Count; count++)
        {
            components[count].gameObject.SetActive(false);
        }
        // The set of active children changed, so the grid must lay them out again.
        grid.Reposition();
    }

    private void InitPartItemIcon(PartItemIcon part, tagItemData goods)
    {
        part.SetData(goods.modelId, goods.count, false);
        part.SetCount(string.Format("{0}/{1}", viewData.GetCount(goods.modelId), goods.count));
        // The lambda captures this part, so a click always reports the icon that was clicked.
        part.ItemOnClick = () => { ItemClickAction(part); };
        part.ItemOnPress = ItemPressAction;
        bool cutActive = (viewData.GetCount(goods.modelId)) > 0;
        part.CutActive = cutActive;
        // When the held item's count has dropped to zero, the running repeat stops; CancelInvoke
        // stops every pending Invoke on this component, add repeats included.
        if (!cutActive && goods.modelId == selectedItemId)
        {
            CancelInvoke();
        }
        part.CutOnClick = () => { ItemCutAction(part); };
        part.CutOnPress = ItemCutPressAction;
        part.BindEvent();
    }

    /// <summary>
    /// Stops raising once the chosen count reaches the owned count from GameData; the repeat keeps
    /// ticking but raises nothing.
    /// </summary>
    private void RepeatAdd()
    {
        if (viewData.GetCount(selectedItemId) >= NSGameData.GameData.Instance.GetItemCountByModelId(selectedItemId))
        {
            return;
        }
        UIEventMgr.Raise(SpriteAttachToLogicEvent.AddOne.ToString(), selectedItemId);
    }

    private void RepeatMinue()
    {
        UIEventMgr.Raise(SpriteAttachToLogicEvent.MinusOne.ToString(), selectedItemId);
    }

    private void ItemCutAction(PartItemIcon part)
    {
        selectedOrPressedPart = part;
        UIEventMgr.Raise(SpriteAttachToLogicEvent.MinusOne.ToString(), part.ModelId);
    }

    private void ItemCutPressAction(GameObject go, bool pressing)
    {
        // Cancelling first keeps a new press from stacking on an earlier repeat; on release the
        // repeat simply stays cancelled.
        CancelInvoke();
        PartItemIcon icon = go.GetComponent<PartItemIcon>();
        selectedItemId = icon.ModelId;
        if (pressing)
        {
            selectedOrPressedPart = icon;
            InvokeRepeating("RepeatMinue", pressDelay, pressInterval);
        }
        else
        {
            CancelInvoke();
        }
    }

    private void ItemClickAction(PartItemIcon part)
    {
        selectedOrPressedPart = part;
        if (viewData.GetCount(selectedItemId) >= NSGameData.GameData.Instance.GetItemCountByModelId(selectedItemId))
        {
            return;
        }
        UIEventMgr.Raise(SpriteAttachToLogicEvent.AddOne.ToString(), part.ModelId);
    }

    private void ItemPressAction(GameObject go, bool pressing)
    {
        CancelInvoke();
        PartItemIcon icon = go.GetComponent<PartItemIcon>();
        selectedItemId = icon.ModelId;
        if (pressing)
        {
            selectedOrPressedPart = icon;
            InvokeRepeating("RepeatAdd", pressDelay, pressInterval);
        }
        else
        {
            CancelInvoke();
        }
    }

    /// <summary>
    /// When no cell can be reused, the container prefab is instantiated under the list. Either way
    /// the cell's content is refilled for the requested row.
    /// </summary>
    public Cell CellForRow(ListView listView, int row)
    {
        Cell cell = listView.CellForReuseIndentify(prefabIdentity);
        if (cell == null)
        {
            cell = new Cell(listView);
            cell.identify = prefabIdentity;
            prefab = UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/SpiritOf/Part_SpriteAttachContainer.prefab", ViewID.UI_SpriteAttachUpgrade);
            temp = UIUtility.AddChildToTarget(listView.gameObject, prefab, false, ViewID.Invaild);
            cell.content = temp;
        }
        InitGoods(cell.content, row);
        return cell;
    }

    public float SpacingForRow(ListView listView, int row)
    {
        return 100f;
    }

    /// <summary>
    /// Rounds up: 13 goods gives 2 rows with 1 left over, so 3 rows; 12 gives 2 rows; 0 gives 0.
    /// </summary>
    public uint CountOfRows(ListView listView)
    {
        List<tagItemData> goodsList = viewData.FilterGoodsList;
        int div = goodsList.Count / containerCount;
        int mod = goodsList.Count % containerCount;
        if (mod != 0)
        {
            return (uint)(div + 1);
        }
        return (uint)div;
    }
}
