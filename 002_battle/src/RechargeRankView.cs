/*
 * Shows the charge-rank activity: a title strip with a countdown, the player's charged amount and
 * rank, the top tier's rewards, and a scrolling ranking list. InitView loads and wires the two
 * prefabs once. UpdateView then requests the ranking from the server, and its callback stores the
 * list and the player's rank before refreshing the title, rewards, own info and list, in that
 * order. The ListView pulls rows through CountOfRows and CellForRow, which read the stored list,
 * so RefreshList must follow a completed request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using activityChargeRank;
using UnityEngine;

public class RechargeRankView : ListViewInterface, IActivityItemView
{
    private ActivityChargeRankItem baseItem;

    /// <summary>
    /// Guards InitGameObject so the prefabs are instantiated and the buttons bound once per view
    /// instance.
    /// </summary>
    private bool hasLoadedPrefabs;
    private GameObject btnRule;
    private GameObject btnRecharge;
    private UILabel lblChargeValue;
    private UILabel lblChargeRank;
    private UITable rewardTable;
    private ListView rankList;

    private GameObject titleGO;
    private GameObject containerGO;
    private UILabel activityTitle;
    private UILabel activityDesc;
    private UILabel activityTimeCD;
    private UITexture titleBg;
    private GameObject headDescGO;
    private GameObject topBG;
    string itemCell = "Assets/UIPrefab/MainCity/ItemBag/Cell_1.prefab";
    /// <summary>
    /// Row count handed to the ListView. It is at least 3, so the list shows three or more rows,
    /// with empty ones drawn as placeholders.
    /// </summary>
    uint taskcount = 0;
    private List<activityChargeRank.RankItem> actList = null;
    /// <summary>
    /// The player's own rank from the last reply; values below 1 leave the rank label untouched.
    /// </summary>
    private int selfRank=0;
    public void InitView(GameObject toggleTitleNode, GameObject contentNode)
    {
        InitGameObject(toggleTitleNode, contentNode);

        titleGO.SetActive(true);
        containerGO.SetActive(true);
    }

    private void InitGameObject(GameObject toggleTitleNode, GameObject contentNode)
    {
        if (hasLoadedPrefabs)
        {
            return;
        }
        GameObject titlePrefab = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Activity/Part_ActivityCountTypeTitle.prefab", typeof(GameObject)) as GameObject;
        GameObject containerPrefab = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Activity/UI_RechargeRank.prefab", typeof(GameObject)) as GameObject;
        titleGO = ActivityUtil.AddPrefabToTarget(toggleTitleNode, titlePrefab);
        containerGO = ActivityUtil.AddPrefabToTarget(contentNode, containerPrefab);
        // The countdown component is added once here and fetched again by UpdateTitle on every
        // refresh.
        titleGO.AddComponent<ActivityTimeCD>();

        activityTitle = titleGO.FindCom("bg_Title/Title").GetComponent<UILabel>();
        activityDesc = titleGO.FindCom("Label_explain2").GetComponent<UILabel>();
        activityTimeCD = titleGO.FindCom("bg_time/time").GetComponent<UILabel>();
        titleBg = titleGO.FindCom("BG").GetComponent<UITexture>();
        headDescGO = titleGO.FindCom("Label_explain1");
        topBG = titleGO.FindCom("bg_Title/TitleBg");
        lblChargeValue = containerGO.FindCom("offset/TopPanel/Recharged/HasRecharge").GetComponent<UILabel>();
        lblChargeRank = containerGO.FindCom("offset/TopPanel/MyRank/Rank").GetComponent<UILabel>();
        rewardTable = containerGO.FindCom("offset/TopPanel/Table").GetComponent<UITable>();
        rankList = containerGO.FindCom("offset/BottemPanel/ListView").GetComponent<ListView>();
        // Registers this view as the list's row source through the ListViewInterface methods
        // below.
        rankList.manager = this;
        rankList.Init(ListView.ListViewScrollStyle.Top);
        btnRule = containerGO.FindCom("offset/TopPanel/btnRule");
        btnRecharge = containerGO.FindCom("offset/TopPanel/btnRecharge");

        GameObjectExtension.SetClickEvent(btnRule.GetComponent<UIButton>(), RewardDetailClick);
        GameObjectExtension.SetClickEvent(btnRecharge.GetComponent<UIButton>(), ChargeClick);
        hasLoadedPrefabs = true;
    }

    public void HideAllSubItem()
    {
        if (titleGO != null)
        {
            titleGO.SetActive(false);
        }

        if (containerGO != null)
        {
            containerGO.SetActive(false);
        }
    }

    /// <summary>
    /// Unlike HideAllSubItem, this has no null check, so InitView must have run first.
    /// </summary>
    public void ShowAllSubItem()
    {
        titleGO.SetActive(true);
        containerGO.SetActive(true);
    }


    public void UpdateView(IActivityItem item)
    {
        baseItem = item as ActivityChargeRankItem;
        // Runs on the server's reply. Every refresh step below reads actList, selfRank or
        // baseItem, so those are set first.
        Action<List<activityChargeRank.RankItem>,int> RankListAction = (List<activityChargeRank.RankItem> rankList, int selfRank) =>
         {
             actList = rankList;
             this.selfRank = selfRank;
             UpdateTitle();
             BindReward();
             BindSelfInfo();
             RefreshList();
         };
        // Each call sends a new request, and the view is redrawn in its callback.
        NetMsg_RechargeRank.RequestRechargeRank(RankListAction,activityChargeRank.RequestType.ChargeRank, 1, 100);
    }

    public void UpdateWhenDataChange(IActivityItem item)
    {
        UpdateView(item);
    }

    private void UpdateTitle()
    {
        // The explain line shows only when TitleBG has text, and the title background only when
        // BgTitle does.
        headDescGO.SetActive(!string.IsNullOrEmpty(baseItem.Cfg.TitleBG));
        activityDesc.text = baseItem.Cfg.TitleBG;
        activityTitle.text = baseItem.Cfg.BgTitle;
        titleBg.mainTexture = GameUtil.LoadTextureFromUI(baseItem.Cfg.Bg, ViewID.ActivityMain);
        topBG.SetActive(!string.IsNullOrEmpty(baseItem.Cfg.BgTitle));
        long startTime = 0;
        long endTime = 0;

        // Uses the same source choice as ActivityChargeRankItem.Open: the server override for this
        // id and version if present, otherwise the configured times.
        if (ActivityModifyDataHolder.Instance.GetActivityTime(baseItem.CfgId, baseItem.Cfg.Version, out startTime, out endTime))
        {
            ActivityUtil.UpdateTitleCD(activityTimeCD, titleGO.GetComponent<ActivityTimeCD>(), startTime, endTime);
        }
        else
        {
            ActivityUtil.UpdateTitleCD(activityTimeCD, titleGO.GetComponent<ActivityTimeCD>(), baseItem.Cfg.StartTime, baseItem.Cfg.EndTime);
        }
    }
    private void BindReward()
    {
        // The header shows rank 1's tier. If no tier covers rank 1, the method returns and the
        // previous cells stay as they were.
        ActivityChargeRankSubCfg subCfg = ActivityChargeRankSubCfgHelper.GetRankSubCfg(1);
        if (subCfg == null)
        {
            return;
        }
        Dictionary<int, int> dictItem = subCfg.Rewards;
        // Same reuse scheme as PartRechargerankReward: existing children are reused by position
        // and extra rewards get pooled cells. The count is taken before anything is added, so new
        // cells escape the hide loop.
        int childCount = rewardTable.transform.childCount;
        Transform itemTable = rewardTable.transform;
        int index = 0;
        foreach (var pair in dictItem)
        {
            int itemId = pair.Key;
            int count = pair.Value;
            GoodsCell cell;
            GameObject go;
            Transform childTf;
            if (childCount > index)
            {
                childTf = itemTable.GetChild(index);
                childTf.gameObject.SetActive(true);
                if (childTf == null)
                {
                    go = GameFramework.UIPoolManager.Instance.GetUIPrefab(itemCell, ViewID.ActivityMain);
                    GameUtil.AddChild(rewardTable.gameObject, go);
                    go.name = "Cell_" + itemId;
                }
                else
                {
                    go = childTf.gameObject;
                }
                cell = new GoodsCell(go);
            }
            else
            {
                go = GameFramework.UIPoolManager.Instance.GetUIPrefab(itemCell, ViewID.FrshAct);
                GameUtil.AddChild(rewardTable.gameObject, go);
                go.name = "Cell_" + itemId;
                cell = new GoodsCell(go);
            }
            tagItemData itemData = new tagItemData();
            itemData.init(itemId);
            itemData.count = count;
            cell.SetData(itemData);
            cell.SetPressShowTips(true, itemId);
            cell.SetSelectStatus(false);
            cell.SetScale(0.8f);
            index++;
        }
        // Any leftover cells are hidden.
        for (int i = index; i < childCount; i++)
        {
            Transform itemTf = itemTable.GetChild(i);
            itemTf.gameObject.SetActive(false);
        }
        rewardTable.Reposition();
    }

    private void BindSelfInfo()
    {
        lblChargeValue.text = baseItem.FinishCount.ToString();
        // A rank of 0 or below keeps whatever text the label already had.
        if(selfRank>=1)
            lblChargeRank.text = selfRank.ToString();
    }

    public void RefreshList()
    {
        // For example, 1 entry gives 3 rows with the last two drawn empty, while 50 entries give
        // 50 rows.
        taskcount = (uint)actList.Count;
        if (taskcount <= 3)
        {
            taskcount = 3;
        }
        rankList.Refresh(true);
    }
    #region ListViewInterface 接口

    public Cell CellForRow(ListView listView, int row)
    {
        // Cells are recycled by identifier. A new cell gets its pooled prefab and PartRankItem
        // component once, so later reuses only call SetData.
        Cell cell = listView.CellForReuseIndentify("Part_FrshActItem");
        if (cell == null)
        {
            cell = new Cell(listView);
            cell.identify = "Part_FrshActItem";
            GameObject item = GameFramework.UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/Activity/Part_RechargeRankItem.prefab", ViewID.ActivityMain);
            item.AddComponent<PartRankItem>();
            cell.content = item;
        }
        PartRankItem partFrsh = cell.content.GetComponent<PartRankItem>();
        RankItem item2 = null;
        bool blnEmpty = false;
        // Rows are zero-based and ranks one-based. With 2 entries, row 2 becomes rank 3, lies past
        // the list, and is drawn as an empty placeholder with a null item.
        int index = row+1;
        if(actList.Count<index)
        {
            blnEmpty = true;

        }
        else
        {
            item2 = actList[row];
            blnEmpty = false;
        }
        partFrsh.SetData(item2,index,blnEmpty);
        return cell;
    }

    public float SpacingForRow(ListView listView, int row)
    {
        // Fixed spacing for every row.
        return 95;
    }

    public uint CountOfRows(ListView listView)
    {
        return taskcount;
    }

    #endregion

    public void RewardDetailClick()
    {
        // Opens the full reward-tier list through RechargerankRewardLogic.
        RechargerankRewardLogic.Instance.ShowView();
    }
    public void ChargeClick()
    {
        // Opens the VIP view on its recharge tab.
        VipLogic.Instance.ShowView(eTabVip.Recharge);
    }
}
