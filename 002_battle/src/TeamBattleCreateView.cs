/*
 * Shows the create-team popup, with one row per entry of the player's enemy map, together with the
 * data holder that triggers its redraws. The static show opens the view through UIManager and
 * hands it to a setup callback. The logic side then attaches button handlers through the setters
 * and registers UpdateView with TeamBattleCreateViewData. Each Fire on that data calls UpdateView,
 * which reuses pooled rows by name, fills them with the current selection and hides the rows left
 * over. TeamBattleCreateViewData holds only the selected difficulty id and the monitor that
 * carries the redraw callback.
 */
using GameFramework;
using System;
using teamBattle;
using UnityEngine;

public class TeamBattleCreateView : UIBaseView
{
    #region Path
    const string PART_PATH = "Assets/UIPrefab/MainCity/Team/Part_CreateTeamItem.prefab";
    #endregion

    Action<TeamBattleCreateView> onShowViewEvent;

    #region UI
    GameObject m_CloseBtn;
    GameObject m_CancelBtn;
    GameObject m_CreateBtn;
    GameObject m_TableObject;
    UITable    m_TableComponent;

    #endregion

    /// <summary>
    /// Row objects are named with this pattern plus their index, so a later redraw can find them
    /// under the table again.
    /// </summary>
    string m_ItemName = "Part_JoinTeamItem_{0}";

    public static void show(System.Action<TeamBattleCreateView> viewEvent)
    {
        // The setup callback is reached both from the ShowView callback and directly with
        // ShowView's return value, so it has to cope with a null view and with being applied
        // twice.
        var view = UIManager.Instance.ShowView<TeamBattleCreateView>(ViewID.UI_TeamBattleCreateView, (baseView) =>
        {
            viewEvent(baseView as TeamBattleCreateView);
        });

        viewEvent(view);
    }



    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        SetPopupViewProperty();
    
        ColliderMode = UIViewColliderMode.WithBg;
        ShowMode = UIViewShowMode.NeedBackgroundView;
    }

    #region 外部调用方法
    public void SetShowViewEvent(Action<TeamBattleCreateView> action)
    {
        onShowViewEvent = action;
    }

    public void SetViewHideEvent(Action<TeamBattleCreateView> action)
    {
        // These setters use the buttons assigned in OnBindViewElements, so they must run after
        // binding.
        UIEventListener.Get(m_CloseBtn).onClick = (GameObject a) => { action(this); };
    }

    public void SetCancelBtnEvent(Action<TeamBattleCreateView> action)
    {
        UIEventListener.Get(m_CancelBtn).onClick = (GameObject a) => { action(this); };
    }

    public void SetCreateBtnEvent(Action action)
    {
        UIEventListener.Get(m_CreateBtn).onClick = (GameObject a) => { action(); };
    }
    #endregion

    #region override
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        var offset =  gameObject.FindCom("offset");
        m_CloseBtn = offset.FindCom("BtnClose");
        m_CreateBtn = offset.FindCom("BtnCreate");
        m_CancelBtn = offset.FindCom("BtnCanel");

        m_TableObject = offset.FindCom("Scroll View/Table");
        m_TableComponent = m_TableObject.GetComponent<UITable>();
    }

    protected override void OnShowView()
    {
        base.OnShowView();

        // The hook is optional. Nothing runs until the logic side sets it.
        if (onShowViewEvent != null)
        {
            onShowViewEvent(this);
        }
    }
    #endregion

    public void UpdateView(TeamBattleCreateViewData data)
    {
        ShowItemList(data);
    }

    void ShowItemList(TeamBattleCreateViewData data)
    {
        var worldTeamCopyCell = UserTeamBattleDataHolder.Instance.get().EnimyMap;
        int cellCount = 0;
        if (worldTeamCopyCell != null)
        {
            // Rows are numbered in dictionary enumeration order, so row i shows the i-th entry of
            // EnimyMap.
            cellCount = worldTeamCopyCell.Count;
                       
            int itemIndex = 0;
            foreach (var cell in worldTeamCopyCell)
            {
                string partName = string.Format(m_ItemName, itemIndex++);
                var itemObject = m_TableObject.FindCom(partName);
                if (null == itemObject)
                {
                    // A row with no existing object is taken from the UI pool and renamed. The
                    // next refresh then finds it by name instead of creating another.
                    itemObject = UIPoolManager.Instance.GetUIPrefab(PART_PATH, ViewID.UI_TeamBattleCreateView);
                    UIUtility.AddChildToTarget(m_TableObject, itemObject);

                    itemObject.name = partName;
                }

                itemObject.SetActive(true);

                var item = itemObject.ReuseOrAdd<TeamBattleCreatePartItem>();

                item.ShowItem(cell.Key, data.SelectHardID);
            }

        }

        // With 3 map entries and 5 existing children, rows _0 to _2 are filled and rows _3 and _4
        // are hidden. A null map leaves cellCount at 0, so every row is hidden.
        int childCount = m_TableObject.transform.childCount;
        // Rows hidden here are reactivated when they are reused above.
        for (int i = cellCount; i < childCount; i++)
        {
            string partName = string.Format(m_ItemName, i);
            var itemObject = m_TableObject.FindCom(partName);
            if (null != itemObject)
            {
                itemObject.SetActive(false);
            }
        }

        // Asks NGUI's UITable to lay out the shown rows again after rows were activated or hidden.
        m_TableComponent.repositionNow = true;
    }
}

public class TeamBattleCreateViewData
{
    private ViewDataMonitor m_Monitor;
    private string         m_SelectHardID;

    public string SelectHardID
    {
        get{ return m_SelectHardID; }
    }

    public void Register(Action<TeamBattleCreateViewData> updateFunc)
    {
        // Each call replaces the monitor, so only the latest registered view receives updates.
        // Fire before any Register call would dereference a null monitor.
        m_Monitor = new ViewDataMonitor();

        m_Monitor.regAction(delegate ()
        {
            updateFunc(this);
        });

    }

    public void Fire()
    {
        m_Monitor.fireUpdate();
    }

    /// <summary>
    /// Only stores the id. Callers must call Fire themselves to redraw.
    /// </summary>
    public void SetViewData(string hardId)
    {
        m_SelectHardID = hardId;
        
    }
}
