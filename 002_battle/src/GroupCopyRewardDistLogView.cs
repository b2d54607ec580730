/*
 * Popup listing reward distribution log entries. Show and recoverEvent run the caller's
 * initializer, and udpateView rebuilds the rows from GroupCopyDistRewardLogHolder. Rows are
 * DistLogItem wrappers around pooled prefab instances under m_Table. They are kept in itemMap by
 * list index and reused between updates instead of being recreated.
 */
using UnityEngine;
using System.Collections.Generic;
using GameFramework;
using System;


public class GroupCopyRewardDistLogView : GameFramework.UIBaseView{
    private static GroupCopyRewardDistLogView distributionLogView;
    private static Action<GroupCopyRewardDistLogView> initViewFunc;

    private UIButton m_CloseBtn = null;
    private UIScrollView m_ScrollView = null;
    private UITable m_Table = null;

    private const string logItemPrefabPath = "Assets/UIPrefab/Maincity/groupcopy/Part_RewardDistLogItem.prefab";

    /// <summary>
    /// Keys are contiguous from 0 because newItemList only ever adds the next index, so itemMap[i]
    /// is valid for every i below Count.
    /// </summary>
    private Dictionary<int, DistLogItem> itemMap = new Dictionary<int, DistLogItem>();

    public string getItemPrefab()
    {
        return logItemPrefabPath;
    }

    public static void Show(Action<GroupCopyRewardDistLogView> initViewFuncP)
    {
        initViewFunc = initViewFuncP;
        distributionLogView = GameFramework.UIManager.Instance.ShowView<GroupCopyRewardDistLogView>(ViewID.GroupCopyRewardDistLogView, recoverEvent);
        initViewFunc(distributionLogView);
    }

    private static void recoverEvent(GameFramework.View view = null)
    {
        if (view)
        {
            distributionLogView = view as GroupCopyRewardDistLogView;
            if (initViewFunc != null)
            {
                initViewFunc(distributionLogView);
            }
        }
    }

    protected override void InitViewProperty() 
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        m_CloseBtn = gameObject.FindCom("offset/Exit").GetComponent<UIButton>();
        m_ScrollView = gameObject.FindCom("offset/Scroll View").GetComponent<UIScrollView>();
        m_Table = gameObject.FindCom("offset/Scroll View/Table").GetComponent<UITable>();
    }

    protected override void OnHideView(System.Action callbackAction = null)
    {
        base.OnHideView(callbackAction);
       
    }

    public void SetCloseBtnDelegate(Action callback)
    {
        m_CloseBtn.SetClickEvent(callback);
    }

    private GameObject addItemPrefab(GameObject itemPrefab)
    {
        var itemObj = UIUtility.AddChildToTarget(m_Table.gameObject, itemPrefab);
        m_Table.GetComponent<UITable>().Reposition();
        return itemObj;
    }

    public void udpateView()
    {
        updateItemList();
    }

    private void updateItemList()
    {
        var itemList = GroupCopyDistRewardLogHolder.Instance.getRewardRecord();
        // A null or empty list returns before itemMap is touched, so rows already shown stay as
        // they are.
        if (itemList == null || itemList.Count == 0)
        {
            return;
        }

        // 如果是第一次，则直接创建列表
        if (this.itemMap.Count == 0)
        {
            // An empty itemMap means no rows exist yet, so every record gets a new row at its own
            // index.
            for (int i = 0; i < itemList.Count; i++)
            {
                newItemList(i, itemList[i]);
            }
        }
        else
        {// 不是第一次则更新列表
            // Example with 5 rows and 3 records: rows 0 to 2 take the records, and rows 3 and 4
            // are hidden with hideView.
            if (this.itemMap.Count > itemList.Count)
            {
                for (int i = 0; i < this.itemMap.Count; i++)
                {
                    if (i >= itemList.Count)
                    {
                        this.itemMap[i].hideView();
                    }
                    else
                    {
                        this.itemMap[i].UpdateView(itemList[i]);
                    }
                }
            }
            else {
                // Captured before the loop because newItemList grows itemMap; with 2 rows and 4
                // records, rows 0 and 1 are updated and rows 2 and 3 are created.
                var tmpMapCount = this.itemMap.Count;
                for (int i = 0; i<itemList.Count; i++)
                {
                    if(i >= tmpMapCount){
                        newItemList(i, itemList[i]);
                    }
                    else
                    {
                        this.itemMap[i].UpdateView(itemList[i]);
                    }
                }
            }
        }
    }

    private void newItemList(int index, DistRewRecordItem item)
    {
        // The prefab comes from UIPoolManager under this view's ID and is parented to m_Table by
        // addItemPrefab before DistLogItem wraps it.
        GameObject itemPrefab = addItemPrefab(GameFramework.UIPoolManager.Instance.GetUIPrefab(getItemPrefab(), ViewID.GroupCopyRewardDistLogView));
        DistLogItem view = new DistLogItem(itemPrefab, item);
        this.itemMap.Add(index, view);
    }

}
