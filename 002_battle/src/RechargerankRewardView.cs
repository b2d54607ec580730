/*
 * Popup listing the charge-rank reward configs in ascending Id order. Each time it is shown,
 * InitData fills the table. Existing child rows are reused by index, and pooled rows are created
 * when more rows are needed. Each row gets its config, and then the table and scroll view are laid
 * out again. The close button returns to the previous view.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

public class RechargerankRewardView : UIBaseView
{
    UITable rewardTable;
    UIScrollView rewardScrollView;
    GameObject btnClose;
    public RechargerankRewardView()
    {
    }


    public static RechargerankRewardView ShowView()
    {
        UIManager.Instance.ShowView<RechargerankRewardView>(ViewID.UI_RechargerankReward);
        return uiManager.GetView(ViewID.UI_RechargerankReward) as RechargerankRewardView;
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        rewardScrollView = transform.FindCom("offset/ScrollView").GetComponent<UIScrollView>();
        rewardTable = transform.FindCom("offset/ScrollView/Table").GetComponent<UITable>();
        btnClose = transform.FindCom("offset/BtnClose");
        btnClose.GetComponent<UIButton>().SetClickEvent(() =>
            {
                CloseAndBackToPreView();
            });
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }
    

    protected override void OnShowView()
    {
        base.OnShowView();
        // The rows are rebuilt from config on every show, so config changes appear the next time
        // the popup opens.
        InitData();
        
    }

    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);
    }

    /// <summary>
    /// Compares by Id and returns -1, 0 or 1 so that rows end up in ascending Id order.
    /// </summary>
    int SortList(ActivityChargeRankSubCfg left,ActivityChargeRankSubCfg right)
    {
        if (left.Id>right.Id)
        {
            return 1;
        }
        else if (left.Id<right.Id)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }

    void InitData()
    {
        List<ActivityChargeRankSubCfg> chargeRankSubCfgs = ICfgHelper<ActivityChargeRankSubCfgHelper, ActivityChargeRankSubCfg>.instance.GetAllCfg();
        // Sorts the list returned by GetAllCfg in place.
        chargeRankSubCfgs.Sort(SortList);
        // The child count is read once, before the loop, so rows created inside the loop are never
        // treated as reusable.
        int count = rewardTable.transform.childCount;
        Transform parentNode = rewardTable.transform;
        int key = 0;
        for (int i = 0; i < chargeRankSubCfgs.Count; i++)
        {
            PartRechargerankReward partRankRewardItem;
            ActivityChargeRankSubCfg rankCfg = chargeRankSubCfgs[i];
            GameObject itemPartGo;
            // For example, with 3 existing rows and 5 configs, rows 0 to 2 are reused and two new
            // pooled rows are added. Existing rows beyond the config count are left untouched.
            if (count>key)
    	    {
                var item = parentNode.GetChild(key);
                if (item==null)
                {
                    itemPartGo = UIPoolManager.Instance.GetUIPrefab(PartRechargerankReward.prefabPath, ViewID.UI_RechargerankReward);
                    GameUtil.AddChild(parentNode.gameObject, itemPartGo);
                    partRankRewardItem = itemPartGo.AddComponent<PartRechargerankReward>();
                }
                else
                {
                    itemPartGo =item.gameObject;
                    partRankRewardItem = itemPartGo.GetComponent<PartRechargerankReward>();
                }
	        }
    	    else
    	    {
        	    // 第一次初始化每一行
        	    itemPartGo = UIPoolManager.Instance.GetUIPrefab(PartRechargerankReward.prefabPath, ViewID.UI_RechargerankReward);
                GameUtil.AddChild(parentNode.gameObject, itemPartGo);
        	    partRankRewardItem = itemPartGo.AddComponent<PartRechargerankReward>();
    	    }
	        partRankRewardItem.SetData(rankCfg);
            key++;
        }
        // Repositioning runs after all rows are filled so the layout includes the new rows. The
        // scroll view is then reset to its start.
        rewardTable.Reposition();
        rewardScrollView.ResetPosition();
    }

}
