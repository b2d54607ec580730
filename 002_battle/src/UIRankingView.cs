/*
 * Ranking screen view. OnBindViewElements caches child objects and wires the back button to close
 * the view. InitUIView then builds the helpers for my rank, the last champion, the menu tree and
 * the rank list from those objects, and registers a red point handler. UpdateList takes a rank
 * response and updates my rank first. It shows the champion area only for the arena ranking, then
 * refreshes the list and repositions the right-side container. The tree must exist before
 * InitClickAction and GotoRanking are called.
 */
using UnityEngine;
using System;
using NSGameData;

using CONFIG_RedPoint;
using InterLayer;

public class UIRankingView : GameFramework.UIBaseView
{
    #region callBack

    public UIEventListener.VoidDelegate OnCloseClick;

    
    #endregion

    #region private var
    private GameObject rankingMyInfo; //我的当前排名
    private GameObject rankingTree;   // 排序列表
    private GameObject rankingList;  //  排序列表
    private GameObject rankingLastChampion;  //  上次冠军
    private GameObject lastChampion; //  上次冠军信息界面

    private GameObject rankContainer; //右侧容器

    private UIRankingMyInfo myInfo;
    private UIRankingTree tree;
    private UIRankingList rankList;
    private UILastChampionInfo championInfo;

    private GameObject m_NoChampoin; //没有冠军出现界面
    /// <summary>
    /// 点击排行列表时对应接口
    /// </summary>
    private Action<eRankingType> clickAct;
    #endregion
    #region public
    public UIRankingView()
        : base()
    {
    }

    /// <summary>
    /// 显示一个排行榜的界面
    /// </summary>
    /// <param name="recoverEvent">初始化界面返回值</param>
    /// <returns>界面值（可能为空）</returns>
    public static UIRankingView Show(GameFramework.UIActiveEvent recoverEvent)
    {
        return GameFramework.UIManager.Instance.ShowView<UIRankingView>(ViewID.Ranking, recoverEvent);
    }


    protected override void OnBindViewElements()
    {
        // These paths must match the prefab, otherwise Find returns null and .gameObject throws.
        rankContainer = transform.Find("offset/RankRight").gameObject;
        rankingMyInfo = transform.Find("offset/RankRight/MyRankInfo").gameObject;
        lastChampion = transform.Find("offset/RankRight/LastChampionInfo").gameObject;
        rankingLastChampion = transform.Find("offset/RankRight/LastChampionInfo/Container").gameObject;
        m_NoChampoin = transform.FindCom("offset/RankRight/LastChampionInfo/VacantPosition");
        rankingTree = transform.Find("offset/RankTreeList").gameObject;
        rankingList = transform.Find("offset/RankRight/RankList").gameObject;
        UIButton backButton = transform.Find("offset/BackBtn").GetComponent<UIButton>();

        EventDelegate.Callback backEventDelegate = delegate ()
        {
            GameFramework.UIManager.Instance.CloseView(ViewID.Ranking);
        };
        GameFramework.UIUtility.SetButtonEventDelegate(backButton, backEventDelegate);
    }

