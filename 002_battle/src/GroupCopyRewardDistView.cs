/*
 * Popup showing reward distribution data for each chaterData entry. Show opens the view through
 * UIManager and runs the caller's initializer; in GroupCopyRewardDistViewLogic that initializer
 * calls UpdateView with an ApplyRewardInfo. UpdateView matches each entry to a PriceItemTable by
 * index. It reuses existing tables, creates new ones from a pooled prefab and hides the surplus,
 * then flags the table for repositioning.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GameFramework;
using GroupCopyAdmin;

public class GroupCopyRewardDistView : GameFramework.UIBaseView{
	const string noItemTips = "GroupCopyNoPriceItemTips";
    private static GroupCopyRewardDistView distRewardView;
    private static Action<GroupCopyRewardDistView> initViewFunc;
    
    private UIButton m_CloseBtn = null;
    private UIScrollView m_ScrollView = null;
    private UITable m_Table = null;
    private UILabel m_TipsLabel = null;
    /// <summary>
    /// Index i holds the table for chaterData[i]; tables are only appended, never removed.
    /// </summary>
    private List<PriceItemTable> tableList = new List<PriceItemTable>();

    private string path = "Assets/UIPrefab/Maincity/GroupCopy/Part_FenPeiItem.prefab";

    public static void show(Action<GroupCopyRewardDistView> initViewFuncP)
    {
        initViewFunc = initViewFuncP;
        distRewardView = GameFramework.UIManager.Instance.ShowView<GroupCopyRewardDistView>(ViewID.GroupCopyRewardDistView, recoverEvent);
        initViewFunc(distRewardView);
    }

    private static void recoverEvent(GameFramework.View view)
    {
        if (view)
        {
            distRewardView = view as GroupCopyRewardDistView;
            if (initViewFunc != null)
            {
                initViewFunc(distRewardView);
            }
        }
    }
       
    GameObject addChaterTableItem(GameObject prefabObj)
    {
        var itemObj = UIUtility.AddChildToTarget(m_Table.gameObject, prefabObj);
        return itemObj;
    }

    string GetTablePrefab()
    {
        return path;
    }

    /// <summary>
    /// 接收到的奖励信息
    /// </summary>
    /// <param name="applyRewardInfo"></param>
    public void UpdateView(ApplyRewardInfo applyRewardInfo)
    {
        //如果没有领取到项目
        if(applyRewardInfo.chaterData.Count == 0){
            // With no chaterData entries, the tip text is shown, and any existing tables are then
            // hidden by the loop below.
            m_TipsLabel.gameObject.SetActive(true);
            m_TipsLabel.text = ChineseCfgHelper.instance.GetString(noItemTips);
        }else{

            m_TipsLabel.gameObject.SetActive(false);
        }

        //如果服务器发送来的信息小于已经存在的
        if (tableList.Count > applyRewardInfo.chaterData.Count)
        {
            // Example with 3 tables and 1 entry: table 0 is updated with the entry and nextTime,
            // and tables 1 and 2 are deactivated.
            for(int index = 0;index < tableList.Count;++index){
                if(index >= applyRewardInfo.chaterData.Count){
                    tableList[index].SetActive(false);
                    continue;
                }else{
                    tableList[index].UpdateTable(applyRewardInfo.chaterData[index],applyRewardInfo.nextTime);                   
                }
            }
        }
        else
        {
            // Example with 2 tables and 4 entries: tables 0 and 1 are updated and entries 2 and 3
            // get new tables; equal counts only update.
            for(int index = 0;index < applyRewardInfo.chaterData.Count;++index){
                if(index >= tableList.Count){
                    this.CreateTableItem(applyRewardInfo.chaterData[index], applyRewardInfo.nextTime);
                    continue;
                }
                else
                {
                    tableList[index].UpdateTable(applyRewardInfo.chaterData[index], applyRewardInfo.nextTime);
                }
            }
        }
        // Setting repositionNow lets NGUI's UITable lay out the rows on its next update instead of
        // immediately.
        m_Table.repositionNow = true;
    }

    private void CreateTableItem(ChaterItemData cheterItemData,int time)
    {
        // The pooled prefab is added under m_Table, wrapped in a PriceItemTable, filled and then
        // appended, which keeps tableList in entry order.
        GameObject tablePrefab = GameFramework.UIPoolManager.Instance.GetUIPrefab(this.GetTablePrefab(), ViewID.GroupCopyRewardDistView);
        var itemObj = addChaterTableItem(tablePrefab);
        PriceItemTable table = new PriceItemTable(itemObj);
        table.UpdateTable(cheterItemData,time);
        tableList.Add(table);
    }


    protected override void InitViewProperty() 
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        m_CloseBtn = gameObject.FindCom("closeBtn").GetComponent<UIButton>();
        m_ScrollView = gameObject.FindCom("Scroll View").GetComponent<UIScrollView>();
        m_Table = gameObject.FindCom("Scroll View/Table").GetComponent<UITable>();
        m_TipsLabel = gameObject.FindCom("Label").GetComponent<UILabel>();
    }

    protected override void OnHideView(System.Action callbackAction = null)
    {
        base.OnHideView(callbackAction);
    }

    public void setCloseBtnDelegate(Action callback)
    {
        m_CloseBtn.SetClickEvent(callback);
    }
}
