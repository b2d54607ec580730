/*
 * The activity page view. A ListView on the left shows one ActivityLeftBtn per open activity,
 * served through ListViewInterface. On the right, an IActivityItemView from ActivityViewFactory is
 * chosen by the item's MainType. actis holds the open items from ActivityOpenItems and is fetched
 * again on each update; CountOfRows and CellForRow read it. On show, the view subscribes to data
 * updates and the Select event, forces a refresh, scrolls to the current activity and raises
 * Select for it. The selection is ActivityMainLogic.Instance.CurActiId, replaced by the first open
 * item whenever it is not open.
 */
using System.Collections.Generic;
using UIEventSystem;
using GameFramework;
using System;
using activityVitalityType;
using UnityEngine;

public class ActivityMainView : UIBaseView, ListViewInterface
{
    /// <summary>
    /// 被选中的类型界面
    /// </summary>
    private IActivityItemView selectedView = null;

    /// <summary>
    /// 当前的界面所有活动
    /// </summary>
    private List<IActivityItem> actis;

    /// <summary>
    /// "类型列表"
    /// </summary>
    private GameObject toggleBtnTable = null;

    /// <summary>
    /// 不同的活动显示的标题UI节点
    /// </summary>
    private GameObject toggleTitleNode = null;

    /// <summary>
    /// 不同活动显示的内容节点
    /// </summary>
    private UITable tContentNode = null;

    private GameObject toggleContentNodeUnScroll = null;

    private UIButton btnClose = null;

    private ListView listView;

    /// <summary>
    /// This prefab is instantiated for each new left-list cell; itemIndentify is the reuse key
    /// shared by those cells.
    /// </summary>
    private string leftBtnPrefab = "Assets/UIPrefab/MainCity/Activity/Part_LeftItem.prefab";

    private string itemIndentify = "ActivityLeftBtn";

    private GameObject leftBtnObject;

    private GameObject prefab;

    private System.Action eventActions;

    public static ActivityMainView Show(Action<ActivityMainView> initViewFuncP)
    {
        // The init callback is wired both to the activation event and, when the view can already
        // be fetched below, called directly.
        UIActiveEvent evt = new UIActiveEvent(activeView =>
        {
            if (activeView)
            {
                initViewFuncP(activeView as ActivityMainView);
            }
        });

        UIManager.Instance.ShowView<ActivityMainView>(ViewID.ActivityMain, evt);
        ActivityMainView View = uiManager.GetView(ViewID.ActivityMain) as ActivityMainView;
        if (View)
        {
            initViewFuncP(View);
        }

        return View;
    }

    private void InitListView()
    {
        listView.manager = this;
        listView.Init(ListView.ListViewScrollStyle.Top);
    }

    public void UpdateView()
    {
        actis = ActivityOpenItems.GetOpenItems();
        UpdateItemView();
        ShowActivities(actis);
    }

    /// <summary>
    /// Triggered by the data-update subscription and by ActivityMainLogic.UpdateView.
    /// </summary>
    public void UpdateWhenDataChange()
    {
        actis = ActivityOpenItems.GetOpenItems();
        IActivityItem item = null;
        for (int i = 0; i < actis.Count; ++i)
        {
            // Finds the current activity among the freshly fetched open items; item stays null if
            // it has closed.
            if (actis[i].CfgId == ActivityMainLogic.Instance.CurActiId)
            {
                item = actis[i];
                break;
            }
        }

        // Updates the current activity while it is still open; otherwise it selects another open
        // activity.
        if (selectedView != null && item != null)
        {
            selectedView.UpdateWhenDataChange(item);
        }
        else if (actis.Count > 0)
        {
            UpdateItemView();
        }
        // The left list is refreshed in every case so its rows match the new open set; with no
        // open activities, only this step runs.
        ShowActivities(actis);
    }

    private void UpdateItemView()
    {
        actis = ActivityOpenItems.GetOpenItems();
        int index = 0;
        IActivityItem item = null;
        for (int i = 0; i < actis.Count; ++i)
        {
            if (actis[i].CfgId == ActivityMainLogic.Instance.CurActiId)
            {
                index = i;
                item = actis[i];
                break;
            }
        }
        // If the current id is not open, the first open item is chosen and written back through
        // the property, so Lua is updated as well. Callers reach here with at least one item,
        // because Show checks CheckHasActivityOpen and UpdateWhenDataChange checks the count.
        if (item == null)
        {
            item = actis[0];
            ActivityMainLogic.Instance.CurActiId = item.CfgId;
        }
        ChangeSelectedView(item);
    }

    private void ScrollToActi()
    {
        int index = 0;
        IActivityItem item = null;
        for (int i = 0; i < actis.Count; ++i)
        {
            if (actis[i].CfgId == ActivityMainLogic.Instance.CurActiId)
            {
                index = i;
                item = actis[i];
                break;
            }
        }

        // This runs after UpdateView, which has already made CurActiId name an open item, so index
        // is its row.
        listView.ScrollToRow(index);

        // Raising Select makes every enabled left button fix its highlight, and OnActivitySelected
        // here rebuilds the content for the same item.
        UIEventMgr.Raise(ActivitySelectEvent.Select.ToString(), item);
    }

