/*
 * Drives the popup where the player looks for a team to join. OnBindViewElements finds the
 * buttons, labels, grids and scroll views under "offset", and the Set*Event methods wire callbacks
 * supplied from outside onto those buttons, so binding must happen first. UpdateView takes a
 * TeamBattleJoinViewData, closes the target dropdown, shows the selected target's name and fills
 * the team grid. It reuses children by index-based name, pulls new ones from the UI pool and hides
 * leftovers. The target dropdown is built on demand from the user's EnimyMap, with a leading "-1"
 * entry, each row driven by TeamBattleJoinPartSelect.
 */
using GameFramework;
using System;
using System.Collections.Generic;
using teamBattle;
using UnityEngine;

public class TeamBattleJoinView : UIBaseView
{
    #region 预设路径
    const string PART_PATH = "Assets/UIPrefab/MainCity/Team/Part_JoinTeamItem.prefab";
    #endregion

    #region 按钮控件
    private Action<TeamBattleJoinView> onShowViewEvent;
    private GameObject m_CloseBtn;
    private GameObject m_FastJoinBtn;
    private GameObject m_CreateBtn;
    private GameObject m_UpdateBtn;
    private GameObject m_SelectBtn;
    private UILabel m_SelectDes;
    private GameObject m_GridObject;
    private UIGrid m_GridComponent;
    private UIScrollView m_ScrollView;
    private GameObject m_SelectList;
    private GameObject m_SelectGridObject;
    private UIGrid m_SelectGridComponent;
    private UIScrollView m_SelectScrollView;
    #endregion

    private string m_SelectHardId;

    /// <summary>
    /// Format string for team-row names; {0} is the row index, which is how rows are found again on
    /// later refreshes.
    /// </summary>
    private string m_ItemName = "Part_JoinTeamItem_{0}";

		
		public TeamBattleJoinView()
		{
		}

		
    /// <summary>
    /// viewEvent is passed to ShowView's callback and is also called directly with the returned
    /// view, so if ShowView invokes the callback it runs twice for one show.
    /// </summary>
    public static void show(Action<TeamBattleJoinView> viewEvent)
    {
      TeamBattleJoinView view = UIManager.Instance.ShowView<TeamBattleJoinView>(ViewID.UI_TeamBattleJoinView, (baseView) =>
        {
          viewEvent(baseView as TeamBattleJoinView);
        });
        viewEvent(view);
    }

    //视图加载类型
    protected override void InitViewProperty()
    {
      base.InitViewProperty();
        SetPopupViewProperty();
        ColliderMode = UIViewColliderMode.WithBg;
        ShowMode = UIViewShowMode.NeedBackgroundView;
    }

    public void SetShowViewEvent(Action<TeamBattleJoinView> action)
    {
      this.onShowViewEvent = action;
    }

    public void SetViewHideEvent(Action<TeamBattleJoinView> action)
    {
      // Each Set*Event call replaces the button's onClick rather than adding to it, so only the
      // last registered handler fires.
      UIEventListener.Get(m_CloseBtn).onClick = (a) => { action(this); };
    }

    public void SetFastJoinEvent(Action action)
    {
      UIEventListener.Get(m_FastJoinBtn).onClick = (a) => { action(); };
    }

    public void SetCreateEvent(Action action)
    {
      UIEventListener.Get(m_CreateBtn).onClick = (a) => { action(); };
    }

    public void SetUpdateEvent(Action action)
    {
      UIEventListener.Get(m_UpdateBtn).onClick = (a) => { action(); };
    }

    protected override void OnBindViewElements()
    {
      base.OnBindViewElements();
        GameObject offset = gameObject.FindCom("offset");
        m_CloseBtn = offset.FindCom("BtnClose");
        m_FastJoinBtn = offset.FindCom("BtnFastJoin");
        m_CreateBtn = offset.FindCom("BtnCreateTeam");

        m_SelectBtn = offset.FindCom("Target/BtnSelect");
        m_UpdateBtn = offset.FindCom("BtnRefresh");
        m_SelectDes = offset.FindThenScript<UILabel>("Target/TargetName");

        m_GridObject = offset.FindCom("Scroll View/Table");
        m_GridComponent = m_GridObject.GetComponent<UIGrid>();
        m_ScrollView = offset.FindThenScript<UIScrollView>("Scroll View");

        m_SelectList = offset.FindCom("Target/selectList");
        m_SelectScrollView = offset.FindThenScript<UIScrollView>("Scroll View");

        m_SelectGridObject = m_SelectList.FindCom("Scroll View/Grid");
        m_SelectGridComponent = m_SelectGridObject.GetComponent<UIGrid>();

        UIEventListener.Get(m_SelectBtn).onClick = (a) => { ClickSelectBtnEvent(); };
    }

