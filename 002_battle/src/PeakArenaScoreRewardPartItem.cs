/*
 * One row in the peak arena score reward list, covering a single reward tier. ShowItem stores the
 * tier config, builds the reward icons from the config's reward string, and chooses one of three
 * states from the player's score and claimed IDs: not reached, claimed, or claimable. Clicking the
 * claim button sends the tier's TypeId to the server. The reply shows a reward popup and passes
 * the server's claimed list to PeakArenaScoreRewardLogic. Awake must run before ShowItem, and
 * ShowItem must run before GetRewards or a click, since those read m_CurConfig.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 峰巅竞技场积分奖励界面的item
/// </summary>
public class PeakArenaScoreRewardPartItem : MonoBehaviour
{
    /// <summary>
    /// Prefab cloned for each reward icon that UpdateRewardList does not find already under the
    /// grid.
    /// </summary>
    private const string m_PrefabPath = "Assets/UIPrefab/MainCity/Common/Part_GoodsItem.prefab";

    private UILabel m_ScoreTitle; 
    private UIGrid m_Grid;    //奖励列表
    private GameObject m_GetedMark; //已领取的标志
    private GameObject m_CannotGetMark;   //不能领取的标志
    private GameObject m_GetRewardBtn; //领取按钮
    /// <summary>
    /// Set only by ShowItem; GetRewards, UpdateRewardList and the claim click all read it.
    /// </summary>
    private PeakArenaScoreRewardCfg m_CurConfig;

     void Awake()
     {
         m_ScoreTitle = gameObject.FindThenScript<UILabel>("Number/Label");
         m_Grid = gameObject.FindThenScript<UIGrid>("Table");
         m_GetedMark = gameObject.FindCom("Yiwancheng");
         m_CannotGetMark = gameObject.FindCom("Shanweidaoda");
         m_GetRewardBtn = gameObject.FindCom("BtnReward");

         // The handler reads m_CurConfig at click time, so it always claims the tier most recently
         // passed to ShowItem.
         UIEventListener.Get(m_GetRewardBtn).onClick = (a) =>
         {
             ClickGetEvent();
         };
     }

     private void ClickGetEvent()
     {
         // The reply's alreadyGetRewardId is the claimed list as the server reports it after this
         // claim.
         PeakArena.PeakArenaDataMgr.NetMsg_PeakArena.SendGetScoreReward(m_CurConfig.TypeId, (result) =>
         {
             // The popup items are parsed again from the config's reward string, not taken from
             // the server reply.
             List<TagItemInfo> showItems = GetRewards();
             ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.Common, showItems, true, "",
                 () =>
                 {

                 });
             PeakArenaScoreRewardLogic.Instance().SetGetedReward(result.alreadyGetRewardId);

         });
     }

     public void UpdateRewardList()
     {
         GameObject itemPrefab = AssetManager.Instance.LoadRes(m_PrefabPath, typeof(GameObject)) as GameObject;
         List<TagItemInfo> tmpList = GetRewards();
         for (int i = 0; i < tmpList.Count;i++)
         {
             TagItemInfo info = tmpList[i];
             // Slots are named by index, so a later call reuses existing children; slots beyond
             // the current reward count are left untouched.
             string itemName = "Part_GoodsItem_" + i;
             GameObject itemObj = m_Grid.gameObject.FindCom(itemName);
             if (null == itemObj)
             {
                 itemObj = Instantiate(itemPrefab);
                 itemObj.name = itemName;
                 itemObj.transform.SetParent(m_Grid.transform);
                 itemObj.transform.localPosition = Vector3.zero;
                 itemObj.transform.localRotation = Quaternion.identity;
                 itemObj.transform.localScale = Vector3.one * 0.8f;
                 itemObj.layer = m_Grid.gameObject.layer;
             }

             PartItemIcon partIcon = itemObj.ReuseOrAdd<PartItemIcon>();
             partIcon.bPressShowTip = true;
             partIcon.SetData(info.itemID, info.itemNum, false);
         }
         // Asks the grid to lay out its children again, picking up any slots added above.
         m_Grid.repositionNow = true;
     }

    public List<TagItemInfo> GetRewards()
    {
        List<TagItemInfo> reward = new List<TagItemInfo>();
        var temp = m_CurConfig.Reward;
        // The reward string is comma-separated "itemID_count" pairs; "1001_5,2002_1" gives item
        // 1001 ×5 and item 2002 ×1. A non-numeric part makes int.Parse throw, and so does an empty
        // string.
        string[] strArr = temp.Split(',');
        foreach (string str in strArr)
        {
            string[] strSplit = str.Split('_');
            TagItemInfo itemInfo = new TagItemInfo();
            itemInfo.itemID = int.Parse(strSplit[0]);
            itemInfo.itemNum = int.Parse(strSplit[1]);
            reward.Add(itemInfo);
        }

        return reward;
    }

     //显示积分奖励
     public void ShowItem(PeakArenaScoreRewardCfg config, PeakArenaScoreRewardViewData data)
     {
         m_CurConfig = config;
         UpdateRewardList();
         // Example: with tier Score 500 and CurScore 300, the row shows only the not-reached mark.
         // At 500 or more, the Geted check below picks claimed or claimable.
         if (data.CurScore < m_CurConfig.Score)
         {
             m_GetedMark.SetActive(false);
             m_GetRewardBtn.SetActive(false);
             m_CannotGetMark.SetActive(true);
         }
         else
         {
             // TypeId is cast to uint to match the claimed-ID list.
             if (data.Geted.Contains((uint)m_CurConfig.TypeId))
             {
                 m_GetedMark.SetActive(true);
                 m_GetRewardBtn.SetActive(false);
                 m_CannotGetMark.SetActive(false);
             }
             else
             {
                 m_GetedMark.SetActive(false);
                 m_GetRewardBtn.SetActive(true);
                 m_CannotGetMark.SetActive(false);
             }
         }

         m_ScoreTitle.text = m_CurConfig.Score.ToString();
     }
}
