/*
 * A popup view that holds a recycled list of hero rows and a grid of experience item slots.
 * FastUpgradeLogic passes in the roles and item ids through RefreshView and sets the press, click
 * and close callbacks as public fields. The logic then calls back into the view to preview or
 * animate the selected row. The view tracks the selected row by UUID in m_SelectRole, so rows that
 * CellForRow rebuilds while scrolling keep the selection. The close button closes the view, runs
 * CloseOnClick and fires CloseNotification.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

public class FastUpgradeView : UIBaseView, ListViewInterface
{
    /// <summary>
    /// Slot count always built; slots past the configured ids get id 0 and no press or click
    /// callbacks.
    /// </summary>
    public const int ExpItemSlotNum = 4;
    private UIGrid grid;
    private GameObject itemsObj;
    private List<FastUpgradeRoleItem> roleList;
    private List<FastUpgradeExpItem> expList;

    public System.Action<bool, int> ExpItemOnPress;
    public System.Action<int> ExpItemOnClick;
    public System.Action CloseOnClick;
    private System.Action autoUpgradeAnimationFinishedAct;
    private FRP.EventStreamPower<object> closeNotification = FRP.EventStream.Create<object>();
    public FRP.IEventStream<object> CloseNotification
    {
        get
        {
            return closeNotification;
        }
    }

    public FastUpgradeRoleItem selectedRoleItem { get; private set; }

    public static FastUpgradeView ShowView()
    {
        return ((ViewManager)UIManager.Instance).ShowView<FastUpgradeView>(ViewID.FastUpgrade);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    /// <summary>
    /// Also runs CloseOnClick on destruction, so the logic's listeners are released however the
    /// view goes away.
    /// </summary>
    protected override void ViewWillDestroy()
    {
        base.ViewWillDestroy();
        if (CloseOnClick != null)
        {
            CloseOnClick();
        }
    }

    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);
        // Hides the upgrade mask so a reopened view starts without it.
        m_MaskObj.SetActive(false);
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        var root = gameObject;
        this.itemsObj = root.FindCom("offset/Baoshi");
        roleList = new List<FastUpgradeRoleItem>();
        expList = new List<FastUpgradeExpItem>();
        var btnClose = root.FindThenScript<UIButton>("offset/BtnClose");
        btnClose.SetClickEvent(() =>
        {
            uiManager.CloseView(ID, CloseOnClick);
            closeNotification.Fire();
        });

        FastUpgradeBtn = root.FindCom("offset/Btn_OneKeyGrowUp");

        listView = transform.FindChild("offset/ListView").GetComponent<ListView>();
        listView.manager = this;
        listView.Init(ListView.ListViewScrollStyle.Top);

        m_MaskObj = transform.FindChild("offset/Mask").gameObject;
        m_MaskObj.SetActive(false);

        grid = itemsObj.GetComponent<UIGrid>();
    }

    /// <summary>
    /// Clears both lists and destroys the old slot objects, refreshes the rows, and scrolls to the
    /// selected role. It then builds the slots from the ids. The grid repositions a frame later so
    /// the new children are laid out.
    /// </summary>
    public void RefreshView(List<tagRoleData> roles, string[] exps, string selectUUid)
    {
        roleList.Clear();
        expList.Clear();
        GameUtil.DeleteAllChild(itemsObj.transform);
        m_RoleList.Clear();
        m_RoleList.AddRange(roles);
        m_SelectRole = selectUUid;
        listView.Refresh(false);
        for (var i = 0; i < roles.Count; i++)
        {
            if (roles[i].UUID.Equals(selectUUid))
            {
                m_SelectIndex = i;
                ScrollTo();
            }
        }

        for (int index = 0; index < ExpItemSlotNum; index++)
        {
            var exp = string.Empty;
            if (index < exps.Length)
            {
                exp = exps[index];
            }
            var id = 0;
            int.TryParse(exp, out id);
            var item = FastUpgradeExpItem.GetExpItem(id);
            if (item == null)
            {
                continue;
            }
            grid.gameObject.AddChildToTarget(item.gameObject);
            expList.Add(item);
            if (id > 0)
            {
                item.ItemOnPress = ExpItemOnPress;
                item.ItemOnClick = ExpItemOnClick;
            }
        }
        timerManager.CallAtNextFrame(() => { grid.Reposition(); });
    }

    /// <summary>
    /// True means the preview reached the main role's level limit.
    /// </summary>
    public bool RefreshRoleExp(int addExp)
    {
        return selectedRoleItem.AddVirtualExp(addExp);
    }

    public void RefreshRole(tagRoleData role)
    {
        selectedRoleItem.SetData(role);
    }

    /// <summary>
    /// Finds the slot by item id; an id with no slot is ignored.
    /// </summary>
    public void RefreshExpCount(int id, int count = 0)
    {
        var item = expList.Find(p => p.id == id);
        if (item != null)
        {
            item.RefreshCount(count);
        }
    }

    /// <summary>
    /// Deselects every row; the clicked row marks itself selected after this returns.
    /// </summary>
    private void RoleItemOnClick(FastUpgradeRoleItem item)
    {
        selectedRoleItem = item;
        m_SelectRole = selectedRoleItem.role.UUID;
        foreach (var roleItem in roleList)
        {
            roleItem.Selected = false;
        }
    }

    private GameObject FastUpgradeBtn;

    public void SetFastUpgradeEvent(Action fastUpgrade)
    {
        // Replaces any earlier click handler on the button.
        UIEventListener.Get(FastUpgradeBtn).onClick = (a) => { fastUpgrade(); };
    }

    public void RefreshHeroFastUpgrade(HeroService.MaxUseExpRes res)
    {
        selectedRoleItem.AddFastUpgrade(res);
    }

    public void RefreshExpFastUpgrade()
    {
        foreach (var exp in expList)
        {
            exp.RefreshCount(0);
        }
    }

    public void GetRoleNowLevel()
    {
        selectedRoleItem.GetNowLevel();
    }

    public void SetAutoUpgradeAnimationFinishAction(Action act)
    {
        autoUpgradeAnimationFinishedAct = act;
    }

    public void SetUpgradeMask(bool show)
    {
        m_MaskObj.SetActive(show);
    }

    private GameObject m_MaskObj;

    #region List View

    private List<tagRoleData> m_RoleList = new List<tagRoleData>();
    private string m_SelectRole;
    private int m_SelectIndex;
    private ListView listView;

    /// <summary>
    /// Reuses a cell by identifier or builds one from the row prefab, then binds its role, click
    /// handler and finish action. The row matching m_SelectRole becomes selectedRoleItem. Each call
    /// appends the row to roleList.
    /// </summary>
    public Cell CellForRow(ListView listView, int row)
    {
        Cell cell = listView.CellForReuseIndentify("Part_FastUpgradeRoleItem");

        if (cell == null)
        {
            cell = new Cell(listView);
            cell.identify = "Part_FastUpgradeRoleItem";
            cell.content = FastUpgradeRoleItem.GetRoleItem(m_RoleList[row]).gameObject;
        }
        var item = cell.content.GetComponent<FastUpgradeRoleItem>();
        var role = m_RoleList[row];
        item.SetData(role);
        item.ItemOnClick = RoleItemOnClick;
        item.SetAutoUpgradeAnimationFinishedAction(autoUpgradeAnimationFinishedAct);
        if (role.UUID.Equals(m_SelectRole))
        {
            selectedRoleItem = item;
            item.Selected = true;
        }
        else
        {
            item.Selected = false;
        }
        roleList.Add(item);
        return cell;
    }

    void ScrollTo()
    {
        listView.ScrollToRow(m_SelectIndex);
    }

    /// <summary>
    /// Every row has the same height, 148.
    /// </summary>
    public float SpacingForRow(ListView listView, int row)
    {
        return 148f;
    }

    public uint CountOfRows(ListView listView)
    {
        return (uint)m_RoleList.Count;
    }

    #endregion
}