    private void ClickSelectBtnEvent()
    {
      // Clicking the select button toggles the dropdown; the rows are rebuilt only when it opens.
      if (m_SelectList.activeSelf)
        {
          m_SelectList.SetActive(false);
        }
        else
        {
          m_SelectList.SetActive(true);
            // 创建择优选择的按钮
            string itemName = "target_0";
            // The "-1" entry always takes the template row "target_0" itself, so the template is
            // reused rather than cloned for it.
            AddSelectItem(itemName, (-1).ToString());

            Dictionary<string, string> hardAndMonster = UserTeamBattleDataHolder.Instance.get().EnimyMap;
            Dictionary<string, string>.Enumerator enumerator = hardAndMonster.GetEnumerator();
            // Map entries are numbered from 1, following the dictionary's enumeration order. With
            // 3 entries, rows target_1 to target_3 are made or reused.
            int i = 1;
            while (enumerator.MoveNext())
            {
                itemName = "target_" + i;
                AddSelectItem(itemName, enumerator.Current.Key);
                i++;
            }

            m_SelectGridComponent.repositionNow = true;
            m_SelectScrollView.ResetPosition();
        }
    }

    private void AddSelectItem(string itemName, string hardId)
    {
      // "target_0" is the clone source for every other row, so it must exist under the grid before
      // any other row is added.
      GameObject itemTemp = m_SelectGridObject.FindCom("target_0");
        GameObject selectItem = m_SelectGridObject.FindCom(itemName);

        if (null == selectItem)
        {
          // A clone is made only when no child of that name exists yet; later opens reuse it and
          // just reactivate and refresh it.
          selectItem = itemTemp.CloneGO(m_SelectGridObject, true);
            selectItem.name = itemName;
        }
      selectItem.SetActive(true);
        TeamBattleJoinPartSelect comp = selectItem.ReuseOrAdd<TeamBattleJoinPartSelect>();
        comp.ShowItem(hardId, m_SelectHardId);
    }

    //视图打开时调用的函数
    protected override void OnShowView()
    {
      base.OnShowView();
        if (onShowViewEvent != null)
        {
            onShowViewEvent(this);
        }
    }

    public void UpdateView(TeamBattleJoinViewData data)
    {
      // The dropdown is closed before the data is applied, so it never shows rows built for an
      // older selection.
      m_SelectList.SetActive(false);
        this.m_SelectHardId = data.SelectHardID;

        ShowSelectView();
        ShowTeamList(data.TeamList);
    }

    private void ShowSelectView()
    {
      // "-1" means no particular target; a fixed config text is shown instead of a monster name.
      if (m_SelectHardId == (-1).ToString())
        {
          m_SelectDes.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("983").Text;
        }
        else
        {
          Dictionary<string, string> hardAndMonster = UserTeamBattleDataHolder.Instance.get().EnimyMap;
            // Any selected ID other than "-1" must be a key of EnimyMap, or the indexer throws.
            string modeId = hardAndMonster[m_SelectHardId];
            var monsterCfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByModelId(modeId);
            m_SelectDes.text = monsterCfg.name;
        }
    }

		
    private void ShowTeamList(List<TeamItem> teamList)
    {
      List<TeamItem> team = teamList;
        int teamCount = team.Count;

        for (int i = 0; i < teamCount; i++)
        {
          // With m_ItemName, index 3 gives "Part_JoinTeamItem_3"; this name is how an existing row
          // is found for reuse.
          string itemName = string.Format(m_ItemName, i);

            GameObject partItem = m_GridObject.FindCom(itemName);
            if (null == partItem)
            {
              // Only rows missing from the grid are fetched from the pool and parented, so a
              // refresh with fewer teams creates nothing new.
              partItem = UIPoolManager.Instance.GetUIPrefab(PART_PATH, ViewID.UI_TeamBattleJoinView);
                UIUtility.AddChildToTarget(m_GridObject, partItem, false, ViewID.Invaild);
                partItem.name = itemName;
            }
          partItem.SetActive(true);

            TeamBattleJoinPartItem partItemComp = partItem.ReuseOrAdd<TeamBattleJoinPartItem>();
            partItemComp.ShowItem(team[i]);
        }

        // Hides leftovers from teamCount up to the child count; because names are index-based, e.g. 5
        // children and 2 teams hide items _2 to _4.
        for (int i = m_GridObject.transform.childCount, j = teamCount; j < i; j++)
        {
          string itemName = string.Format(m_ItemName, j);
            GameObject item = m_GridObject.FindCom(itemName);
            if (null != item)
            {
              item.SetActive(false);
            }
        }

        // Repositioning and resetting the scroll view after the show and hide passes lays out only
        // the rows now active and scrolls back to the start.
        m_GridComponent.repositionNow = true;
        m_ScrollView.ResetPosition();
    }
}
