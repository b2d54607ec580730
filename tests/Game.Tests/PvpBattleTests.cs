using System.Linq;
using battle;
using GameFramework;
using PeakArena;
using PeakArenaService;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The peak arena's and the team battle's fights in the running game: the challenge, the armies of the
    /// battle server's reply, the fight in the mode's battle view, and the mode's end request and result view.
    /// </summary>
    [Collection("Game")]
    public class PvpBattleTests
    {
        // The peak arena as the server stand-in answers it: the role's own three teams on the main view, the
        // enemy's three teams (each the same army) on the challenge and the enemy's info.
        static void PeakArena(GameSession s, string enemyArmy)
        {
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleAttrData, DataSyn.eSynOpType.UpdateSingle, "{\"heroId\":\"r-player1\",\"fighting\":1200}"));
            s.StepUntil(() => NSGameData.GameData.GetAttrDatabyDataHolder("r-player1") != null && NSGameData.GameData.MainRole.GetMagic() != null);
            s.Socket.SetReply(MsgDef.Command.PeakArena, req =>
            {
                MsgArenaResponse r = new MsgArenaResponse { arenaResultType = eArenaResultType.ARENA_SUCCESS };
                MsgArenaRequest q = ProtoBuf.Serializer.Deserialize<MsgArenaRequest>(new System.IO.MemoryStream(req.body.serialized_content ?? new byte[0]));
                r.arenaData = new ArenaData { userId = q.arenaType == eArenaType.GET_DATA ? "r-player1" : "enemy1", name = "Rival" };
                r.maxChallengeCount = 5;
                r.listInfo.Add(new ArenaInfo { userId = "enemy1", name = "Rival", place = 2 });
                for (int i = 0; i < 3; i++)
                    r.arenaData.teams.Add(new TeamInfo { teamId = i + 1, armyInfo = enemyArmy });
                return r;
            });
        }

        // The peak arena's challenge as a player makes it from the main city (a role of level 30 with a career):
        // the versus entry's middle slot opens the peak arena, its challenge button the choice of enemies
        // (CHANGE_ENEMY_LIST), the enemy's challenge button asks for the enemy (CHALLENGE) and opens the embattle,
        // whose next-team button (twice, to the last of the three teams) shows the fight button; the fight saves
        // the teams (CHANGE_EMBATTLE) and starts the fight (FIGHT_START).
        static void Challenge(GameSession s)
        {
            Assert.True(UICamera.Click(Embattle(s)));
        }

        // The challenge up to the embattle's fight button, which it returns unclicked.
        static GameObject Embattle(GameSession s)
        {
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.SynOp_Update,
                "{\"id\":\"r-player1\",\"careerType\":1,\"level\":30,\"modeId\":1001,\"starLevel\":1}"));
            s.StepUntil(() => NSGameData.GameData.MainRole.Level == 30);
            AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnArena");
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIPVPEntry));
            Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UIPVPEntry).transform.Find("ZhongJian").gameObject));
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIPeakArena));
            Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UIPeakArena).transform.Find("offset/Left/Btn_Dekaron").gameObject));
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIPeakArenaEnemys));
            Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UIPeakArenaEnemys).transform.Find("offset/group/Item0/Btn_Dekaron").gameObject));
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Peak_EmbattleView));
            Transform embattle = UIManager.Instance.GetView(ViewID.Peak_EmbattleView).transform;
            for (int i = 0; i < 2; i++)
                Assert.True(UICamera.Click(embattle.Find("Adapter3/SingleTeamOperate/NextTeamBtn").gameObject));
            return embattle.Find("Adapter3/SingleTeamOperate/ChuZhan").gameObject;
        }

        // The battle server's armies for each round of the series, by the round's position key ("0", "1", ...; the last for any later).
        static void Rounds(GameSession s, params string[][] armies)
        {
            s.Socket.SetReply(MsgDef.Command.BATTLE_SVR_REQ, req =>
            {
                BattleServer.BattleServerRequest q = ProtoBuf.Serializer.Deserialize<BattleServer.BattleServerRequest>(new System.IO.MemoryStream(req.body.serialized_content ?? new byte[0]));
                string[] round = armies[System.Math.Min(int.Parse(q.paraForCopy.posTypeKey), armies.Length - 1)];
                BattleServer.BattleServerResponse r = new BattleServer.BattleServerResponse { resultType = BattleServer.EBattleServerResultType.Success };
                r.myArmyInfo.Add(round[0]);
                r.enemyArmyInfo.Add(round[1]);
                return r;
            });
        }

        // Runs one round of the series to its settling (of the status expected) and the peak result view it opens.
        static void FightRound(GameSession s, BattleEnums.eBattleStatus expected)
        {
            object settled = null;
            System.Action stop = UIEventSystem.UIEventMgr.Register(BattleEnums.eBattleStatus.Settle.ToString(), (type, status) => settled = status);
            try
            {
                s.StepUntil(() => PlayerMgr.Instance.GetPlayerList().Count > 0 && PlayerMgr.Instance.GetMonsterList().Count > 0);
                Assert.Equal(eBattleMode.PVP, BattleInfo.Instance.battleMode);
                // The peak arena's battle view comes up and stays up through the fight, with the round's number on it.
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_Battle_PeakArena), 30, true, false);
                s.Steps(10);
                Assert.True(UIManager.Instance.IsOnShowing(ViewID.UI_Battle_PeakArena));
                Assert.StartsWith("Round ", Label(ViewID.UI_Battle_PeakArena, "Round/CurrentTimes/Label"));
                s.StepUntil(() => settled != null, 120, true, false);
                Assert.Equal(expected, settled);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(expected == BattleEnums.eBattleStatus.Win ? ViewID.PeakResult_Win : ViewID.PeakResult_Lose));
            }
            finally
            {
                stop();
            }
        }

        // The peak arena refuses a fight in its daily close window of the device's local time (PeakArenaCloseCfg.isCloseTime;
        // its table's row: 00:00 to 00:59). The device's clock is put in a zone where it is now the hour given (past noon
        // while a fight runs), whatever the hour the test runs at; the zone is set back after it. In the last ten seconds
        // of an hour it waits for the next, so that the hour set holds while the test's few steps run.
        sealed class DeviceClockAt : System.IDisposable
        {
            readonly string m_Zone = System.Environment.GetEnvironmentVariable("TZ");

            public DeviceClockAt(int hour)
            {
                System.DateTime now = System.DateTime.UtcNow;
                if (now.Minute == 59 && now.Second >= 50)
                    System.Threading.Thread.Sleep(61000 - now.Second * 1000 - now.Millisecond);
                int ahead = (hour - System.DateTime.UtcNow.Hour + 24) % 24;
                if (ahead > 11) ahead -= 24;
                Set("Etc/GMT" + (ahead > 0 ? "-" : "+") + System.Math.Abs(ahead));
            }

            public void Dispose()
            {
                Set(m_Zone);
            }

            static void Set(string zone)
            {
                System.Environment.SetEnvironmentVariable("TZ", zone);
                System.TimeZoneInfo.ClearCachedData();
            }
        }

        static string Label(ViewID view, string path)
        {
            return UIManager.Instance.GetView(view).transform.Find(path).GetComponent<UILabel>().text;
        }

        // Peak arena: the challenge from the main city (Challenge: the enemy chosen, the teams saved) starts the
        // fight (FIGHT_START, then the peak copy 190003 of level type 22 from the battle server with the enemy's
        // id and round key "0") and fights the reply's two armies in PVP mode in the peak arena's battle view. The
        // first win opens the peak win view with the series still open; its next button asks to continue
        // (ARENA_CONTINUE_CHALLENGE) and fights round 2 (key "1"). The second win decides the best of three:
        // COMPLETE_FIGHT goes out with the enemy, the win and both sides' hurt of the rounds fought, and the win
        // view shows the final button.
        [Fact]
        public void PeakArenaChallengeFightsTwoRoundsAndSendsTheFinishOfTheSeries()
        {
            using (new DeviceClockAt(12))
            using (GameSession s = GameSession.InMainCity())
            {
                string ours = ArenaBattleGameTests.Army("r-player1", 1101, 1000, "100101_1", "100102_1");
                string theirs = ArenaBattleGameTests.Army("enemy1", 1102, 800, "100201_1");
                PeakArena(s, theirs);
                Rounds(s, new[] { ours, theirs }, new[] { ours, theirs });

                Challenge(s);
                FightRound(s, BattleEnums.eBattleStatus.Win);
                BattleServer.BattleServerPara first = s.Request<BattleServer.BattleServerRequest>(MsgDef.Command.BATTLE_SVR_REQ).paraForCopy;
                Assert.Equal(190003, first.copyId);
                Assert.Equal("enemy1", first.enemyUserId);
                Assert.Equal("0", first.posTypeKey);
                Assert.Equal(new[] { eArenaType.GET_DATA, eArenaType.CHANGE_ENEMY, eArenaType.CHALLENGE, eArenaType.CHANGE_EMBATTLE, eArenaType.FIGHT_START },
                    s.Requests<MsgArenaRequest>(MsgDef.Command.PeakArena).Select(q => q.arenaType).ToArray());
                Assert.Equal("enemy1", s.Requests<MsgArenaRequest>(MsgDef.Command.PeakArena)[2].userId);
                Assert.False(PeakArenaDataMgr.Data.IsFinal);
                Assert.DoesNotContain(s.Requests<MsgArenaRequest>(MsgDef.Command.PeakArena), q => q.arenaType == eArenaType.COMPLETE_FIGHT);

                GameObject next = UIManager.Instance.GetView(ViewID.PeakResult_Win).transform.Find("offset/WinInfo/ToIndex").gameObject;
                s.StepUntil(() => next.activeInHierarchy);
                Assert.Equal("Next Round", Label(ViewID.PeakResult_Win, "offset/WinInfo/ToIndex/Label"));
                Assert.True(UICamera.Click(next));
                s.StepUntil(() => s.Request<BattleServer.BattleServerRequest>(MsgDef.Command.BATTLE_SVR_REQ).paraForCopy.posTypeKey == "1");
                Assert.Equal(eArenaType.FIGHT_CONTINUE, s.Requests<MsgArenaRequest>(MsgDef.Command.PeakArena).Last(q => q.arenaType != eArenaType.COMPLETE_FIGHT).arenaType);
                FightRound(s, BattleEnums.eBattleStatus.Win);

                MsgArenaRequest finish = s.Request<MsgArenaRequest>(MsgDef.Command.PeakArena);
                Assert.Equal(eArenaType.COMPLETE_FIGHT, finish.arenaType);
                Assert.Equal("enemy1", finish.userId);
                Assert.True(finish.win);
                // Both sides' hurt of the two rounds fought, by team (the third, unfought, is left out).
                Assert.Equal(new uint[] { 1, 2 }, finish.hurtRecord.Select(h => h.teamId).ToArray());
                Assert.All(finish.hurtRecord, h => Assert.True(h.myHurtValue.Single(v => v.heroId == "r-player1").value > 0));
                Assert.All(finish.hurtRecord, h => Assert.Equal("enemy1", h.enemyHurtValue.Single().heroId));
                Assert.Equal("Back", Label(ViewID.PeakResult_Win, "offset/WinInfo/ToIndex/Label"));
                Assert.Equal(new[] { true, true }, PeakArenaDataMgr.Data.GetResult.ToArray());
                Assert.True(PeakArenaDataMgr.Data.IsFinal);
                BattleRun.Leave(s);
            }
        }

        // In the arena's close window (the device's clock at 0:xx) the embattle's fight button is refused with the close
        // window's tip (text 47 with the table's start and end), and the fight is not started (no FIGHT_START).
        [Fact]
        public void PeakArenaRefusesTheFightInItsCloseWindowWithItsTip()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                PeakArena(s, ArenaBattleGameTests.Army("enemy1", 1102, 800, "100201_1"));
                GameObject fight = Embattle(s);
                using (new DeviceClockAt(0))
                {
                    Assert.True(UICamera.Click(fight));
                    s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips));
                }

                Assert.Equal("The peak arena is closed from 00:00 to 00:59",
                    UIManager.Instance.GetView(ViewID.MsgTips).transform.Find("LblContent").GetComponent<UILabel>().text);
                s.Steps(5);
                Assert.DoesNotContain(s.Requests<MsgArenaRequest>(MsgDef.Command.PeakArena), q => q.arenaType == eArenaType.FIGHT_START);
            }
        }

        // The best of three as the peak arena counts its rounds: two wins end it won, two losses end it lost
        // (without a third round), a win each leaves it open, and three rounds without two wins end it lost.
        [Fact]
        public void PeakArenaSeriesIsDecidedByTwoWinsOrTwoLosses()
        {
            System.Func<bool[], BattleState> state = results =>
            {
                PeakArenaDataMgr.PeakArenaData data = new PeakArenaDataMgr.PeakArenaData();
                data.resultList.AddRange(results);
                return data.getBattleState();
            };

            Assert.Equal(BattleState.WIN, state(new[] { true, true }));
            Assert.Equal(BattleState.WIN, state(new[] { false, true, true }));
            Assert.Equal(BattleState.LOSE, state(new[] { false, false }));
            Assert.Equal(BattleState.LOSE, state(new[] { true, false, false }));
            Assert.Equal(BattleState.UNKNOW, state(new[] { true, false }));
            Assert.Equal(BattleState.UNKNOW, state(new bool[0]));
        }

        // The PVP test scene (TestBattlePVPData) starts as BattleTests starts the battle test scenes, and ends so.
        // The PVP test scene with its inputs set apart, side by side: an enemy leader (model 1101, with its magic item
        // 602001, as a leader carries one) and an enemy hero (1102) join the fight with the enemy leader's life,
        // attack, energy and career and the enemy heroes' own, not the player's (whose leader inputs are set, but no
        // player leader is made).
        [Fact]
        public void ThePvpTestSceneGivesTheEnemyLeaderAndHeroesTheirOwnSettings()
        {
            BattleTests.StartScene();
            try
            {
                TestBattlePVPData data = Player.ScenePlayer.BuildScene("TestBattlePVPData").GetComponent<TestBattlePVPData>();
                data.PlayerHP = 900; data.PlayerAttack = 150; data.PlayerSP = 100; data.PlayerCareer = eCareerType.Warrior;
                data.EnemyID = 1101; data.EnemyMagicID = 602001; data.EnemyHP = 3000; data.EnemyAttack = 250; data.EnemySP = 300; data.EnemyCareer = eCareerType.Priest;
                data.EnemyHeroHP = 700; data.EnemyHeroAttack = 120; data.EnemyHeroSP = 200; data.EnemyHeroCareerList[0] = eCareerType.Magican;
                for (int i = 0; i < 600 && PlayerMgr.Instance.GetMonsterList().Count < 2; i++) FrameLoop.Step();

                FightForce leader = PlayerMgr.Instance.GetMonsterList().Single(u => u.ModelId == 1101).fightForceControl.Data;
                FightForce hero = PlayerMgr.Instance.GetMonsterList().Single(u => u.ModelId == 1102).fightForceControl.Data;
                Assert.Equal(new long[] { 3000, 250, (int)eCareerType.Priest }, new long[] { leader.life, leader.physiqueAttack, leader.careerType });
                Assert.InRange(leader.curEnergy, 300, 999);
                Assert.Equal(new long[] { 700, 120, (int)eCareerType.Magican }, new long[] { hero.life, hero.spiritAttack, hero.careerType });
                Assert.InRange(hero.curEnergy, 200, 299);
            }
            finally
            {
                BattleTests.EndScene();
            }
        }

        // The skill boxes of the PVP test scene's fighters. Our hero's (1101) normal attack (100101, a 1 s cooldown)
        // waits its cooldown over the hero's attack speed factor; an ability buff of 1500 attack speed sets it over the
        // faster factor while it lasts, and once the buff ends it is back over the hero's own factor, from the same 1 s.
        // The enemy hero's box, given an enter, a die and a ready auto skill (copies of 100102), then cleared as the magic
        // preview clears its monsters' skills, finds none of them by type or id.
        [Fact]
        public void ThePvpTestScenesSkillBoxesFollowTheAttackSpeedAndClearEverySkill()
        {
            BattleTests.StartScene();
            try
            {
                Player.ScenePlayer.BuildScene("TestBattlePVPData");
                for (int i = 0; i < 600 && PlayerMgr.Instance.GetMonsterList().Count < 1; i++) FrameLoop.Step();
                Character hero = PlayerMgr.Instance.GetPlayerList().Single();
                SkillCfgWraper normal = hero.skillControl.GetSkillBox().GetNormal();
                System.Func<float> cooldown = () =>
                {
                    float waited = 0f;
                    for (normal.ResetCD(); !normal.IsSkillActive(); waited += 0.01f) normal.OnUpdate(0.01f);
                    return waited * hero.fightForceControl.Data.NormalAttackSpeedFactor;
                };
                Assert.Equal(1f, cooldown(), 1);

                BufferCfg cfg = new BufferCfg();
                typeof(BufferCfg).GetField("BuffValue").SetValue(cfg, "Attack Speed_1500|");
                BaseBuff buff = BuffFactory.instance.BufferFactory(eBuffType.INCREASE_ABILITY);
                buff.Init(hero, hero, cfg, new BufferEffect(), 1, eBuffType.INCREASE_ABILITY);
                Assert.Equal(1f, cooldown(), 1);
                buff.DisableBuffer();
                for (int i = 0; i < 30 && !buff.IsInvalid(); i++) { FrameLoop.Step(); buff.OnUpdate(); }
                Assert.True(buff.IsInvalid());
                Assert.Equal(1f, cooldown(), 1);
                Assert.Equal(1f, normal.GetOriginalCDTime());

                Character enemy = PlayerMgr.Instance.GetMonsterList().Single();
                SkillBox box = enemy.skillControl.GetSkillBox();
                foreach (SkillType type in new[] { SkillType.EnterSkill, SkillType.DieSkill, SkillType.AutoSkill })
                    enemy.skillControl.AddSkill(type, new SkillCfgWraper(SkillEffectCfgMgr.Instance.GetById("100102"), SkillCfgHelper.instance.GetCfg("100102_1")));
                box.ActiveAutoSkill();
                box.UpdateCD(0.1f);
                Assert.True(box.IsAutoSkillActive());
                enemy.skillControl.CleanAllSkill();
                foreach (SkillType type in new[] { SkillType.EnterSkill, SkillType.DieSkill, SkillType.AutoSkill })
                    Assert.Null(enemy.skillControl.GetSkillWithType(type));
                Assert.Null(box.GetSkillById("100102"));
            }
            finally
            {
                BattleTests.EndScene();
            }
        }

        // A team member's army as the battle server sends it: the army with its player's name and head.
        static string Member(string army, string name)
        {
            return "{\"playerName\":\"" + name + "\",\"playerHeadImage\":\"h1\"," + army.Substring(1);
        }

        // The team (t9, difficulty 1 against the Ogre King, model 3001) of three members, the role its captain, as
        // the server syncs it; the team battle opened from the exercise entry's tile, as the main view's button
        // opens it, and the boss's icon opening the team view.
        static Transform OpenTeamView(GameSession s)
        {
            string member = "{\"userID\":\"{0}\",\"userStaticTeam\":{\"playerName\":\"{1}\",\"player\":{\"id\":\"{2}\",\"modeId\":1,\"level\":30,\"starLevel\":2}}}";
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.USER_TEAM_BATTLE_DATA, DataSyn.eSynOpType.SynOp_Update,
                "{\"id\":\"r-player1\",\"enimyMap\":{\"1\":\"3001\"},\"teamID\":\"t9\",\"score\":12}"));
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.TB_TEAM_ITEM, DataSyn.eSynOpType.SynOp_Update,
                "{\"teamID\":\"t9\",\"hardID\":\"1\",\"leaderID\":\"r-player1\",\"teamMembers\":[" + string.Join(",",
                    member.Replace("{0}", "r-player1").Replace("{1}", "Hero1").Replace("{2}", "r-player1"),
                    member.Replace("{0}", "r-two").Replace("{1}", "Two").Replace("{2}", "r-two"),
                    member.Replace("{0}", "r-three").Replace("{1}", "Three").Replace("{2}", "r-three")) + "]}"));
            s.StepUntil(() => UserTeamBattleDataHolder.Instance.get() != null && UserTeamBattleDataHolder.Instance.get().TeamID == "t9"
                && TBTeamItemHolder.Instance.get() != null && TBTeamItemHolder.Instance.get().TeamMembers.Count == 3 && NSGameData.GameData.MainRole.GetMagic() != null);
            s.Reply(MsgDef.Command.SYS_PVE, new PveService.PveServiceResponse());
            float lastSend = (float)typeof(PVEEntryLogic).GetField("lastSend", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            s.StepUntil(() => Time.time - lastSend >= 3f);
            AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnExercise");
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIPVEEntry) && s.Count(MsgDef.Command.SYS_PVE) == 1);
            s.Steps(5);
            Assert.True(UICamera.Click(BattleRun.Find(UIManager.Instance.GetView(ViewID.UIPVEEntry).transform, "PveItem_4").gameObject));
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_TeamBattleMainView));
            Assert.True(UICamera.Click(BattleRun.Find(UIManager.Instance.GetView(ViewID.UI_TeamBattleMainView).transform, "Part_OragnizeTeamItem_0").Find("Icon").gameObject));
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_TeamBattleTeamView));
            return UIManager.Instance.GetView(ViewID.UI_TeamBattleTeamView).transform;
        }

        // Team battle: the team view's challenge (a full team of three) asks to go into battle (InBattle
        // with the difficulty, the boss and its wave 1), then asks the battle server for the wave's copy
        // (monster combination 3001_1: copy 180001, level type 8); the reply's three armies, paired with the team's
        // members by their ids, fight the wave's Ogre King (battle 180001_1) until it falls. The win opens the team
        // battle's win view (the members and their hurt) and sends the battle's finish (TB_BATTLE_FINISH with the
        // win, difficulty, boss and wave). The team's id goes out empty in both: the challenge view's data never
        // sets CurTeamID (its own comments say so), left as it is.
        [Fact]
        public void TeamBattleChallengeFightsTheTeamsArmiesAndSendsTheFinish()
        {
            using (GameSession s = GameSession.InMainCity("player1", "Hero1", 30))
            {
                s.Reply(MsgDef.Command.TEAM_BATTLE, new teamBattle.TeamBattleRspMsg { rstType = teamBattle.TBResultType.SUCCESS });
                BattleServer.BattleServerResponse armies = new BattleServer.BattleServerResponse { resultType = BattleServer.EBattleServerResultType.Success };
                armies.myArmyInfo.Add(Member(ArenaBattleGameTests.Army("r-player1", 1101, 1000, "100101_1", "100102_1"), "Hero1"));
                armies.myArmyInfo.Add(Member(ArenaBattleGameTests.Army("r-two", 1101, 1000, "100101_1"), "Two"));
                armies.myArmyInfo.Add(Member(ArenaBattleGameTests.Army("r-three", 1101, 1000, "100101_1"), "Three"));
                s.Reply(MsgDef.Command.BATTLE_SVR_REQ, armies);
                Transform team = OpenTeamView(s);

                object settled = null;
                System.Action stop = UIEventSystem.UIEventMgr.Register(BattleEnums.eBattleStatus.Settle.ToString(), (type, status) => settled = status);
                try
                {
                    Assert.True(UICamera.Click(team.Find("offset/BtnList/BtnDekaron").gameObject));
                    s.StepUntil(() => PlayerMgr.Instance.GetPlayerList().Count > 0 && PlayerMgr.Instance.GetMonsterList().Count > 0);
                    Assert.Equal(8, BattleInfo.Instance.LevelType);
                    // The wave's enemy is the boss the team battle's screens name: the Ogre King (monster 200103) on model 3001.
                    Assert.Equal(new[] { "200103:3001" }, PlayerMgr.Instance.GetMonsterList().Select(m => m.TemplateId + ":" + m.ModelId).ToArray());
                    s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_Battle_TeamBattle));
                    Assert.Equal("Ogre King", UIManager.Instance.GetView(ViewID.UI_Battle_TeamBattle).transform.Find("Round/blue/name").GetComponent<UILabel>().text);
                    Assert.Equal(new[] { "r-player1", "r-two", "r-three" }, TeamBattleBattleViewData.Instance().GetCurData().OwnerArmy.Keys.Select(a => a.Player.RoleBaseInfo.Id).ToArray());
                    s.StepUntil(() => settled != null, 120, true, false);
                    s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_TeamBattleWinView));
                    // The finish goes out as the win view opens; the stand-in reads it on its own thread.
                    s.StepUntil(() => s.Requests<teamBattle.TeamBattleReqMsg>(MsgDef.Command.TEAM_BATTLE).Any(q => q.reqType == teamBattle.TBRequestType.TB_BATTLE_FINISH));
                }
                finally
                {
                    stop();
                }

                Assert.Equal(BattleEnums.eBattleStatus.Win, settled);
                teamBattle.TeamBattleReqMsg fight = s.Requests<teamBattle.TeamBattleReqMsg>(MsgDef.Command.TEAM_BATTLE).Single(q => q.reqType == teamBattle.TBRequestType.InBattle);
                Assert.Equal(new[] { "1", "3001", "1" }, new[] { fight.hardID, fight.loopID, fight.battleTime.ToString() });
                Assert.Equal(180001, s.Request<BattleServer.BattleServerRequest>(MsgDef.Command.BATTLE_SVR_REQ).paraForCopy.copyId);
                teamBattle.TeamBattleReqMsg finish = s.Requests<teamBattle.TeamBattleReqMsg>(MsgDef.Command.TEAM_BATTLE).Single(q => q.reqType == teamBattle.TBRequestType.TB_BATTLE_FINISH);
                Assert.Equal(1, finish.fightResult);
                Assert.Equal(new[] { "1", "3001", "1" }, new[] { finish.hardID, finish.loopID, finish.battleTime.ToString() });
                // The win view lists the team's members by their armies' names with the hurt each dealt: the first
                // member's army fought the wave.
                Transform rows = UIManager.Instance.GetView(ViewID.UI_TeamBattleWinView).transform.Find("Win/HeroList");
                Assert.Equal(new[] { "Hero1", "Two", "Three" }, Enumerable.Range(0, rows.childCount).Select(i => rows.GetChild(i).Find("detail/name").GetComponent<UILabel>().text).ToArray());
                Assert.True(int.Parse(rows.GetChild(0).Find("detail/hurtValue").GetComponent<UILabel>().text) > 0);
                BattleRun.Leave(s);
            }
        }

        // A lost round: the first round lost (our role of 50 life against an enemy of 5000 with the stronger
        // skills) opens the peak lose view, with the series still open (one loss of the two that end it) and no
        // finish sent; the enemy's score counts the round lost and the next round is round 2.
        [Fact]
        public void PeakArenaLostFirstRoundShowsTheLoseViewAndSendsNoFinish()
        {
            using (new DeviceClockAt(12))
            using (GameSession s = GameSession.InMainCity())
            {
                string theirs = ArenaBattleGameTests.Army("enemy1", 1101, 5000, "100101_1", "100102_1");
                PeakArena(s, theirs);
                Rounds(s, new[] { ArenaBattleGameTests.Army("r-player1", 1102, 50, "100201_1"), theirs });

                Challenge(s);
                FightRound(s, BattleEnums.eBattleStatus.Lose);

                Assert.Equal(new[] { false }, PeakArenaDataMgr.Data.GetResult.ToArray());
                Assert.False(PeakArenaDataMgr.Data.IsFinal);
                Assert.Equal(1, PeakArenaDataMgr.Data.PlayerEnemy.WinNum);
                Assert.Equal(0, PeakArenaDataMgr.Data.PlayerSelf.WinNum);
                Assert.Equal(2, PeakArenaDataMgr.Data.ShowBattleNum);
                Assert.DoesNotContain(s.Requests<MsgArenaRequest>(MsgDef.Command.PeakArena), q => q.arenaType == eArenaType.COMPLETE_FIGHT);
                BattleRun.Leave(s);
            }
        }
    }
}
