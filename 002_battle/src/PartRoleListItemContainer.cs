/*
 * Drives the hero list window: RoleListLogic decides which heroes appear and in what order, and
 * PartRoleListItemContainer renders one list row of up to two hero slots from a
 * RoleListItemContainerData. Show opens the view and binds the tab, show and red-point handlers.
 * RefreshView splits heroes into owned, ready-to-summon and not-yet-obtainable groups under the
 * selected position tab, sorts each group and hands them to the view. RoleListLogic keeps one
 * static instance whose view, config cache and tab choice outlive a single showing, and several
 * public static entry points first defer to a Lua override when CSharpFunctionToLua reports one.
 */
using UnityEngine;
using System.Collections;
using NSGameData;
using System;
using System.Collections.Generic;
using GameFramework;


public class PartRoleListItemContainer : MonoBehaviour
{
    /// <summary>
    /// Loaded by the list view when it must create a new row cell; identity is the reuse key the
    /// list view matches cells by.
    /// </summary>
    public static string prefabPath = "Assets/UIPrefab/MainCity/RoleInfo/Role/List/Part_RoleListItemContainer.prefab";
    public static string identity = "Part_RoleListItemContainer";
    UIGrid grid;
    PartRoleListItem itemA;
    PartRoleListItem itemB;
    GameObject divideLineGO;

    void Awake()
    {
        // Builds both hero slots once, each from an item prefab taken from UIPoolManager and
        // parented under the grid, so later ShowAsHeroView calls only refill them.
        grid = this.gameObject.FindCom("offset/grid").GetComponent<UIGrid>();


        itemA = UIUtility.AddChildToTarget(grid.gameObject, UIPoolManager.Instance.GetUIPrefab(PartRoleListItem.GetIconPrefab(), ViewID.RoleList)).AddComponent<PartRoleListItem>();

        itemB = UIUtility.AddChildToTarget(grid.gameObject, UIPoolManager.Instance.GetUIPrefab(PartRoleListItem.GetIconPrefab(), ViewID.RoleList)).AddComponent<PartRoleListItem>();

        divideLineGO = this.gameObject.FindCom("offset/PART_DivideLine");

    }
    

    public void ShowAsHeroView(RoleListItemContainerData data, List<RoleRedPointStatus> redPointDatas)
    {
        // A row is either a divider or a pair of slots: the line and the grid are toggled opposite
        // each other, and divider rows stop here.
        divideLineGO.SetActive(data.justShowDivideLine);

        grid.gameObject.SetActive(!data.justShowDivideLine);


        if (data.justShowDivideLine)
            return;


        // A modelId of 0 marks an empty slot and hides it, as on the last row of an odd-sized
        // group.
        itemA.gameObject.SetActive(!(data.modelIdA == 0));
        if (data.modelIdA != 0)
        {

            itemA.SetData(data.modelIdA, data.hasTypeA);

            // Cells are reused for other rows, so the click handler is replaced on every call; the
            // closure captures this row's data, so the click reports this slot's hasType.
            itemA.OnClickHandler = delegate(string roleId)
            {
                data.ClickAction(data.hasTypeA, roleId);
            };
          
            // Red-point flags come from the view's cache keyed by template id; a missing entry
            // clears all four flags, so a recycled slot keeps none from the hero it showed before.
            RoleRedPointStatus rs = redPointDatas.Find(s => s.templateId.Equals(data.roleATemplateId));
            if (rs != null)
            {
                itemA.BlnRoleAdvance = rs.blnRoleAdvance;
                itemA.BlnUpgradeStar = rs.blnUpgradeStar;
                itemA.BlnRoleSummon = rs.blnRoleSummon;
                itemA.BlnFixEquip = rs.blnFixEquip;
            }

            else
            {
                itemA.BlnRoleAdvance = false;
                itemA.BlnUpgradeStar = false;
                itemA.BlnRoleSummon = false;
                itemA.BlnFixEquip = false;
            }

            itemA.SetHotActive();
        }




        itemB.gameObject.SetActive(!(data.modelIdB == 0));
        if (data.modelIdB != 0)
        {

            itemB.SetData(data.modelIdB, data.hasTypeB);

            itemB.OnClickHandler = delegate(string roleId)
            {
                data.ClickAction(data.hasTypeB, roleId);
            };


            RoleRedPointStatus rs = redPointDatas.Find(s => s.templateId.Equals(data.roleBTemplateId));
            if (rs != null)
            {
                itemB.BlnRoleAdvance = rs.blnRoleAdvance;
                itemB.BlnUpgradeStar = rs.blnUpgradeStar;
                itemB.BlnRoleSummon = rs.blnRoleSummon;
                itemB.BlnFixEquip = rs.blnFixEquip;
            }
            else
            {
                itemB.BlnRoleAdvance = false;
                itemB.BlnUpgradeStar = false;
                itemB.BlnRoleSummon = false;
                itemB.BlnFixEquip = false;
            }
            itemB.SetHotActive();
        }

       
    }

}


