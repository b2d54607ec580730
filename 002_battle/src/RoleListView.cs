/*
 * Implements the hero list window and serves as the data source of its ListView. RefreshUI takes
 * owned, summonable and not-obtained heroes from RoleListLogic. GenContainerData packs them into
 * rows of two slots, with a divider row before the not-obtained group. CellForRow reuses or
 * creates a row cell and hands it the row data together with the red-point cache. ShowHotPoint
 * keeps that cache per template id, and the tab toggles report changes through a handler that the
 * logic assigns.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using CONFIG_RedPoint;
using CONFIG_role;
using InterLayer;
using GameFramework;



public class RoleListView : UIBaseView, ListViewInterface
{
    /// <summary>
    /// Position tabs; RoleListLogic filters heroes by the selected one.
    /// </summary>
    public enum RoleArrangeType
    {
        All = 0,
        Front = 1,
        Middle = 2,
        Behind = 3,
    }

    #region (UI缁勪欢)
    UIButton m_BackBtn = null;      

    GameObject m_DivideLine = null;

    UIToggle m_AllToggle = null;
    UIToggle m_FrontToggle = null;
    UIToggle m_MiddleToggle = null;
    UIToggle m_BehindToggle = null;
    #endregion

    List<RoleListItemContainerData> datas = new List<RoleListItemContainerData>();
    List<RoleRedPointStatus> redPointDatas = new List<RoleRedPointStatus>();

    List<PartRoleListItem> partList = null;
    ListView listView = null;


    #region 閫氱敤閫昏緫
    public static RoleListView ShowView(UIActiveEvent activeEvent)
    {
        return UIManager.Instance.ShowView<RoleListView>(ViewID.RoleList, activeEvent);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        MutexViewList = UIMainView.MainViewDataMgr.Instance.MainSlideMutexViewIds;
    }
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        m_BackBtn = transform.Find("Hero_BackBt").GetComponent<UIButton>();

        m_AllToggle = transform.Find("offset/Table/AllMerc").GetComponent<UIToggle>();
        m_FrontToggle = transform.Find("offset/Table/Front").GetComponent<UIToggle>();
        m_MiddleToggle = transform.Find("offset/Table/Middle").GetComponent<UIToggle>();
        m_BehindToggle = transform.Find("offset/Table/Behind").GetComponent<UIToggle>();
        listView = gameObject.FindCom("offset/ListView").GetComponent<ListView>();
        InitListView();
     

        m_BackBtn.SetClickEvent(() => { UIManager.Instance.CloseView(ViewID.RoleList); });
    }

    /// <summary>
    /// Called on every showing after the base work; RoleListLogic points it at RefreshList.
    /// </summary>
    public Action<RoleListView> OnShow;

    protected override void OnShowView()
    {
        base.OnShowView();
        if (OnShow != null)
            OnShow(this);
    }

    #endregion


    #region 瑙嗗浘鍟嗗簵
    /// <summary>
    /// Write-only: EventDelegate.Set replaces each toggle's handlers, so assigning again does not
    /// stack them. Every toggle reports its own tab and its current value, on deselect as well as
    /// on select.
    /// </summary>
    public Action<RoleArrangeType, bool> ToggleOnChange
    {
        set
        {
            EventDelegate.Set(m_AllToggle.onChange, delegate() { value(RoleArrangeType.All, m_AllToggle.value); });
            EventDelegate.Set(m_FrontToggle.onChange, delegate() { value(RoleArrangeType.Front, m_FrontToggle.value); });
            EventDelegate.Set(m_MiddleToggle.onChange, delegate() { value(RoleArrangeType.Middle, m_MiddleToggle.value); });
            EventDelegate.Set(m_BehindToggle.onChange, delegate() { value(RoleArrangeType.Behind, m_BehindToggle.value); });


        }
    }

    /// <summary>
    /// Only turns the chosen toggle on; an unknown value changes nothing.
    /// </summary>
    public void ArrangeType(RoleArrangeType type)
    {
        switch (type)
        {
            case RoleArrangeType.All:
                m_AllToggle.value = true;
                break;
            case RoleArrangeType.Front:
                m_FrontToggle.value = true;
                break;
            case RoleArrangeType.Middle:
                m_MiddleToggle.value = true;
                break;
            case RoleArrangeType.Behind:
                m_BehindToggle.value = true;
                break;
        }
    }

    public void ScrollResetPosition()
    {
        listView.ResetPosition();
    }

    public void SetPartItem(List<RoleCfg> allList)
    {
    }

    public void RefreshUI(List<tagRoleData> hasList, List<CONFIG_role.RoleCfg> summonLsit, List<CONFIG_role.RoleCfg> noneList, Action<RoleHasType, string> RoleOnClick)
    {
        datas = GenContainerData(hasList, summonLsit, noneList, RoleOnClick);
        listView.Refresh(false);
    }

    /// <summary>
    /// The view itself supplies the row count, spacing and cells through ListViewInterface.
    /// </summary>
    private void InitListView()
    {
        listView.manager = this;
        listView.Init(ListView.ListViewScrollStyle.Top);
    }

    /// <summary>
    /// Summonable heroes come first, then owned ones, read as one combined sequence two per row; i
    /// indexes slot A, and j, kept at i + 1, indexes slot B. With 1 summonable and 2 owned, row 0
    /// holds summon[0] and has[0], and row 1 holds has[1] with an empty B.
    /// </summary>
    public List<RoleListItemContainerData> GenContainerData(List<tagRoleData> hasList, List<CONFIG_role.RoleCfg> summonLsit, List<CONFIG_role.RoleCfg> noneList, Action<RoleHasType, string> RoleOnClick)
    {
        List<RoleListItemContainerData> list = new List<RoleListItemContainerData>();
        int idA = 0;
        int idB = 0;
        string tempA = string.Empty;
        string tempB = string.Empty;
        RoleHasType typeA = RoleHasType.Summon;
        RoleHasType typeB = RoleHasType.Summon;

        // j is set only once here and advanced by 2 at the end of the loop, which keeps it one
        // ahead of i.
        for (int i = 0, j = i + 1; i < summonLsit.Count + hasList.Count; i += 2)
        {
            if (i < summonLsit.Count)
            {
                idA = summonLsit[i].modelId;
                tempA = summonLsit[i].roleId;
                typeA = RoleHasType.Summon;
            }
            else if (i < summonLsit.Count + hasList.Count)
            {
                idA = hasList[i - summonLsit.Count].ModelID;
                tempA = hasList[i - summonLsit.Count].TemplateId;
                typeA = RoleHasType.Has;
            }

            if (j < summonLsit.Count)
            {
                idB = summonLsit[j].modelId;
                tempB = summonLsit[j].roleId;

                typeB = RoleHasType.Summon;
            }
            else if (j < summonLsit.Count + hasList.Count)
            {
                idB = hasList[j - summonLsit.Count].ModelID;
                tempB = hasList[j - summonLsit.Count].TemplateId;
                typeB = RoleHasType.Has;
            }
            else
            {
                // A model id of 0 hides slot B, so the type carried over from the previous row is
                // never shown.
                idB = 0;
                tempB = string.Empty;
            }


            RoleListItemContainerData container = new RoleListItemContainerData();
            container.Init(false, idA, idB, typeA, typeB, RoleOnClick, tempA, tempB);
            list.Add(container);
            j += 2;
        }

        // A divider row separates the not-obtained group only when that group has entries; its ids
        // are 0, and its types go unused because divider rows return before reading them.
        if (noneList.Count != 0)
        {
            RoleListItemContainerData showLineContainerData = new RoleListItemContainerData();
            showLineContainerData.Init(true, 0, 0, typeA, typeB, RoleOnClick, string.Empty, string.Empty);
            list.Add(showLineContainerData);
        }


        // Not-obtained heroes are paired the same way; with an odd count, the last row has only
        // slot A.
        for (int i = 0; i < noneList.Count; i += 2)
        {
            if (i >= noneList.Count)
                break;
            idA = noneList[i].modelId;
            tempA = noneList[i].roleId;
            typeA = RoleHasType.None;

            idB = 0;
            if (i + 1 < noneList.Count) 
            {
                idB = noneList[i + 1].modelId;
                tempB = noneList[i + 1].roleId;
                typeB = RoleHasType.None;
            }

            RoleListItemContainerData container = new RoleListItemContainerData();
            container.Init(false, idA, idB, typeA, typeB, RoleOnClick, tempA, tempB);
            list.Add(container);
        }
        return list;
    }

    /// <summary>
    /// Finds or creates the entry for the template id, then sets only the flag for the given type,
    /// leaving the other three as they were. Entries are never removed here, and the flags reach
    /// the items only when rows are next drawn through CellForRow.
    /// </summary>
    public void ShowHotPoint(string templateId, bool isShow, RedPointMap.RedPointType type)
    {
        RoleRedPointStatus rs = redPointDatas.Find(s => s.templateId.Equals(templateId));

        if (rs == null)
        {
            rs = new RoleRedPointStatus();
            rs.templateId = templateId;
            redPointDatas.Add(rs);
        }

        if (type == RedPointMap.RedPointType.ROLE_WINDOW_ADVANCED)
        {
            rs.blnRoleAdvance = isShow;
        }

        if (type == RedPointMap.RedPointType.ROLE_WINDOW_UPGRADE_STAR)
        {
            rs.blnUpgradeStar = isShow;
        }

        if (type == RedPointMap.RedPointType.HERO_LIST_WINDOW_ROLE_SUMMON)
        {
            rs.blnRoleSummon = isShow;
        }

        if (type == RedPointMap.RedPointType.HOME_WINDOW_FIX_EQUIP)
        {
            rs.blnFixEquip = isShow;
        }
    }

    #endregion


    #region UIListViewInterface
    /// <summary>
    /// Cells are reused by identity; a new cell gets a row prefab from UIPoolManager, with the
    /// container component added once. Row data is applied on every call because a reused cell
    /// still shows its previous row.
    /// </summary>
    public Cell CellForRow(ListView listView, int row)
    {
        Cell cell = listView.CellForReuseIndentify(PartRoleListItemContainer.identity);
        if (cell == null)
        {
            cell = new Cell(listView);
            cell.identify = PartRoleListItemContainer.identity;
            GameObject content = UIPoolManager.Instance.GetUIPrefab(PartRoleListItemContainer.prefabPath,ViewID.RoleList);

            content.AddComponent<PartRoleListItemContainer>();
            cell.content = content;
        }
        PartRoleListItemContainer roleItemContainer = cell.content.GetComponent<PartRoleListItemContainer>();
        roleItemContainer.ShowAsHeroView(datas[row],redPointDatas);
    
        return cell;
    }

    /// <summary>
    /// Divider rows take a spacing of 50, against 140 for hero rows.
    /// </summary>
    public float SpacingForRow(ListView listView, int row)
    {
        if (datas[row].justShowDivideLine)
            return 50;
        return 140;
    }

    public uint CountOfRows(ListView listView)
    {
        return (uint)datas.Count;
    }

    #endregion

}



/// <summary>
/// Red-point flags for one hero, keyed by template id; ShowHotPoint writes them, and
/// PartRoleListItemContainer copies them onto the slot.
/// </summary>
public class RoleRedPointStatus
{
    public string templateId;
    public bool blnRoleAdvance;
    public bool blnUpgradeStar;
    public bool blnRoleSummon;
    public bool blnFixEquip;

}
