/*
 * Shows the team-battle invite popup, where a player invites friends, group members or the whole
 * server. A logic object opens it through show, wires its buttons through the Set*Event methods,
 * and passes a TeamBattleInviteViewData to UpdateView whenever the state changes. UpdateView picks
 * one of three tabs. The friend and group tabs share one set of pooled rows under the table, while
 * the world tab shows a message and a send button held back by a 10-second cooldown. Button
 * handlers can only be set after OnBindViewElements has found the child objects they attach to.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;
using Table;

/// <summary>
/// 组队挑战战邀请页面
/// </summary>
public class TeamBattleInviteView : UIBaseView
{
    private const string path = "Assets/UIPrefab/MainCity/Team/Part_InvitationItems.prefab";

    private Action<TeamBattleInviteView> onShowViewEvent;

    private GameObject m_CloseBtn;

    private GameObject m_TableObject;
    private UITable m_TableComponent;
    /// <summary>
    /// 好友列表和组队成员列表父节点
    /// </summary>
    private GameObject m_ListInviteObj;
    private GameObject m_WorldInviteObj;
    private UILabel m_WorldInviteDes;
    private GameObject m_WorldInviteBtn;
    private GameObject m_WorldInviteBtnGray;
    private UIInput m_WorldInviteInput;
    /// <summary>
    /// 按钮回调事件
    /// </summary>
    private GameObject m_FriendBtn;
    private GameObject m_GroupBtn;
    private GameObject m_WorldBtn;
    private UILabel m_TitleLabel;

    private UIToggle m_FriendBtnToggle;
    private UIToggle m_GroupBtnToggle;
    private UIToggle m_WorldBtnToggle;

    private TeamBattleInvitType m_CurInviteType;

    /// <summary>
    /// Format for row names: row i gets index i, so the list updates can find a row again by name
    /// and reuse it.
    /// </summary>
    private string m_ItemName = "Part_InvitationItems_{0}";


    public static void show(Action<TeamBattleInviteView> viewEvent)
    {
        // viewEvent is passed to ShowView as its callback and is also called with the returned
        // view, so it can run more than once for one show; handlers should expect repeated calls.
        TeamBattleInviteView view = UIManager.Instance.ShowView<TeamBattleInviteView>(ViewID.UI_TeamBattleInviteFirendView, (baseView) =>
        {
            viewEvent(baseView as TeamBattleInviteView);
        });
        viewEvent(view);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();

        ColliderMode = UIViewColliderMode.WithBg;
        ShowMode = UIViewShowMode.DoNothing;
    }

    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);
        m_CurInviteType = TeamBattleInvitType.None;
    }

    public void SetShowViewEvent(Action<TeamBattleInviteView> action)
    {
        // Stored here and called from OnShowView each time the view is shown, not just the first
        // time.
        onShowViewEvent = action;
    }

    public void SetViewHideEvent(Action<TeamBattleInviteView> action)
    {
        // onClick is assigned, not added to, so each Set*Event call replaces the earlier handler
        // for that button. m_CloseBtn is found in OnBindViewElements, which must have run first.
        UIEventListener.Get(m_CloseBtn).onClick = delegate(GameObject a)
        {
            action(this);
        };
    }

    public void SetFriendBtnEvent(Action action)
    {
        UIEventListener.Get(m_FriendBtn).onClick = delegate(GameObject a)
        {
            action();
        };
    }

    public void SetGroupBtnEvent(Action action)
    {
        UIEventListener.Get(m_GroupBtn).onClick = delegate(GameObject a)
        {
            action();
        };
    }

    public void SetWorldBtnEvent(Action action)
    {
        UIEventListener.Get(m_WorldBtn).onClick = delegate(GameObject a)
        {
            action();
        };
    }

    public void SetWorldInviteBtnEvent(Action<string> action)
    {
        UIEventListener.Get(m_WorldInviteBtn).onClick = delegate(GameObject a)
        {
            // Passes the input text as it stands at click time; it may be empty.
            action(m_WorldInviteInput.value);
        };
    }

    public void SetWorldInviteCdEven()
    {
        // Shows the cooldown tip from config entry 738; the invite rows' normal button uses the
        // same entry.
        UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("738").Text);
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        GameObject offset = transform.FindCom("offset");
        m_CloseBtn = offset.FindCom("BtnClose");
        m_TableObject = offset.FindCom("Scroll View/Table");
        m_TableComponent = m_TableObject.GetComponent<UITable>();
        m_ListInviteObj = offset.FindCom("Scroll View");
        m_WorldInviteObj = offset.FindCom("WorldInfo");
        m_WorldInviteDes = m_WorldInviteObj.FindThenScript<UILabel>("Message");
        m_WorldInviteBtn = m_WorldInviteObj.FindCom("BtnSendOut");
        m_WorldInviteBtnGray = m_WorldInviteObj.FindCom("BtnSendOutGray");
        m_WorldInviteInput = m_WorldInviteObj.FindThenScript<UIInput>("Input");
        m_FriendBtn = offset.FindCom("LeftButtonList/BtnFriend");
        m_GroupBtn = offset.FindCom("LeftButtonList/BtnGroup");
        m_WorldBtn = offset.FindCom("LeftButtonList/BtnWrold");
        m_FriendBtnToggle = m_FriendBtn.GetComponent<UIToggle>();
        m_GroupBtnToggle = m_GroupBtn.GetComponent<UIToggle>();
        m_WorldBtnToggle = m_WorldBtn.GetComponent<UIToggle>();
        m_TitleLabel = offset.FindThenScript<UILabel>("Background/Title/Label");


        // The gray send button is visible while the world invite is cooling down; clicking it only
        // shows the cooldown tip and sends nothing.
        UIEventListener.Get(m_WorldInviteBtnGray).onClick = delegate(GameObject a)
        {
            SetWorldInviteCdEven();
        };
    }

    protected override void OnShowView()
    {
        base.OnShowView();

        if (null != onShowViewEvent)
        {
            onShowViewEvent(this);
        }
    }


    public void UpdateView(TeamBattleInviteViewData data)
    {
        // Toggles are set even when the type is None, which turns all three off. The panels then
        // keep their last state, because no branch below matches None.
        TeamBattleInvitType inviteType = data.CurInviteType;

        m_FriendBtnToggle.value = inviteType == TeamBattleInvitType.FirendInvite;
        m_GroupBtnToggle.value = inviteType == TeamBattleInvitType.GroupMemberInvite;
        m_WorldBtnToggle.value = inviteType == TeamBattleInvitType.WorldInvite;

        if (inviteType == TeamBattleInvitType.FirendInvite)
        {
            m_ListInviteObj.SetActive(true);
            m_WorldInviteObj.SetActive(false);
            UpdateFriendList(data.FirendsInfo);
        }
        else if (inviteType == TeamBattleInvitType.GroupMemberInvite)
        {
            m_ListInviteObj.SetActive(true);
            m_WorldInviteObj.SetActive(false);
            UpdateGroupList(data.GroupMembers);
        }
        else if (inviteType == TeamBattleInvitType.WorldInvite)
        {
            m_ListInviteObj.SetActive(false);
            m_WorldInviteObj.SetActive(true);
            ShowWorldInviteView(data);
        }
    }

    private void ShowWorldInviteView(TeamBattleInviteViewData data)
    {
        string targetMap = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("979").Text;
        // EnimyMap maps the stage id to a role model id; the name shown comes from that role's
        // config.
        string roleID = UserTeamBattleDataHolder.Instance.get().EnimyMap[data.HardID];
        CONFIG_role.RoleCfg roleData = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByModelId(roleID);
        TeamBattleTeamCfg teamData = TeamBattleTeamCfgHelper.instance.GetCfg(data.HardID);

        // Config entry 979 is a format string: {0} gets the role name and {1} gets the team's
        // limit level, or an empty string when the stage has no team config.
        m_WorldInviteDes.text = string.Format(targetMap, roleData.name, null != teamData ? (object)teamData.LimitLevel : string.Empty);

        // The world invite cools down for 10 seconds from WorldInviteTime. Example: sent at 100.0,
        // checked at 107.5 gives 7.5, so only the gray button shows; at 110.0 the difference is 10
        // and the send button returns. The buttons only change when UpdateView runs again.
        bool isCdOver = Time.realtimeSinceStartup - data.WorldInviteTime >= 10;
        m_WorldInviteBtn.SetActive(isCdOver);
        m_WorldInviteBtnGray.SetActive(!isCdOver);
    }

    private void UpdateFriendList(List<FriendService.FriendInfo> friends)
    {
        // Rows are reused by name: row i is looked up under the table and is only taken from the
        // pool, attached and renamed when missing. It is then activated and filled.
        for (int i = 0; i < friends.Count; i++)
        {
            string name = string.Format(m_ItemName, i);
            GameObject item = m_TableObject.FindCom(name);
            if (null == item)
            {
                item = UIPoolManager.Instance.GetUIPrefab(path, ViewID.UI_TeamBattleInviteFirendView);
                UIUtility.AddChildToTarget(m_TableObject, item, false, ViewID.Invaild);
                item.name = name;
            }

            item.SetActive(true);
            TeamBattlePartInviteItem firendItem = item.GetComponent<TeamBattlePartInviteItem>();
            if (null == firendItem)
            {
                // A pooled prefab may lack the item script, so it is added once and then kept when
                // the row is reused.
                firendItem = item.AddComponent<TeamBattlePartInviteItem>();
            }

            firendItem.ShowItem(friends[i]);
        }

        // Rows beyond the list length are hidden, not destroyed, so later updates can reuse them.
        // Example: 5 existing rows and 3 friends show rows 0 to 2 and hide 3 and 4; an empty list
        // hides every row.
        int maxCount = m_TableObject.transform.childCount;
        for (int i = friends.Count; i < maxCount; i++)
        {
            string name = string.Format(m_ItemName, i);
            GameObject item = m_TableObject.FindCom(name);
            if (null != item)
            {
                item.SetActive(false);
            }
        }

        // Asks the UITable to lay out its children again now that rows have been shown or hidden.
        m_TableComponent.repositionNow = true;
    }

    private void UpdateGroupList(List<GroupMemberData> groupMembers)
    {
        // Same reuse scheme as UpdateFriendList on the same rows, so switching tabs refills rows
        // by index with the other list.
        for (int i = 0; i < groupMembers.Count; i++)
        {
            string name = string.Format(m_ItemName, i);
            GameObject item = m_TableObject.FindCom(name);
            if (null == item)
            {
                item = UIPoolManager.Instance.GetUIPrefab(path, ViewID.UI_TeamBattleInviteFirendView);
                UIUtility.AddChildToTarget(m_TableObject, item, false, ViewID.Invaild);
                item.name = name;
            }

            item.SetActive(true);
            TeamBattlePartInviteItem member = item.GetComponent<TeamBattlePartInviteItem>();
            if (null == member)
            {
                member = item.AddComponent<TeamBattlePartInviteItem>();
            }

            member.ShowItem(groupMembers[i]);
        }

        int maxCount = m_TableObject.transform.childCount;
        for (int i = groupMembers.Count; i < maxCount; i++)
        {
            string name = string.Format(m_ItemName, i);
            GameObject item = m_TableObject.FindCom(name);
            if (null != item)
            {
                item.SetActive(false);
            }
        }

        m_TableComponent.repositionNow = true;
    }

}
