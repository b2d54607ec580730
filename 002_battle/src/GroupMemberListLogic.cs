/*
 * Opens the guild member list and handles clicks on members. Each public entry point first asks
 * CSharpFunctionToLua whether Lua overrides it; if so, it hands the call over and stops. Show
 * opens GroupMemberListView with InitEvent as its callback, which refreshes the list.
 * MemberClickHandler combines the clicked member, its role template and the player's own group id
 * and name into a ChatRoleInfoData, then opens the role-info view with it.
 */
using System;
using GameFramework;
using UnityEngine;
using ProtoBuf;


/// <summary>
/// 会员列表
/// </summary>
public class GroupMemberListLogic
{
    public static GroupMemberListLogic Instance
    {
        get
        {
            return SingletonPool.Get<GroupMemberListLogic>();
        }
    }

    public static void Show()
    {
        if (CSharpFunctionToLua.Check("GroupMemberListLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupMemberListLogic", "Show");
            return;
        }

        // show calls InitEvent twice: once from the UIManager callback and once with ShowView's
        // return value.
        GroupMemberListView.show(Instance.InitEvent);
    }

    private void InitEvent(GroupMemberListView view)
    {
        // Unity's bool conversion is false for a null or destroyed view, so neither call refreshes
        // a view that is not there.
        if (view)
        {
            view.UpdateView();
        }
    }

    public void MemberClickHandler(string userId)
    {
        if (CSharpFunctionToLua.Check("GroupMemberListLogic", "MemberClickHandler"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupMemberListLogic", "MemberClickHandler", userId);
            return;
        }

        // Clicking the player's own entry does nothing.
        if (NSGameData.GameData.MainRole.UUID.Equals(userId)){
			return;
		}

        // Returns quietly if the holder no longer has this member.
        var member = GroupMemberDataHolder.Instance.getByUserId(userId);
        if (member == null){
            return;
        }

        // The role template is required because careerType comes from it; without it, no panel
        // opens.
        var headDb = CONFIG_role.RoleCfg.GetByKey(member.TemplateId);
        if (headDb == null)
        {
            return;
        }

        var groupId = UserGroupDataHolder.Instance.GetGroupId();
        var groupName = UserGroupDataHolder.Instance.GetGroupName();

        var ins = new ChatRoleInfoData();
        ins.userId = userId;
        ins.userName = member.Name;
        ins.level = member.Level;
        ins.groupId = groupId;
        ins.groupName = groupName;
        ins.headImage = member.HeadId;
        ins.headbox = member.HeadBox;
        ins.careerType = headDb.careerType;
        ins.vipLv = member.VipLevel;
        ins.power = member.Fighting;

        // Gender and fashion are set only when the member has ArmyFashion; otherwise they keep
        // ChatRoleInfoData's defaults.
        if (member.ArmyFashion != null) { // Fashions
            ins.sex = member.ArmyFashion.Gender;
            ins.fashionUsage = new FashionService.FashionUsed {
                SuitId = member.ArmyFashion.SuitId,
                WingId = member.ArmyFashion.WingId,
                PetId = member.ArmyFashion.PetId,
            };
        }

        // Callback handed to the info panel. It closes GroupMainView and then shows the main view.
        ins.switchAction = delegate(){
            UIManager.Instance.CloseView(ViewID.GroupMainView);
            MainViewNewLogic.Instance.ShowMainView();
        };

        ChatRoleInfoLogic.ShowChatRoleInfoView(ins, false);
    }
}
