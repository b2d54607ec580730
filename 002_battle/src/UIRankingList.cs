/*
 * Feeds ranking entries to a ListView through the ListViewInterface callbacks. InitRankingList
 * binds the ListView once and registers this object as its manager. Each UpdateList resizes the
 * clip area, hides old cells, stores the new entries and asks the ListView to refresh. The
 * ListView then pulls rows through CountOfRows and CellForRow, which reuses cells by identifier or
 * builds new ones from a pooled prefab with a UIRankingItem added.
 */
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

public class UIRankingList
: ListViewInterface
{
    const string PATH = "Assets/UIPrefab/MainCity/Ranking/PART_RankingItem.prefab";
    GameObject m_RankListGo;
    GameObject m_listScroll;
    GameObject gridGo;
    eRankingType m_rankType;
    GameObject cellPrefab;
    int numUpdateIndex;
    Vector3 scrollPosition;
    Vector2 clipOffset;
    ListView listView;
    List<UIRankingItem> m_cellList = new List<UIRankingItem>();
    int itemCount;
    List<RankService.RankInfo> rankItems;
    /// <summary>
    /// Must run before UpdateList, which uses listView.
    /// </summary>
    public void InitRankingList(GameObject _list)
    {
        m_RankListGo = _list;
        listView = m_RankListGo.FindCom("ListView").GetComponent<ListView>();
        listView.manager = this;
        listView.Init(ListView.ListViewScrollStyle.Top);
    }
    public void UpdateList(eRankingType mRankType, List<RankService.RankInfo> _list, bool isChangedPaged)
    {
        m_rankType = mRankType;
        InitRankScroll(isChangedPaged);
        InitRankItem();
        itemCount = _list.Count;
        // rankItems and itemCount are set before Refresh because the refresh reads them through
        // CountOfRows and CellForRow.
        rankItems = _list;
        numUpdateIndex = 0;
        listView.Refresh(false);
    }
    void InitRankScroll(bool isChangedPaged)
    {
        m_listScroll = m_RankListGo.transform.Find("ListView").gameObject;
        float height = getScrollSize();
        UIPanel itemPanel = m_listScroll.GetComponent<UIPanel>();
        itemPanel.baseClipRegion = new Vector4(0, 0, 735f, height);
        // The scroll returns to its start on a page change or for AREN; other updates keep the
        // current position.
        if (isChangedPaged || m_rankType == eRankingType.AREN)
        {
            m_listScroll.GetComponent<UIScrollView>().ResetPosition();
        }
    }
    float getScrollSize()
    {
        // Base height 535 loses 135 for the my-info area and another 135 for an arena worship
        // list. For example, with both present the height is 535 - 135 - 135 = 265.
        float height = 535f;
        if (UIRankingLogic.instance.IsActiveMyInfo)
        {
            height -= 135f;
        }
        if (m_rankType == eRankingType.AREN && UIWorshipDataMgr.instance.GetWorshipList().Count > 0)
        {
            height -= 135f;
        }
        return height;
    }
    void InitRankItem()
    {
        foreach (var item in m_cellList)
        {
            if (item != null)
            {
                item.gameObject.SetActive(false);
            }
        }
    }
    RankingCfg rankingCfg
    {
        get
        {
            return ICfgHelper<RankingCfgHelper, RankingCfg>.instance.GetCfg(((int)m_rankType).ToString());
        }
    }
    #region impletement ListViewInterface
    public Cell CellForRow(ListView listView, int row)
    {
        Cell cell = listView.CellForReuseIndentify("PART_RankItem");
        // A null result means no cell is free for reuse. The new cell is given the same identifier
        // so later calls can reuse it.
        if (cell == null)
        {
            cell = new Cell(listView);
            cell.identify = "PART_RankItem";
            var go = UIPoolManager.Instance.GetUIPrefab(PATH, ViewID.Ranking);
            go.AddComponent<UIRankingItem>();
            cell.content = go;
        }
        var item = cell.content.GetComponent<UIRankingItem>();
        // Each row index maps directly into rankItems, so row must stay below itemCount.
        item.UpdateItem(m_rankType, rankItems[row]);
        return cell;
    }
    public float SpacingForRow(ListView listView, int row)
    {
        return 130f;
    }
    public uint CountOfRows(ListView listView)
    {
        return (uint)itemCount;
    }
    #endregion
}
