/*
 * Drives the team-battle challenge screen. Show stores the chosen difficulty, monster and wave in
 * a shared view-data object, then opens the view. Through InitViewEvent it wires the view's
 * buttons, re-saves the player's lineup and registers the view for redraws. The challenge button
 * checks that the team has three members and asks the server to start the fight. It then builds
 * the allied armies, monsters and score reward, hands them to BattleDataMgr, enters the battle and
 * reports each member's slot to the server. Several public entry points first ask
 * CSharpFunctionToLua whether a Lua version exists, and if so they run only that. The instance is
 * kept in SingletonPool, so Show, the view callbacks and later refreshes all share one m_ViewData.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using battle;
using NSGameData;
using System.Linq;
using Table;
public class TeamBattleChallengeLogic
{
    /// <summary>
    /// Shared with the view through Register and Fire, and with other classes through
    /// GetCurViewData. One object lives as long as the singleton, and each Show overwrites its
    /// difficulty, wave and monster.
    /// </summary>
    TeamBattleChallengeViewData m_ViewData = new TeamBattleChallengeViewData();
    public TeamBattleChallengeLogic()
    {

    }

    /// <summary>
    /// Returns the pooled instance, so static Show and the instance callbacks act on the same
    /// state.
    /// </summary>
    public static TeamBattleChallengeLogic Instance()
    {
        return SingletonPool.Get<TeamBattleChallengeLogic>();
    }

    public static void Show(KeyValuePair<string, string> curInfo, int curWave)
    {
		// When a Lua version of Show is registered, it handles the call completely and the C# path
		// below is skipped.
		if (CSharpFunctionToLua.Check("TeamBattleChallengeLogic", "Show"))
		{
			CSharpFunctionToLua.CallLuaFunction("TeamBattleChallengeLogic", "Show", curInfo, curWave);
			return;
		}

        // curInfo.Key is taken as the difficulty id and curInfo.Value as the monster id. They must
        // be stored before the view opens, because InitViewEvent reads them.
        Instance().SetViewData(curInfo.Key, curInfo.Value, curWave);
        TeamBattleChallengeView.show(Instance().InitViewEvent);
    }

    void InitViewEvent(TeamBattleChallengeView view)
    {
        // The show helper can pass the view both from its load callback and from its direct return
        // value. Unity's object check skips a null or destroyed view.
        if (view)
        {
            view.SetViewHideEvent(OnHideViewEvent);
            view.SetShowViewEvent(OnShowViewEvent);
            view.SetClickLeaveEvent(ClickLeaveEvent);//点击离开
            view.SetChallengeEvent(ClickChallengeEvent);
            view.SetAdjustEvent(ClickAdjustEvent);

            // Each time the view is initialised, the lineup is re-sent to the server before the
            // ids are published and the view is drawn.
            ResetFightHero();
            // Publishes the difficulty, wave, team and monster ids to TeamBattleModulesData.
            // ClickChallengeEvent later reads MonsterID and CurWave back from there to find the
            // score reward.
            TeamBattleModulesData.Instance().SetModuleBossId(this.m_ViewData.HardID, this.m_ViewData.WaveCount, this.m_ViewData.CurTeamID, this.m_ViewData.MonsterID);
            // Register must come before Fire, because the monitor that Fire uses is created inside
            // Register. Registering again replaces the previous view's callback.
            this.m_ViewData.Register(view.UpdateView);
            this.m_ViewData.Fire();
        }
    }
    /// <summary>
    /// 更新阵容
    /// </summary>
    void ResetFightHero()
    {
        // The lookup takes the copy lineup (type copy, key "copy"). If it returns null, the saved
        // lineup has no heroes and keeps only the magic id.
        EmbattlePositionInfo embults = GameData.Instance.GetEmbattlePositionInfo((int)BattleCommon.eBattlePositionType.copy, "copy");//查找默认阵容
        // The main role's magic id is sent even when the lineup holds no heroes.
        string magicId = GameData.MainRole.GetMagic().id;
        List<string> heroIdList = new List<string>();
        List<EmbattleHeroPosition> heroIdAndPosList = new List<EmbattleHeroPosition>();//用于排序
        if (embults != null && embults.PosList != null)
        {
            for (int k = 0; k < embults.PosList.Count; k++)
            {
                // The main role is excluded here, so only the other heroes go into the hero id
                // list.
                if (embults.PosList[k].HeroId == GameData.MainRole.UUID) continue;

                EmbattleHeroPosition ehp = new EmbattleHeroPosition(embults.PosList[k].HeroId, embults.PosList[k].Pos);
                heroIdAndPosList.Add(ehp);
            }
        }

        // Sorts ascending by slot: positions 5, 2 and 7 come out as 2, 5, 7. Hero ids are
        // therefore sent in slot order, without their positions.
        heroIdAndPosList.Sort((EmbattleHeroPosition e1, EmbattleHeroPosition e2) =>
            {
                return e1.Pos - e2.Pos;
            });

        for (int i = 0; i < heroIdAndPosList.Count; i++)
        {
            heroIdList.Add(heroIdAndPosList[i].HeroId);
        }

        teamBattle.TeamBattleReqMsg infoMsg = new teamBattle.TeamBattleReqMsg();
        infoMsg.reqType = teamBattle.TBRequestType.SaveArmy;

        // The magic id and the ordered hero ids are serialised to JSON and sent as a SaveArmy
        // request; the reply only logs.
        TBArmyHerosInfo heroinfo = new TBArmyHerosInfo(magicId, heroIdList);
        string strInfo = DataSynHelper.ToJson(heroinfo);
        infoMsg.armyHeros = strInfo;
        NetMsg_TeamBatlle.SendSaveTeamInfo(infoMsg, () =>
            {
                GameDebug.Log("进入挑战界面初始化阵容成功");
            });
    }

    void OnShowViewEvent(TeamBattleChallengeView view)
    {
        // The synced team state decides whether the screen may stay open.
        UserTeamBattleData curData = UserTeamBattleDataHolder.Instance.get();
        if(string.IsNullOrEmpty(curData.TeamID))
        {
            GameDebug.Log("showview时获得的同步数据UserTeamBattleData的TeamID为空，关闭界面");
            // Closing does not return, so the redraw and the entry notice below still run
            // afterwards.
            if (view)
            {
                GameFramework.UIManager.Instance.CloseView(view, null);
            }
        }
        m_ViewData.Fire();
        // Tells the server that the player has entered this view; the reply is ignored.
        NetMsg_TeamBatlle.SendEntryView(() => { });
    }

    void OnHideViewEvent(TeamBattleChallengeView view)
    {
        if (view)
        {
            GameFramework.UIManager.Instance.CloseView(view, null);
        }
    }

    //调整阵容事件
    void ClickAdjustEvent()
    {
        // The embattle view is opened with a newly constructed CopyCfg, not one looked up from a
        // table.
        CopyCfg copyCfg = new CopyCfg();
        TeamBattleEmbattleLogic.ShowView(copyCfg);
    }

    public void ClickLeaveEvent(TeamBattleChallengeView view)
    {
		if (CSharpFunctionToLua.Check("TeamBattleChallengeLogic", "ClickLeaveEvent"))
		{
			CSharpFunctionToLua.CallLuaFunction("TeamBattleChallengeLogic", "ClickLeaveEvent", view);
			return;
		}

		// Asks for confirmation with the text from config entry 968; leaving happens only from the
		// right button.
		UIMsgBox box_view = UIMsgBox.Show(CodeChineseHelper.instance.GetCfg("968").Text);
        box_view.SetRightBtnClickedDelegate((GameObject a) =>
        {
            // The box is closed first, then LEAVE_TEAM carries the current team and difficulty
            // ids. The challenge view closes only when the server replies.
            GameFramework.UIManager.Instance.CloseView(box_view, null);
            teamBattle.TeamBattleReqMsg leaveMsg = new teamBattle.TeamBattleReqMsg();
            leaveMsg.reqType = teamBattle.TBRequestType.LEAVE_TEAM;
            leaveMsg.teamID = m_ViewData.CurTeamID;
            leaveMsg.hardID = m_ViewData.HardID;
            NetMsg_TeamBatlle.SendLeaveTeam(leaveMsg, () => { GameFramework.UIManager.Instance.CloseView((GameFramework.View)view, null); });
        });
    }

    //点击挑战后判断是否在组队，，，点击挑战发送Request_InBattle消息(同时发送4v4对战的数据给服务器)
    public void ClickChallengeEvent()
    {
		if (CSharpFunctionToLua.Check("TeamBattleChallengeLogic", "ClickChallengeEvent"))
		{
			CSharpFunctionToLua.CallLuaFunction("TeamBattleChallengeLogic", "ClickChallengeEvent");
			return;
		}

        List<StaticMemberTeamInfo> infos = TBTeamItemHolder.Instance.get().TeamMembers;
        // A fight needs at least three team members. With fewer, the text from config 969 is shown
        // and nothing is sent.
        if (infos.Count < 3)
        {
            UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("969").Text);
            return;
        }
        teamBattle.TeamBattleReqMsg reqMsg = new teamBattle.TeamBattleReqMsg();
        reqMsg.reqType = teamBattle.TBRequestType.InBattle;
        reqMsg.teamID = m_ViewData.CurTeamID;
        reqMsg.hardID = m_ViewData.HardID;
        // The monster id travels as loopID and the wave count as battleTime.
        reqMsg.loopID = m_ViewData.MonsterID;
        reqMsg.battleTime = m_ViewData.WaveCount;

        NetMsg_TeamBatlle.SendInBattle(reqMsg, (List<string> str1) =>
        {
            // Combination configs are keyed by monster id and wave joined with an underscore, so
            // monster 1001 on wave 2 gives 1001_2. A missing combination or copy config logs an
            // error and stops before entering battle.
            string cfgId = m_ViewData.MonsterID + "_" + m_ViewData.WaveCount;
            TBMonsterCombinationCfg monsterCombinationCfg = TBMonsterCombinationCfgHelper.instance.GetCfg(cfgId);
            if (monsterCombinationCfg == null)
            {
                GameDebug.LogError("在TBMonsterCombinationCfg 中找不到id为 :" + cfgId + "的字段。。。。");
                return;
            }
            CopyCfg m_CopyCfg = CopyCfgHelper.Instance.GetCopyCfg(monsterCombinationCfg.CopyId);
            if (m_CopyCfg == null)
            {
                GameDebug.LogError("在CopyCfg 中找不到id为 :" + monsterCombinationCfg.CopyId + "的字段。。。。");
                return;
            }

            BattleServer.BattleServerPara para = new BattleServer.BattleServerPara();
            para.copyId = m_CopyCfg.levelID;
            // The battle server receives the copy's level id and the default position key.
            para.posTypeKey = "default";

            //进入战斗准备。。。

            BattleDataMgr.Instance.RequestEnterBattle(m_CopyCfg, para, (battleType, myArmyInfo, enemyArmyInfo) =>
            {

                List<ArmyInfo> armyInfos = new List<ArmyInfo>();

                // Each entry is a JSON string. Entries that fail to parse are logged and dropped,
                // so armyInfos can be shorter than myArmyInfo.
                for (int i = 0; i < myArmyInfo.Count; i++)
                {
                    ArmyInfo info = ArmyInfo.fromJson(myArmyInfo[i]);
                    if (info != null)
                    {
                        armyInfos.Add(info);
                    }
                    else
                    {
                        Debug.LogError("创建服务器的json字符串ArmyInfo失败，，，" + myArmyInfo[i]);
                    }
                }//为了统一数据结构

                // Player ids are collected in team order, skipping empty slots. An index in
                // userIDs therefore counts occupied slots only, and the position string below
                // relies on those indexes.
                List<string> userIDs = new List<string>();
                List<StaticMemberTeamInfo> teamInfos = TBTeamItemHolder.Instance.get().TeamMembers;
                for (int j = 0; j < teamInfos.Count; j++)
                {
                    if (teamInfos[j] != null)
                    {
                        userIDs.Add(teamInfos[j].UserStaticTeam.Player.Id);
                    }
                }
                Dictionary<ArmyInfo, bool> myDic = new Dictionary<ArmyInfo, bool>();

                //通过服务器推送过来的userid获得本地的武将列表

                //将武将列表和user进行配对，得到
                for (int m = 0; m < userIDs.Count; m++)
                {
                    for (int n = 0; n < armyInfos.Count; n++)
                    {
                        if (userIDs[m] == armyInfos[n].Player.RoleBaseInfo.Id)
                        {
                            myDic.Add(armyInfos[n], false);
                            break;
                        }
                    }
                }



                //通过求得的Dictionary绑定显示数据

                TeamBattleBattleViewData.Instance().Clear();
                // The battle view data receives the paired armies and the monster list built from
                // the same combination config.
                TeamBattleBattleViewData.Instance().SetViewData(myDic, GetMonsterInfo(monsterCombinationCfg));

                // The score reward is looked up from the module data's monster and wave rather
                // than from m_ViewData. Without a matching config, the reward is 0.
                TeamBattleModulesData curData = TeamBattleModulesData.Instance().GetCurData();
                string monsterId = curData.MonsterID + "_" + curData.CurWave;
                TBMonsterCombinationCfg scoreCfg = TBMonsterCombinationCfgHelper.instance.GetCfg(monsterId);
                int val = 0;
                if (scoreCfg != null)
                {
                    val = scoreCfg.ScoreGain;
                }
                TagItemInfo score = new TagItemInfo();
                score.itemID = (int)PropertyEnumType.TeamBattleScore;
                score.itemNum = val;

                // The score is appended to BattleInfo's item list as a TeamBattleScore entry
                // before the battle is set up.
                BattleInfo.Instance.m_ItemList.Add(score);

                // All setters run before EnterBattle, so the battle starts with its view data,
                // copy, roles and enemies already in place; the battle items are set to null.
                BattleDataMgr.Instance.SetTeamBattleBattleViewData(TeamBattleBattleViewData.Instance().GetCurData());
                BattleDataMgr.Instance.SetBattleData(m_CopyCfg, battleType);
                BattleDataMgr.Instance.SetBattleItem(null);
                List<ArmyInfo> battleRoleData = myDic.Keys.ToList();
                BattleDataMgr.Instance.SetBattleRoleData(battleRoleData);
                BattleDataMgr.Instance.SetBattleEnemyData(enemyArmyInfo);
                BattleDataMgr.Instance.EnterBattle(m_CopyCfg.levelID);

                //告诉对方队员，本方战场数据

                TBTeamItem teamInfo = TBTeamItemHolder.Instance.get();
                if (teamInfo == null || teamInfo.TeamMembers == null)
                {
                    GameDebug.LogError("队伍信息同步为空。。。");
                    return;
                }
                // Builds one UserID&index| entry for each member whose player id appears in
                // userIDs, where index is its place in userIDs. Two members at places 0 and 1 give
                // U1&0|U2&1|.
                string memPos = string.Empty;
                foreach (var item in teamInfo.TeamMembers)
                {
                    for (int i = 0; i < userIDs.Count; i++)
                    {
                        if (userIDs[i] == item.UserStaticTeam.Player.Id)
                        {
                            string unitPos = item.UserID + "&" + i+"|";

                           
                            
                            memPos += unitPos;
                        }
                    }
                }

                teamBattle.TeamBattleReqMsg enemyPosMsg = new teamBattle.TeamBattleReqMsg();
                enemyPosMsg.teamID = m_ViewData.CurTeamID;
                enemyPosMsg.hardID = m_ViewData.HardID;
                enemyPosMsg.loopID = m_ViewData.MonsterID;
                enemyPosMsg.battleTime = m_ViewData.WaveCount;
                enemyPosMsg.memPos = memPos;
                enemyPosMsg.reqType = teamBattle.TBRequestType.SAVE_MEMBER_POSITION;
                // Sent after EnterBattle has already been called; the reply only logs the string.
                NetMsg_TeamBatlle.SendSaveTeamPos(enemyPosMsg, ()=>
                    {
                        GameDebug.Log("队伍位置保存成功 ，字符串为：" + memPos);
                    });

            });

            

        });




    }

    /// <summary>
    /// Returns null for a null config; otherwise returns up to three entries, in MonsterTeam1 to
    /// MonsterTeam3 order.
    /// </summary>
    List<MonsterInfo> GetMonsterInfo(TBMonsterCombinationCfg cfg)
    {
        if(cfg == null)return  null;
        List<MonsterInfo> monsters = new List<MonsterInfo>();
        List<string> monsterIds = new List<string>();
        if (!string.IsNullOrEmpty(cfg.MonsterTeam1))
        {
            monsterIds.Add(cfg.MonsterTeam1);
        }
        if (!string.IsNullOrEmpty(cfg.MonsterTeam2))
        {
            monsterIds.Add(cfg.MonsterTeam2);
        }
        if (!string.IsNullOrEmpty(cfg.MonsterTeam3))
        {
            monsterIds.Add(cfg.MonsterTeam3);
        }
        List<string> para = new List<string>();
        foreach (string item in monsterIds)
        {
            // Only the first enemy of each battle config is shown. A missing battle or monster
            // config skips that team without a log, so the list can end up empty.
            Battle battleCfg = BattleHelper.instance.GetCfg(item);
            if (battleCfg != null)
            {
                Monster monster = battle.MonsterCfgMgr.Instance.GetById(battleCfg.Enemy_1);
                if (monster != null)
                {

                    MonsterInfo info = new MonsterInfo(monster.name, battleCfg, monster.imageName, monster.level, monster.qualityId, monster.starLevel);
                    monsters.Add(info);
                }
            }
        }
        return monsters;
    }

    /// <summary>
    /// Builds an ArmyInfo from the local player's team member entry: the main role first, with full
    /// life and zero energy, then each of that member's static heroes found in the local hero list.
    /// Returns null when the team is empty or the main role is not among its members.
    /// </summary>
    ArmyInfo GetMyArmyInfo()
    {
        ArmyInfo fr = null;
        List<CurAttrData> attrDatas = new List<CurAttrData>();
        List<tagRoleData> roleDatas = new List<tagRoleData>();
        List<string> infos = new List<string>();

        TBTeamItem curTeamInfo = TBTeamItemHolder.Instance.get();
        if (curTeamInfo == null || curTeamInfo.TeamMembers == null || curTeamInfo.TeamMembers.Count == 0)
        {
            GameDebug.LogError("当前成员数据为空。。。");
            return null;
        }

        List<tagRoleData> herolist = GameData.Instance.getAllHeroList().ToList();

        for (int i = 0; i < curTeamInfo.TeamMembers.Count; i++)
        {
            if (curTeamInfo.TeamMembers[i] == null) continue;
            // Members are matched to the local player by UserId, not by role UUID.
            if (curTeamInfo.TeamMembers[i].UserID == GameData.MainRole.UserId)
            {
                CurAttrData mainRoleAttr = new CurAttrData();
                mainRoleAttr.Id = GameData.MainRole.UUID;
                mainRoleAttr.MaxEnergy = GameData.MainRole.Energy;
                mainRoleAttr.CurEnergy = 0;
                mainRoleAttr.MaxLife = GameData.MainRole.Life;
                mainRoleAttr.CurLife = GameData.MainRole.Life;
                roleDatas.Add(GameData.MainRole);
                attrDatas.Add(mainRoleAttr);
                Dictionary<string, int> posDic = curTeamInfo.TeamMembers[i].HeroPosMap;
                for (int j = 0; j < curTeamInfo.TeamMembers[i].UserStaticTeam.HeroList.Count; j++)
                {

                    for (int k = 0; k < herolist.Count; k++)
                    {
                        if (curTeamInfo.TeamMembers[i].UserStaticTeam.HeroList[j].Id == herolist[k].UUID)
                        {

                            // A hero without a saved position keeps whatever Position it already
                            // had. Roles, attributes and ids are added together, so roleDatas and
                            // attrDatas stay aligned entry by entry.
                            if (posDic.ContainsKey(herolist[k].UUID))
                            {
                                herolist[k].Position = posDic[herolist[k].UUID];
                            }

                            roleDatas.Add(herolist[k]);
                            attrDatas.Add(curTeamInfo.TeamMembers[i].UserStaticTeam.HeroList[j].CurAttrData);
                            infos.Add(herolist[k].UUID);
                        }
                    }
                }


                //创建多玩家使用的ArmyInfo
                fr = ArmyInfoHelper.BuildArmy(roleDatas, attrDatas);
                return fr;
            }
        }
        return null;
    }

    /// <summary>
    /// Stores the given ids in the shared view data. A synced team item with a different difficulty
    /// is only logged, and the given hardId is still used.
    /// </summary>
    void SetViewData(string hardId, string monsterId, int curWave)
    {
        UserTeamBattleData me = UserTeamBattleDataHolder.Instance.get();
        TBTeamItem other = TBTeamItemHolder.Instance.get();
        List<StaticMemberTeamInfo> infos = new List<StaticMemberTeamInfo>();
        // other.TeamMembers is read only when the team item exists. The padded list is not used
        // afterwards.
        if (other != null)
        {
            infos = new List<StaticMemberTeamInfo>(other.TeamMembers);
        }
        for (int i = infos.Count; i < 3; i++)
        {
            infos.Add(null);
        }
        if (other != null && other.HardID != hardId)
        {
            GameDebug.Log("进入的难度的id不是同步数据来允许允许进入的id ，分别为 ;" + other.HardID + "   ....." + hardId);
        }
        // The argument order here is difficulty, wave, monster, which differs from this method's
        // own parameter order.
        m_ViewData.SetViewData(hardId, curWave, monsterId);
    }

    /// <summary>
    /// Redraws from the stored view data; userId does not affect the result.
    /// </summary>
    public void RefreshViewData(string userId)
    {
        m_ViewData.Fire();
    }

    public void MemberChangeFreshViewData(string userName = null)
    {
		// A registered Lua version replaces the whole refresh below.
		if (CSharpFunctionToLua.Check("TeamBattleChallengeLogic", "MemberChangeFreshViewData"))
		{
			CSharpFunctionToLua.CallLuaFunction("TeamBattleChallengeLogic", "MemberChangeFreshViewData", userName);
			return;
		}

        TBTeamItem cur = TBTeamItemHolder.Instance.get();
        if (cur != null)
        {
            // Refreshes only when a team item exists and the view registered under
            // UI_TeamBattleTeamView, the id this challenge view is shown with, is currently
            // showing.
            GameFramework.View teamBattleView = GameFramework.UIManager.Instance.GetView(ViewID.UI_TeamBattleTeamView);
            if (null != teamBattleView && teamBattleView.IsOnShowing)
            {
                if (cur.TeamMembers != null)
                {
                    m_ViewData.Fire();
                    // A non-null name also shows a join tip with the name highlighted.
                    if (userName != null)
                    {
                        UIMsgTips.Show(string.Format("player [FF7200]{0}[-] Joined the team", userName));
                    }
                }
                else
                {
                    GameDebug.LogError("组队数据错误。。。。。");
                    return;
                }
            }
        }
    }
   
    /// <summary>
    /// Static access to the singleton's view data, for callers outside this class.
    /// </summary>
    public static TeamBattleChallengeViewData GetCurViewData()
    {
        return Instance().m_ViewData;
    }

 
}
