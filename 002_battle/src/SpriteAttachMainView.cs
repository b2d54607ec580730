/*
 * The attachment main screen: a ListView of hero heads on the left and a SpriteAttachFullView
 * panel on the right. OnBindViewElements finds the children and adds the full view. The logic
 * supplies data through SetViewData before calling UpdateView. While shown, the view listens for
 * ToSpecifyHero, UpdateFullView and UpdateMainView and releases those registrations on hide. Hero
 * clicks go to the logic as SelectHero, which updates the data and raises UpdateMainView back.
 */
using System.Collections.Generic;
using UnityEngine;
using GameFramework;
using UIEventSystem;
using System;

public class SpriteAttachMainView : UIBaseView, ListViewInterface
{
    private UIButton btnClose;
    private ListView listView;
    private const string itemIndentify = "HeroIcon";
    private SpriteAttachMainViewData viewData;
    private Action cancelAction;
    private SpriteAttachFullView fullView;
    private GameObject prefab;
    private GameObject temp;

    /// <summary>
    /// Calls the callback with the returned view directly after uiManager.ShowView.
    /// </summary>
    public static void ShowView(UIActiveEvent activeEvent)
    {
        SpriteAttachMainView view = uiManager.ShowView<SpriteAttachMainView>(ViewID.UI_SpriteAttach, activeEvent);
        activeEvent(view);
    }

    private void InitListView()
    {
        listView.manager = this;
        listView.Init(ListView.ListViewScrollStyle.Top);
    }

    private void UpdateFullView()
    {
        fullView.UpdatePanel(viewData);
    }

    private void UpdateHeroList()
    {
        listView.Refresh();
    }

    public void UpdateView()
    {
        UpdateHeroList();
        UpdateFullView();
    }

    public void ToSpecifyHero()
    {
        // With no hero selected the list scrolls to row 0.
        int index = 0;
        if (!string.IsNullOrEmpty(viewData.SelectedHeroId))
        {
            index = viewData.Heroes.FindIndex(t => t.UUID.Equals(viewData.SelectedHeroId));
        }
        listView.ScrollToRow(index);
    }

    /// <summary>
    /// A row index past the hero list keeps its previous data, but the selected flag is still
    /// recomputed from the icon's RoleId.
    /// </summary>
    private void UpdateCell(PartRoleHeadIcon headIcon, int index)
    {
        if (index < viewData.Heroes.Count)
        {
            headIcon.SetData(viewData.Heroes[index]);
            headIcon.m_IconOnClick = HeroClick;
        }
        headIcon.Selected = viewData.SelectedHeroId == headIcon.RoleId;
    }

    protected override void OnShowView()
    {
        cancelAction += UIEventMgr.Register(SpriteAttachToViewEvent.ToSpecifyHero.ToString(), (a, b) => { ToSpecifyHero(); });
        cancelAction += UIEventMgr.Register(SpriteAttachToViewEvent.UpdateFullView.ToString(), (a, b) => { UpdateFullView(); });
        cancelAction += UIEventMgr.Register(SpriteAttachToViewEvent.UpdateMainView.ToString(), (a, b) => { UpdateView(); });
    }

    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);
        // The registrations combined in OnShowView are released here. The returned value replaces
        // the field, so the next show starts adding to it again.
        cancelAction = cancelAction.DoOnceNull();
    }

    protected override void InitViewProperty()
    {
        SetNormalViewProperty();
    }

    protected override void OnBindViewElements()
    {
        btnClose = gameObject.FindCom("offset/BtnBack").GetComponent<UIButton>();
        fullView = gameObject.FindCom("offset/Right").AddComponent<SpriteAttachFullView>();
        fullView.InitComponent();
        listView = gameObject.FindCom("offset/Left").GetComponent<ListView>();
        InitListView();
    }

    protected override void ViewWillDestroy()
    {
        base.ViewWillDestroy();
        fullView.ClearGO();
    }

    public void SetBtnCloseCallback(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(btnClose, callback);
    }

    public void SetBtnAttachCallback(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(fullView.btnSpriteAttach, callback);
    }

    private void HeroClick(string heroUUid)
    {
        UIEventMgr.Raise(SpriteAttachToLogicEvent.SelectHero.ToString(), heroUUid);
    }

    public void SetViewData(SpriteAttachMainViewData viewData)
    {
        this.viewData = viewData;
    }

    /// <summary>
    /// A new cell loads the head icon prefab, instantiates it, adds a PartRoleHeadIcon if the
    /// prefab has none, and calls Init once. A reused cell only fetches the existing component
    /// before UpdateCell.
    /// </summary>
    public Cell CellForRow(ListView listView, int row)
    {
        Cell cell = listView.CellForReuseIndentify(itemIndentify);
        PartRoleHeadIcon headIcon;
        if (cell == null)
        {
            cell = new Cell(listView);
            cell.identify = itemIndentify;
            prefab = UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/RoleInfo/Role/List/Part_RoleHeadIcon.prefab", ViewID.UI_SpriteAttach);
            temp = UIUtility.AddChildToTarget(listView.gameObject, prefab, false, ViewID.Invaild);
            headIcon = temp.GetComponent<PartRoleHeadIcon>();
            if (!headIcon)
            {
                headIcon = temp.AddComponent<PartRoleHeadIcon>();
            }
            headIcon.Init();
            cell.content = temp;
        }
        else
        {
            headIcon = cell.content.GetComponent<PartRoleHeadIcon>();
        }
        UpdateCell(headIcon, row);
        return cell;
    }

    public float SpacingForRow(ListView listView, int row)
    {
        return 116;
    }

    /// <summary>
    /// One row per hero.
    /// </summary>
    public uint CountOfRows(ListView listView)
    {
        return (uint)viewData.Heroes.Count;
    }
}
