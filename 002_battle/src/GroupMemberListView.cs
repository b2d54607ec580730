/*
 * Popup that lists every member held by GroupMemberDataHolder in a UITable, using one
 * Part_GuildMember cell from the pool per member. Its close button closes the view. UpdateView
 * runs on every show and also when GroupMemberListLogic refreshes the view. It binds each cell's
 * data and routes the cell's click to GroupMemberListLogic.MemberClickHandler.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;
using ProtoBuf;

/// <summary>
/// 工会成员列表
/// </summary>
public class GroupMemberListView : UIBaseView
{
    private GameObject hideViewBtn;
    private GameObject m_TableObject;
    private UITable m_TableComponent;

    private string cellPrefab = "Assets/UIPrefab/MainCity/GuildSystem/Part_GuildMember.prefab";

    public static void show(Action<GroupMemberListView> viewEvent)
    {
        // viewEvent receives the view from the show callback and again from ShowView's return
        // value. It may therefore run twice, and may receive null.
        var instance = UIManager.Instance.ShowView<GroupMemberListView>(ViewID.UI_GuildMemberView, delegate(View baseView)
        {
            viewEvent(baseView as GroupMemberListView);
        });
        viewEvent(instance);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        var content = gameObject.FindCom("offset");
        hideViewBtn = content.FindCom("BtnClose");
        m_TableObject = content.FindCom("Scroll View/Table");
        m_TableComponent = m_TableObject.GetComponent<UITable>();

        UIEventListener.Get(hideViewBtn).onClick = delegate(GameObject a)
        {
            // Closes by this view's own ID, so the same handler works whatever ID it was opened
            // with.
            UIBaseView.uiManager.CloseView(this.ID);
        };
    }

    public void UpdateView()
    {
        List<GroupMemberData> allMembers = GroupMemberDataHolder.Instance.getList();
        // UpdateContainer is told the list's own count, so the table fills one cell per member,
        // created from the pooled prefab.
        m_TableComponent.UpdateContainer<GroupMemberData, GroupMemberInfoComp>(allMembers, allMembers.Count,
            UIPoolManager.Instance.GetUIPrefab(cellPrefab, ViewID.UI_GuildMemberView),
            delegate(GroupMemberData member, GroupMemberInfoComp item)
            {
                item.UpdateWithData(member);
                // SetClickAction replaces the cell's onClick, so refreshing many times does not
                // stack handlers.
                item.SetClickAction(GroupMemberListLogic.Instance.MemberClickHandler);
            });
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        UpdateView();
    }
}
