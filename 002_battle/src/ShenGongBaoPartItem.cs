/*
 * Renders one reward tier of the ShenGongBao activity: its reward icons, the required-count label
 * and a state marker. The state is progress (price), claimable or finished. UpdateView runs the
 * three updates in that order, reading the sub item's config and the holder's finish count. Icons
 * are kept as children named reward_i inside the table and laid out again after each refresh. The
 * claim button hands the tier's config id to ShenGongBaoLogic.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShenGongBaoPartItem : MonoBehaviour
{
    private UILabel mNum;
    private UITable table;
    private GameObject mTable;
    private GameObject mIsFinish;
    private GameObject mPirce;
    private GameObject mCanGet;
    private string activityID;
    private ShenGongBaoItem mCurData;

    private void Awake()
    {
        var rootObj = gameObject;
        mNum = rootObj.FindThenScript<UILabel>("Price/Num");
        mTable = rootObj.FindCom("Table").gameObject;
        table = mTable.GetComponent<UITable>();
        mIsFinish = rootObj.FindCom("Finish").gameObject;
        mPirce = rootObj.FindCom("Price").gameObject;
        mCanGet = rootObj.FindCom("Receive").gameObject;
    }

    public void UpdateView(string activityId, ShenGongBaoSubItem subItem)
    {
        UpdateRewardInfo(subItem);
        UpdateRewardLabelName(subItem);
        UpdateState(activityId, subItem);
    }

    private void UpdateState(string activityId, ShenGongBaoSubItem subItem)
    {
        // All three markers are reset first so a reused cell drops its previous state.
        mCanGet.SetActive(false);
        mPirce.SetActive(false);
        mIsFinish.SetActive(false);
        ShenGongBaoItem baseItem = ShenGongBaoHolder.Instance.GetItem();
        int finishCount = baseItem.FinishCount;
        // Example: AwardCount 5 with FinishCount 3 shows the price marker. With FinishCount 5 the
        // tier is reached and shows the claim button if IsGet is false, or finish if it is true.
        if (subItem.Cfg.AwardCount > finishCount)
        {
            mPirce.SetActive(true);
        }
        else
        {
            UIButton canButton = mCanGet.GetComponent<UIButton>();
            // Rebound on every refresh so the handler captures the current activityId and subItem.
            GameFramework.UIUtility.SetButtonEventDelegate(canButton, () =>
            {
                OnBtnClickEngough(activityId, subItem);
            }, true);
            mPirce.SetActive(false);
            mCanGet.SetActive(true);
            if (subItem.IsGet)
            {
                mCanGet.SetActive(false);
                mIsFinish.SetActive(true);
            }
            else
            {
                mCanGet.SetActive(true);
            }
        }
        // Finish follows IsGet in both branches, including a tier not yet reached.
        mIsFinish.SetActive(subItem.IsGet);
    }

    private void UpdateRewardLabelName(ShenGongBaoSubItem subItem)
    {
        // The label is the required count followed by the localised text with id 714.
        mNum.text = subItem.Cfg.AwardCount.ToString() + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("714").Text;
    }

    private void UpdateRewardInfo(ShenGongBaoSubItem subItem)
    {
        ShenGongBaoSubCfg cfg = ICfgHelper<ShenGongBaoSubCfgHelper, ShenGongBaoSubCfg>.instance.GetCfg(subItem.CfgId);
        List<TagItemInfo> rewardItemList = ICfgHelper<ShenGongBaoSubCfgHelper, ShenGongBaoSubCfg>.instance.GetCfgReward(cfg);
        if (rewardItemList == null)
        {
            GameDebug.LogError("获得的奖励为空");
            return;
        }

        // Hiding every child first keeps surplus icons hidden. For example, 4 old icons and 2 new
        // rewards reuse reward_0 and reward_1 and leave reward_2 and reward_3 hidden.
        for (int i = 0, max = mTable.transform.childCount; i < max; i++)
        {
            var child = mTable.transform.GetChild(i);
            if (null != child)
            {
                child.gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < rewardItemList.Count; i++)
        {
            string itemName = "reward_" + i;
            var item = mTable.FindCom(itemName);
            PartItemIcon itemIcon = null;
            if (null != item)
            {
                itemIcon = item.ReuseOrAdd<PartItemIcon>();
            }
            else
            {
                // New icons are created under the table and renamed so the next refresh finds them
                // by name.
                itemIcon = PartItemIcon.GetItemIcon(mTable.transform, true, true);
                item = itemIcon.gameObject;
                item.name = itemName;
            }
            item.transform.localScale = new Vector3(0.85f, 0.85f, 1);
            item.SetActive(true);
            itemIcon.bPressShowTip = true;
            itemIcon.SetData(rewardItemList[i].itemID, rewardItemList[i].itemNum, false);
        }

        // Needed after the show and hide changes so the table lays out the current icons.
        table.Reposition();
    }

    void OnBtnClickEngough(string activityId, ShenGongBaoSubItem subItem)
    {
        ShenGongBaoLogic.Instance().OnClickGetRewardBtn(activityId, subItem.CfgId);
    }
}