    /// <summary>
    /// 初始化View层（界面层）
    /// </summary>
    protected override void InitUIView()
    {
        // The helpers wrap the objects bound in OnBindViewElements, so that binding has to be done
        // before this runs.
        base.InitUIView();
        //初始化my排名
        myInfo = new UIRankingMyInfo();
        myInfo.InitMyInfo(rankingMyInfo);

        //冠军信息
        championInfo = new UILastChampionInfo();
        championInfo.InitChampionInfo(rankingLastChampion);

        //初始化排名treeList
        tree = new UIRankingTree();
        tree.InitRankingTree(rankingTree);

        //右侧 具体排名列表
        rankList = new UIRankingList();
        rankList.InitRankingList(rankingList);

        //红点注册
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.RANKING_ARENA_LIST, this, SetTreeRedPointState);
    }

    /// <summary>
    /// 设置左边菜单栏的红点状态
    /// </summary>
    private void SetTreeRedPointState(RedPointNode node)
    {
        // The second-level items are walked from the end. Each item whose id is a key in node gets
        // its RedPoint set to the node's "default" state, and the matching parent item is updated
        // as well.
        if (tree == null)
        {
            return;
        }

        var arenaRankingItemList = tree.getTwoItemList();
        if (arenaRankingItemList == null)
        {
            return;
        }
        var rankingTypeItemList = tree.getOneItemList();

        bool isShow = node.IsShow("default");

        // The parent is set only once per run of adjacent children that share it. Children 7 and 6
        // under parent 2 update parent 2 once, but a non-adjacent child of parent 2 sets it again.
        int lastParentId = -1;
        for (int i = arenaRankingItemList.Count - 1; i >= 0; i--)
        {
            var child = arenaRankingItemList[i];
            if (child == null)
            {
                continue;
            }

            //判断是否竞技场项
            if (!node.ContainsKey(child.treeData.id.ToString()))
            {
                continue;
            }


            //改变竞技场红点的状态
            var redPoint = child.transform.Find("RedPoint");
            if (redPoint == null)
            {
                continue;
            }
            child.transform.Find("RedPoint")
                .gameObject
                .SetActive(isShow);

            //竞技场排名
            if (lastParentId == child.treeData.parentID)
            {
                continue;
            }

            lastParentId = child.treeData.parentID;
            //排行类型
            for (int j = rankingTypeItemList.Count - 1; j >= 0; j--)
            {
                if (rankingTypeItemList[j].treeData.id != lastParentId)
                {
                    continue;
                }

                rankingTypeItemList[j].transform.Find("RedPoint")
               .gameObject
               .SetActive(isShow);
                break;
            }
        }
    }

    public void InitClickAction(Action<eRankingType> clickAct)
    {
        // This forwards to the tree, which is null until InitUIView has run.
        tree.InitClickAct(clickAct);

    }

    public void UpdateList(RankService.MsgRankResponse rankResponse, eRankingType curSelectRankType)
    {
        // Before InitUIView creates myInfo, the whole update is skipped.
        if (myInfo != null)
        {
            eRankingType rankType = (eRankingType)rankResponse.rankType;
            myInfo.UpdateMyInfo(rankType, rankResponse.myRankInfo);
            // The champion area is shown only for the arena ranking. Whether a champion exists
            // depends on UIWorshipDataMgr having worship info.
            if (rankType == eRankingType.AREN)
            {
                lastChampion.SetActive(true);
                //这里的无是在返回的时候说明没有冠军
                //上次排名冠军团队
                WorshipService.WorshipInfo worshipInfo = UIWorshipDataMgr.instance.GetWorshipInfo();
                if (worshipInfo != null)
                {
                    championInfo.SetActive(true);
                    m_NoChampoin.SetActive(false);
                    championInfo.UpdateChampionInfo(rankType, worshipInfo);
                }
                else
                {
                    championInfo.SetActive(false);
                    m_NoChampoin.SetActive(true);
                }
            }
            else
            {
                lastChampion.SetActive(false);
            }
			
			//竞技场刷新列表不需要动画
			rankList.UpdateList(rankType, RankingDataMgr.instance.rankingList, curSelectRankType != rankType);
			
            // The container is repositioned after the my-info and champion sections have been
            // shown or hidden.
            rankContainer.GetComponent<UITable>().Reposition();
        }
    }

    /// <summary>
    /// 移动到指定排行
    /// </summary>
    /// <param name="rankType"></param>
    public void GotoRanking(eRankingType rankType)
    {
        tree.GotoRanking(rankType);
    }
    public bool IsActiveMyInfo
    {
        get
        {
            // This throws if read before InitUIView, because myInfo is still null.
            return myInfo.isActive;
        }
    }

    /// <summary>
    /// Entries 0 to 2 are the sprites UIRankingMyInfo shows for ranks 1 to 3.
    /// </summary>
    public static string[] rankLevelName = new string[] { "font_1st", "font_2nd", "font_3rd" };
    #endregion
}
