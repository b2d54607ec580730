/*
 * Displays the defend-record list as a popup and reuses row objects across refreshes. Rows are
 * created on demand from a pooled prefab under the grid and kept in recordCache. Hiding
 * deactivates them. UpdateView reactivates one row per record and gives each the current data and
 * the claim handler set through SetGetDefendRewardHandler.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

public class GroupSecretRecordView : UIBaseView
{
    private UIButton btnClose;
    private UIGrid   grid;
    private UIButton autoGet;

    private string prefabPath   = "Assets/UIPrefab/MainCity/GroupSecret/Part_GroupSecretDefenseRecord.prefab";
    private List<GameObject> recordCache = new List<GameObject>();

    private GameObject GetRecordFromCache(int index)
    {
        GameObject item = null;
        // With 3 cached rows and 5 records, indices 3 and 4 create new rows, while rows 0 to 2 are
        // reused and made active again.
        if (index >= recordCache.Count)
        {
            item = grid.gameObject.AddChildToTarget(UIPoolManager.Instance.GetUIPrefab(prefabPath, ViewID.UI_GroupSecretRecord), false, ViewID.Invaild);
            recordCache.Add(item);
            return item;
        }

        item = recordCache[index];
        item.SetActive(true);
        return item;
    }

    private Action<int> action;
    public static GroupSecretRecordView Show(Action<GroupSecretRecordView> initViewFuncP)
    {
        // initViewFuncP is passed to the activate event and also called directly on the returned
        // view, so it can run twice for one opening.
        var recordView = (GroupSecretRecordView)UIManager.Instance.ShowView<GroupSecretRecordView>(ViewID.UI_GroupSecretRecord, new UIActiveEvent((activeView) =>
        {
            if (activeView)
            {
                initViewFuncP(activeView as GroupSecretRecordView);
            }
        }));
        initViewFuncP(recordView);
        return recordView;
    }

    public void SetGetDefendRewardHandler(Action<int> action)
    {
        this.action = action;
    }

    public void UpdateView()
    {
        List<DefendRecord> recordDatas = GroupSecretViewDataMgr.Instance.GetRecordDatas();

        for (int i = 0; i < recordDatas.Count; i++)
        {
            GameObject go = GetRecordFromCache(i);  
            GroupSecretRecordItem item = go.GetComponent<GroupSecretRecordItem>();
            // A row built from the prefab may lack the component, so it is added the first time.
            if (item == null)
            {
                item = go.AddComponent<GroupSecretRecordItem>();
            }

            item.UpdateData(recordDatas[i]);
            item.SetGetRewardHandler(action);
        }

        // Asks the NGUI grid to lay out its children again after rows are added or reactivated.
        grid.repositionNow = true;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void InitUIView()
    {
        base.InitUIView();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        grid       = gameObject.FindCom("offset/Scroll View/Grid").GetComponent<UIGrid>();
        btnClose   = gameObject.FindCom("offset/btn_close").GetComponent<UIButton>();

        autoGet = gameObject.FindThenScript<UIButton>("offset/btn_yijianlingqu");
    }

    protected override void OnHideView(Action callbackAction = null)
    {
        // Rows are only deactivated, not destroyed, so the next UpdateView can reuse them.
        for(int i = 0; i < recordCache.Count; i++)
        {
            recordCache[i].SetActive(false);
        }

        callbackAction.DoOnceNull();
        this.closeAction.DoOnceNull();
    }

    protected override void ViewWillDestroy()
    {
        base.ViewWillDestroy();

        recordCache.Clear();

        this.closeAction.DoOnceNull();
    }

    public void OnBtnCloseClick(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(btnClose, callback, true);
    }

    public void OnAutoGetBtnClick(Action<int> action)
    {
        // Replaces any earlier click handler and passes -1 instead of a record id.
        autoGet.gameObject.GetEvtListener().onClick = (g) =>
        {
            if (action == null) return;
            action(-1);
        };
    }

    private Action closeAction;
    public void SetOnCloseHandler(System.Action closeAction)
    {
        this.closeAction = closeAction;
    }
}
