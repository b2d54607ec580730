/*
 * Builds the left-hand ranking menu as a two-level UTree from every RankingCfg row, using its rank
 * id, parent id and title. Clicking a second-level node sends a ranking request for that node's
 * id. It then passes the same id, cast to eRankingType, to the click action set by InitClickAct.
 * Clicking a first-level node only resets the scroll. GotoRanking and the item-list getters
 * forward to the UTree created in InitRankingTree, so they need it to have run first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIRankingTree
{
    private GameObject rankingTree;
    private UTree uTree;
    private Action<eRankingType> clickAct;
    #region public
    public UIRankingTree()
    {

    }
    public void InitRankingTree(GameObject _tree)
    {
        rankingTree = _tree;
        initTree();
    }

    void initTree()
    {
        // Each call adds another UTree component to the tree object.
        uTree = rankingTree.AddComponent<UTree>();
        // These are the row heights for first-level and second-level items.
        uTree.oneHeight = 64f;
        uTree.twoHeight = 58f;
        uTree.offset = 0f;
        List<UTreeData> uTreeDataList = new List<UTreeData>();
        List<RankingCfg> rankingCfgList = RankingCfgHelper.instance.GetAllCfg();
        foreach (RankingCfg rankingCfg in rankingCfgList)
        {
            uTreeDataList.Add(new UTreeData(rankingCfg.rankId, rankingCfg.parentId, rankingCfg.title));
        }
        // OnClickCallback receives the UTreeData of whichever item is clicked.
        uTree.InitData(uTreeDataList, OnClickCallback);
    }
    /// <summary>
    /// 初始化点击方法
    /// </summary>
    /// <param name="clickAct"></param>
    public void InitClickAct(Action<eRankingType> clickAct)
    {
        this.clickAct = clickAct;

    }
    /// <summary>
    /// 移动到指定排行
    /// </summary>
    /// <param name="rankType"></param>
    public void GotoRanking(eRankingType rankType)
    {
        // Before InitRankingTree runs, rankingTree is null and this does nothing.
        if (rankingTree != null)
        {
            uTree.GotoTree((int)rankType);
        }
    }

    public void ResetTreeScroll()
    {
        // Unity's bool check also treats a destroyed object as missing.
        if (!rankingTree)
        {
            return;
        }
        rankingTree.GetComponent<UIScrollView>().ResetPosition();
    }

    #endregion
    #region private

    /// <summary>
    /// 点击对应的item
    /// </summary>
    /// <param name="uTreeData"></param>
    private void OnClickCallback(UTreeData uTreeData)
    {
        if (!uTreeData.isOneTree)
        {
            // The request goes out before clickAct runs. clickAct stays null until InitClickAct is
            // called, and the null check covers that case.
            NetMsg_Ranking.sendMainMsg((RankService.ERankRequestType)1, uTreeData.id, string.Empty);
            if (clickAct != null)
            {
                clickAct((eRankingType)uTreeData.id);
            }
        }
        else
        {
            ResetTreeScroll();
        }
    }
    /// <summary>
    /// These forward to uTree, which is null until InitRankingTree has run.
    /// </summary>
    public List<UTreeItem> getAllItemList()
    {
        return uTree.getAllItemList();
    }

    /// one TreeItem
    public List<UTreeItem> getOneItemList()
    {
        return uTree.getOneItemList();
    }

    // TwoTreeItem
    public List<UTreeItem> getTwoItemList()
    {
        return uTree.getTwoItemList();
    }
    #endregion
}