/// <summary>
/// One list row: a divider when justShowDivideLine is set, otherwise slots A and B. Each slot has a
/// model id (0 for empty), an ownership type and a template id that is used for the red-point
/// lookup.
/// </summary>
public class RoleListItemContainerData
{
    public bool justShowDivideLine = false;
    public int modelIdA;
    public int modelIdB;

    public string roleATemplateId;
    public string roleBTemplateId;


    public RoleHasType hasTypeA;
    public RoleHasType hasTypeB;
    public Action<RoleHasType /*hasType*/, string /*roleId*/> ClickAction;


    public void Init(
        bool showLine, 
        int idA, int idB, 
        RoleHasType typeA, RoleHasType typeB,
        Action<RoleHasType, string> action,
        string _roleATemplateId,
        string _roleBTemplateId)
    {
        justShowDivideLine = showLine;
        modelIdA = idA;
        modelIdB = idB;
        hasTypeA = typeA;
        hasTypeB = typeB;
        ClickAction = action;
        roleATemplateId = _roleATemplateId;
        roleBTemplateId = _roleBTemplateId; 
    }
}

public class RoleListLogic
{
    /// <summary>
    /// Single shared instance used by the static entry points; its view and config cache persist
    /// between showings.
    /// </summary>
    static RoleListLogic logic = new RoleListLogic();

    /// <summary>
    /// Selected position tab: Show resets it to All, ToggleOnChange updates it, and RefreshView
    /// filters by it.
    /// </summary>
    static RoleListView.RoleArrangeType toggleType = RoleListView.RoleArrangeType.All;

    RoleListView view;

    List<CONFIG_role.RoleCfg> m_AllCfg = new List<CONFIG_role.RoleCfg>();

    /// <summary>
    /// Owned heroes currently listed; RefreshView fills it with the filtered owned set, and
    /// ResetCurList fills it with every activated hero.
    /// </summary>
    public static List<tagRoleData> curRoleList = new List<tagRoleData>();

    /// <summary>
    /// Not-yet-obtainable heroes from the last refresh, passed to the preview when such a hero is
    /// clicked.
    /// </summary>
    List<CONFIG_role.RoleCfg> notGetList;

    /// <summary>
    /// Show clears this after requesting the view; the activation callback sets it to true whenever
    /// it runs.
    /// </summary>
    public static bool BattleBack = false;

    public static void Show()
    {
        if (CSharpFunctionToLua.Check("RoleListLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleListLogic", "Show");
            return;
        }
        // Does nothing when the list is already on screen.
        if (!UIManager.Instance.IsOnShowing(ViewID.RoleList))
        {
            // The activation callback rebinds against the view instance it is given, so the
            // handlers follow whichever instance becomes active.
            logic.view = RoleListView.ShowView(delegate(View activeView)
            {
                logic.view = activeView as RoleListView;
                logic.BindEvent();
                BattleBack = true;
            });

            toggleType = RoleListView.RoleArrangeType.All;

            BattleBack = false;

            logic.BindEvent();

        }
    }


    /// <summary>
    /// Pushes a red-point node's per-id show state into the view's cache; the id list is copied
    /// before the loop, and the call is ignored while no view exists.
    /// </summary>
    void SetRedPointState(InterLayer.RedPointNode node)
    {
        if (view == null)
        {
            return;
        }

        CONFIG_RedPoint.RedPointMap.RedPointType type = node.GetNodeType();

        List<string> idList = new List<string>(node.GetNodeIdList());

        foreach (var id in idList)
        {     
            view.ShowHotPoint(id, node.IsShow(id), type);
        }
    }
    void BindEvent()
    {
        // Handlers are assigned before ArrangeType so that any change event from selecting the
        // saved tab reaches ToggleOnChange; OnShow refreshes the list each time the view is shown.
        view.ToggleOnChange = ToggleOnChange;
        view.OnShow = RefreshList;
        view.ArrangeType(toggleType);
        logic.view.ScrollResetPosition();

        // Subscribes the four red-point types whose flags the list items display, tied to the
        // current view.
        InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.ROLE_WINDOW_ADVANCED, logic.view, logic.SetRedPointState);

        InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.ROLE_WINDOW_UPGRADE_STAR, logic.view, logic.SetRedPointState);

        InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.HERO_LIST_WINDOW_ROLE_SUMMON, logic.view, logic.SetRedPointState);

        InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_FIX_EQUIP, logic.view, logic.SetRedPointState);
    }

    /// <summary>
    /// Routes a slot click by ownership. Owned heroes open their detail view, and unobtainable ones
    /// open the preview with the whole not-obtained list. Summonable ones look up the config by
    /// roleId and send a summon request with its modelId.
    /// </summary>
    void RoleOnClick(RoleHasType hasType, string roleId)
    {
        switch (hasType)
        {
            case RoleHasType.Has:
                RoleLogic.Show(roleId);
                break;
            case RoleHasType.None:
                HeroPreviewLogic.Show(roleId, notGetList);
                break;
            case RoleHasType.Summon:
                {
                    CONFIG_role.RoleCfg cfg = RoleCfgHelper.instance.GetCfg(roleId);
                    NetMsg_Hero.SendSummonHero(cfg.modelId.ToString());
                }
                break;
            default:
                break;
        }
    }

    public static void HeroSummon(string modelId)
    {
        if (CSharpFunctionToLua.Check("RoleListLogic", "HeroSummon"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleListLogic", "HeroSummon",modelId);
            return;
        }
        NetMsg_Hero.SendSummonHero(modelId.ToString());
    }

    /// <summary>
    /// A toggle fires on both select and deselect; only the newly selected tab (isOn true) triggers
    /// a refresh.
    /// </summary>
    void ToggleOnChange(RoleListView.RoleArrangeType arrangeType, bool isOn)
    {
        if (isOn == false)
            return;

        // Stored statically so that RefreshView filters by the newly selected tab; the scroll
        // position is reset after the list is rebuilt.
        toggleType = arrangeType;

        RefreshList();

        view.ScrollResetPosition();
    }

    public static void ResetCurList()
    {
        if (CSharpFunctionToLua.Check("RoleListLogic", "ResetCurList"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleListLogic", "ResetCurList");
            return;
        }
        // Unlike RefreshView, this applies no tab filter: every activated hero is listed, in
        // RoleMgr's order.
        List<string> sortedList = RoleMgr.ActivateRoleCfgIds;

        curRoleList.Clear();
        foreach (var tempId in sortedList)
        {
            tagRoleData data = GameData.Instance.GetHeroByTempId(tempId);
            curRoleList.Add(data);
        }
    }

    void RefreshView()
    {
        getAllIds();
        view.SetPartItem(m_AllCfg);
        curRoleList.Clear();
        List<tagRoleData> haveList = new List<tagRoleData>();
        List<CONFIG_role.RoleCfg> summonList = new List<CONFIG_role.RoleCfg>();
        notGetList = new List<CONFIG_role.RoleCfg>();
        List<string> sortedList = RoleMgr.ActivateRoleCfgIds;

        foreach (var tempId in sortedList)
        {
            tagRoleData data = GameData.Instance.GetHeroByTempId(tempId);
            CONFIG_role.RoleCfg cfg = RoleCfgHelper.instance.GetCfg(tempId);

            if (!bCurArrangeType(cfg.positionType))
                continue;

            haveList.Add(data);
            curRoleList.Add(data);
        }

        foreach (var roleCfg in m_AllCfg)
        {
            // A config counts as owned when an owned hero shares its modelId.
            if (haveList.FindIndex(s => s.ModelID == roleCfg.modelId) != -1)
                continue;

            if (!bCurArrangeType(roleCfg.positionType))
                continue;

            int count = GameData.Instance.GetItemCountByModelId(roleCfg.soulStoneId);

            // Having enough soul stones makes the hero summonable: with a summonNumber of 50, a
            // count of 50 goes to summonList and a count of 49 goes to notGetList.
            if (count >= roleCfg.summonNumber)
            {
                summonList.Add(roleCfg);
            }
            else
                notGetList.Add(roleCfg);
        }

        haveList.Sort(RoleMgr.CompareHas);      
        // Negating CompareTo sorts summonable heroes by modelId, highest first.
        summonList.Sort((x, y) => -x.modelId.CompareTo(y.modelId));           
        notGetList.Sort(compareIds);

        view.RefreshUI(haveList, summonList, notGetList, RoleOnClick);

        // Requests a red-point sync for the same four types that BindEvent subscribed to, after
        // the new rows are in place.
        InterLayer.RedPointDataSync.Instance.ManualSyncWithType(CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_FIX_EQUIP);

        InterLayer.RedPointDataSync.Instance.ManualSyncWithType(CONFIG_RedPoint.RedPointMap.RedPointType.ROLE_WINDOW_ADVANCED);
        InterLayer.RedPointDataSync.Instance.ManualSyncWithType(CONFIG_RedPoint.RedPointMap.RedPointType.ROLE_WINDOW_UPGRADE_STAR);
        InterLayer.RedPointDataSync.Instance.ManualSyncWithType(CONFIG_RedPoint.RedPointMap.RedPointType.HERO_LIST_WINDOW_ROLE_SUMMON);
    }

    /// <summary>
    /// OnShow passes the shown view, which replaces the stored one; with no view at all there is
    /// nothing to refresh.
    /// </summary>
    public static void RefreshList(RoleListView activeView= null) 
    {
        if (CSharpFunctionToLua.Check("RoleListLogic", "RefreshList"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleListLogic", "RefreshList",activeView);
            return;
        }
        if (activeView != null)
            logic.view = activeView;

        if (logic.view == null)
            return;

        logic.RefreshView();
    }

    /// <summary>
    /// Orders not-obtained heroes. Configs with a sex other than -1 come before those with -1.
    /// Next, higher soul-stone progress comes first: 30 of 60 scores 0.5 and sorts after 10 of 10,
    /// which scores 1.0. Then higher sortNum comes first, and finally modelId descending.
    /// </summary>
    private int compareIds(CONFIG_role.RoleCfg a, CONFIG_role.RoleCfg b)
    {
        if(a.sex!=-1 && b.sex==-1)
        {
            return -1;
        }
        if (b.sex != -1 && a.sex==-1)
        {
            return 1;
        }

        // A summonNumber of 0 makes the score infinite, or NaN when the count is also 0; NaN fails
        // both comparisons and falls through to sortNum.
        float a_score =GameData.Instance.GetItemCountByModelId(a.soulStoneId) / (float)a.summonNumber;
        float b_score =GameData.Instance.GetItemCountByModelId(b.soulStoneId) / (float)b.summonNumber;
        if(a_score>b_score)
        {
            return -1;
        }
        if (a_score < b_score)
        {
            return 1;
        }

        if (a.sortNum > b.sortNum)
        {
            return -1;
        }
        if (a.sortNum < b.sortNum)
        {
            return 1;
        }

        return SortUtil.CompareDescending(a.modelId, b.modelId);
    }
    /// <summary>
    /// All accepts every position; each other tab accepts only the positions that
    /// EmbattlePositionHelper places in that row, and everything else is rejected.
    /// </summary>
    private bool bCurArrangeType(int positionType)
    {
        switch (toggleType)
        {
            case RoleListView.RoleArrangeType.All:
                return true;
            case RoleListView.RoleArrangeType.Behind:
                if (EmbattlePositionHelper.IsRear(positionType))
                    return true;
                break;
            case RoleListView.RoleArrangeType.Front:
                if (EmbattlePositionHelper.IsFront(positionType))
                    return true;
                break;
            case RoleListView.RoleArrangeType.Middle:
                if (EmbattlePositionHelper.IsMiddle(positionType))
                    return true;
                break;
            default:
                break;
        }
        return false;
    }

    private void getAllIds()
    {

        // The config list is computed once per lifetime of the shared instance; an empty result is
        // recomputed on every call.
        if (m_AllCfg.Count > 0) 
        { 
            return; 
        }
        m_AllCfg = getAllSummonable();
    }

    /// <summary>
    /// Keeps only configs with a non-zero canShow and a summonFlag of 1, and only the first config
    /// seen for each modelId; the duplicate check is a linear search of the growing list.
    /// </summary>
    public static List<CONFIG_role.RoleCfg> getAllSummonable()
    {
        List<CONFIG_role.RoleCfg> getAllSummonables = new List<CONFIG_role.RoleCfg>();
        IEnumerable<CONFIG_role.RoleCfg> allCfgs = RoleCfgHelper.instance.GetAllHeroCfg();
        foreach (var roleCfg in allCfgs)
        {
            if (roleCfg.canShow == 0 || roleCfg.summonFlag != 1)
                continue;

            Predicate<CONFIG_role.RoleCfg> SearchFunc
                = delegate(CONFIG_role.RoleCfg s)
                {
                    return s.modelId == roleCfg.modelId;
                };
            
            if (getAllSummonables.Find(SearchFunc) != null)
            {
                continue;
            }
            getAllSummonables.Add(roleCfg);
        }
        return getAllSummonables;
    }
}
