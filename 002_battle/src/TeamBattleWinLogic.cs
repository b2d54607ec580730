/*
 * Builds the team-battle victory screen. Show first fetches the friend list. SetViewData then
 * builds one row per own-side army from the team holder, the battle's damage results and the fight
 * view's invite state, and stores the rows in TeamBattleWinViewData. Once the view opens,
 * InitViewEvent registers UpdateView and fires it. Show and AddFriendSuccess hand off to Lua when
 * a Lua function of that name is registered.
 */
using FriendService;
using GameFramework;
using System.Collections.Generic;
using UnityEngine;

public class TeamBattleWinLogic
{
    TeamBattleWinViewData m_ViewData = new TeamBattleWinViewData();

    /// <summary>
    /// Shared instance from SingletonPool. Show and the row items reach the same data through it.
    /// </summary>
    public static TeamBattleWinLogic Instance()
    {
        return SingletonPool.Get<TeamBattleWinLogic>();
    }

    public static void Show()
    {
        if (CSharpFunctionToLua.Check("TeamBattleWinLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("TeamBattleWinLogic", "Show");
            return;
        }

        //先拿到好友列表
        FriendRequest request = new FriendRequest();
        request.requestType = EFriendRequestType.ET_GetFirendList;
        // Runs when the friend list reply arrives. The data is stored before the view opens, so
        // InitViewEvent fires with complete rows.
        System.Action<int, int, FriendResponse> recvDetailMessage = (int arg1, int arg2, FriendResponse recvMsg) =>
        {
            Instance().SetViewData(recvMsg.list);
            TeamBattleWinView.show(Instance().InitViewEvent);
        };
        RequestSender.SendMessage<FriendRequest, FriendResponse>(MsgDef.Command.FRIEND_CMD_TOGATE, request, recvDetailMessage, null);
    }

    /// <summary>
    /// A null or destroyed view is ignored. When a view is present, its next button is wired to go
    /// home and its content is built from the stored data.
    /// </summary>
    void InitViewEvent(TeamBattleWinView view)
    {
        if (view)
        {
            view.SetViewHideEvent(OnHideViewEvent);
            m_ViewData.Register(view.UpdateView);
            m_ViewData.Fire();
        }
    }

    void SetViewData(List<FriendInfo> friends)
    {
        //出战玩家ID
        List<StaticMemberTeamInfo> ownerTeam = TBTeamItemHolder.Instance.get().TeamMembers;
        string selfID = NSGameData.GameData.MainRole.UserId;
        Dictionary<string, string> userIDBuff = new Dictionary<string, string>();
        foreach (StaticMemberTeamInfo team in ownerTeam)
        {
            // Maps player role ID to user ID. Dictionary.Add throws if two members share a player
            // ID.
            userIDBuff.Add(team.UserStaticTeam.Player.Id, team.UserID);
        }

        //构造独立数据buff
        TeamBattleBattleViewData battleData = TeamBattleBattleViewData.Instance().GetCurData();
        //从BattleResultLogic clearingData数据获取伤害数据

        Dictionary<string, int> uuidHurtValue = GetBattleHurtValue();

        battle.TeamBattleFightView teamView = UIManager.Instance.GetView(ViewID.UI_Battle_TeamBattle) as battle.TeamBattleFightView;
        // Stays null when the fight view is not open, and then no row is marked invited.
        Dictionary<string, bool> curInviteState = null;
        if(null != teamView)
        {
            curInviteState = teamView.GetCurInviteState();
        }
  

        List<TeamBattleArmyWinDetail> ownerArmy = new List<TeamBattleArmyWinDetail>();
        // For each own army, damage is the player's total plus the totals of its heroes. For
        // example, a player with 500 and heroes with 300 and 200 gives 1000. An army missing from
        // the team holder is only logged and gets no row.
        foreach (KeyValuePair<ArmyInfo, bool> pairs in battleData.OwnerArmy)
        {
            TeamBattleArmyWinDetail detailInfo = new TeamBattleArmyWinDetail();
            detailInfo.isFriend = false;
            detailInfo.isInvite = false;
            detailInfo.isMe = false;
            detailInfo.curArmy = pairs.Key;

            if (userIDBuff.ContainsKey(pairs.Key.Player.RoleBaseInfo.Id))
            {
                string userID = userIDBuff[pairs.Key.Player.RoleBaseInfo.Id];
                int hurtValue = 0;
                if (uuidHurtValue.ContainsKey(pairs.Key.Player.RoleBaseInfo.Id))
                {
                    hurtValue += uuidHurtValue[pairs.Key.Player.RoleBaseInfo.Id];
                }

                if (pairs.Key.HeroList != null)
                {
                    foreach (ArmyHero hero in pairs.Key.HeroList)
                    {
                        if (uuidHurtValue.ContainsKey(hero.RoleBaseInfo.Id))
                        {
                            hurtValue += uuidHurtValue[hero.RoleBaseInfo.Id];
                        }
                    }
                }
                detailInfo.userID = userID;
                detailInfo.hurtValue = hurtValue;

                // The self row skips the friend and invite checks and keeps both flags false.
                if (userID == selfID)
                {
                    detailInfo.isMe = true;
                    ownerArmy.Add(detailInfo);
                }
                else
                {
                    foreach (FriendInfo friend in friends)
                    {
                        if (friend.userId == userID)
                        {
                            detailInfo.isFriend = true;
                            break;
                        }
                    }
                    if(null != curInviteState &&  curInviteState.ContainsKey(pairs.Key.Player.RoleBaseInfo.Id) && curInviteState[pairs.Key.Player.RoleBaseInfo.Id])
                    {
                        detailInfo.isInvite = true;
                    }
                    ownerArmy.Add(detailInfo);
                }
            }
            else
            {
                GameDebug.LogError(string.Format("TBTeamItemHolder中不包含PlayerId为{0}的数据", pairs.Key.Player.RoleBaseInfo.Id));
            }
        }

        m_ViewData.SetViewData(friends, ownerArmy);
    }

    /// <summary>
    /// Sums damage per uuid over our-side entries only. Each value goes through (int) before it is
    /// added.
    /// </summary>
    Dictionary<string, int> GetBattleHurtValue()
    {
        Dictionary<string, int> ownHurtValue = new Dictionary<string, int>();

        List<HurtValue> hurtValues = BattleResultLogicMgr.clearingData.hurtValues;
        foreach (HurtValue value in hurtValues)
        {
            if (value.m_Camp != BattleCommon.ePlayerCamp.OurSide)
                continue;

            if (!ownHurtValue.ContainsKey(value.uuid))
            {
                ownHurtValue.Add(value.uuid, (int)value.value);
            }
            else
            {
                ownHurtValue[value.uuid] += (int)value.value;
            }
        }

        return ownHurtValue;
    }

    /// <summary>
    /// Fired by the next button; it returns to the main scene.
    /// </summary>
    void OnHideViewEvent(TeamBattleWinView view)
    {
        MainCityOpenWindow.BackMainSceen(null);
    }

    public void AddFriendSuccess(string userId)
    {
        if (CSharpFunctionToLua.Check("TeamBattleWinLogic", "AddFriendSuccess"))
        {
            CSharpFunctionToLua.CallLuaFunction("TeamBattleWinLogic", "AddFriendSuccess", userId);
            return;
        }


        // This is the same list object the view data holds, so setting isInvite here changes the
        // stored rows.
        List<TeamBattleArmyWinDetail> ownerArmy = m_ViewData.OwnerArmy;
        foreach (TeamBattleArmyWinDetail info in ownerArmy)
        {
            // Only the first row with that user ID is updated.
            if (info.userID == userId)
            {
                info.isInvite = true;

                TeamBattleWinView m_View = UIManager.Instance.GetView(ViewID.UI_TeamBattleWinView) as TeamBattleWinView;
                if (m_View)
                {
                    m_View.UpdateFriendState(ownerArmy);
                }

                break;
            }
        }
    }
}