    private void ShowActivities(List<IActivityItem> actis)
    {
        // The argument is not read; the ListView pulls rows back through CountOfRows and
        // CellForRow, which use the actis field.
        listView.Refresh(false);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetNormalViewProperty();
    }

    protected override void OnShowView()
    {
        base.OnShowView();

        // Both subscriptions are collected in eventActions and dropped together in OnHideView.
        eventActions += UserGameDataHolder.updatingData.NoCloseSubscribe(a => UpdateWhenDataChange());

        eventActions += UIEventMgr.Register(ActivitySelectEvent.Select.ToString(), OnActivitySelected);

        //强制第一次刷新
        UpdateView();

        //滚动到当前活动
        ScrollToActi();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        btnClose = this.gameObject.FindCom("offset/BtnBack").GetComponent<UIButton>();

        toggleBtnTable = this.gameObject.FindCom("offset/PanelLeft/ScrollLeft/Grid");
        toggleTitleNode = this.gameObject.FindCom("offset/PanelRight/TitleParent");
        tContentNode = this.gameObject.FindCom("offset/PanelRight/SubItemParent/Table").GetComponent<UITable>();
        toggleContentNodeUnScroll = this.gameObject.FindCom("offset/PanelRight/SubItemParent/UnScroll");

        listView = this.gameObject.FindCom("offset/PanelLeft/ListView").GetComponent<ListView>();
        InitListView();
    }


    protected override void ViewWillDestroy()
    {
        base.ViewWillDestroy();
        // selectedView is set during OnShowView through UpdateView, so it is expected to exist
        // here.
        selectedView.HideAllSubItem();
        selectedView = null;
        ActivityViewFactory.Instance.Clear();
    }

    protected override void OnHideView(System.Action callbackAction = null)
    {
        base.OnHideView(callbackAction);
        selectedView.HideAllSubItem();
        eventActions = eventActions.DoOnceNull();
    }


    /// <summary>
    /// 注册关闭按钮
    /// </summary>
    /// <param name="callback"></param>
    public void OnBtnCloseClick(EventDelegate.Callback callback)
    {
        btnClose.SetButtonEventDelegate(callback, true);
    }

    public void OnActivitySelected(string eventType, object itemObject)
    {
        IActivityItem item = itemObject as IActivityItem;
        ActivityMainLogic.Instance.CurActiId = item.CfgId;
        UpdateItemView();
    }

    private void ChangeSelectedView(IActivityItem item)
    {
        if (selectedView != null)
        {
            selectedView.HideAllSubItem();
        }

        // Each main type gets its view from the factory. Vitality content goes under the table
        // node, and every other type goes under the UnScroll node.
        selectedView = ActivityViewFactory.Instance.GetView(item.MainType);
        GameObject subItemParentUnScoll = null;
        switch (item.MainType)
        {
            case ActivityMainType.VITALITY_TYPE:
                subItemParentUnScoll = tContentNode.gameObject;
                break;
            default:
                subItemParentUnScoll = toggleContentNodeUnScroll;
                break;
        }
        selectedView.InitView(toggleTitleNode, subItemParentUnScoll);

        selectedView.UpdateView(item);
    }


    public Cell CellForRow(ListView listView, int row)
    {
        // A new cell instantiates the prefab under the list, adds ActivityLeftBtn if the prefab
        // lacks it, and runs InitComponent once. A reused cell only gets new data below.
        Cell cell = listView.CellForReuseIndentify(itemIndentify);
        if (cell == null)
        {
            cell = new Cell(listView);
            cell.identify = itemIndentify;
            prefab = UIPoolManager.Instance.GetUIPrefab(this.leftBtnPrefab, ViewID.ActivityMain);

            leftBtnObject = UIUtility.AddChildToTarget(listView.gameObject, prefab, false);

            ActivityLeftBtn item = leftBtnObject.GetComponent<ActivityLeftBtn>();
            if (item == null)
            {
                item = leftBtnObject.AddComponent<ActivityLeftBtn>();
            }
            item.InitComponent();
            cell.content = leftBtnObject;
        }
        else
        {
            cell.content.GetComponent<ActivityLeftBtn>();
        }


        IActivityItem data = actis[row];
        ActivityLeftBtn info = cell.content.GetComponent<ActivityLeftBtn>();
        // Binding through UpdateInfo also sets the highlight, red dot and click handler for this
        // row's activity.
        info.UpdateInfo(data);

        return cell;
    }

    public float SpacingForRow(ListView listView, int row)
    {
        // Each row uses the same fixed spacing.
        return 72.0f;
    }

    public uint CountOfRows(ListView listView)
    {
        return (uint)(actis.Count);
    }
}
