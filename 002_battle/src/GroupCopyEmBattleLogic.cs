/*
 * Runs the lineup screen for a group copy level. ShowView first checks for a Lua override and, if
 * there is none, sets up the shared instance and stores the level config, the ready countdown and
 * the attack buff. It then starts a countdown that closes the view and shows a tip when time runs
 * out. When the player confirms, BeginBattleCallback may warn about unfilled slots first.
 * RequestCopyBattle then asks the server to open the fight and, on success, enters battle with
 * this screen's position key. The battle-start callback parses the server's monster JSON, hands it
 * to GroupCopyBattleHelper with the UUIDs of every selected role after the first, and subscribes a
 * time-up tip.
 */
using System.Collections.Generic;
using System;
using GameFramework;
using GroupCopyBattle;
using battle;
using UIWidgets;
using GroupCopyCmd;
using NSGameData;
public class GroupCopyEmBattleLogic : EmbattleBaseLogic
{
    /// <summary>
    /// Single shared instance. ShowView calls Init on it and then overwrites the buff, config and
    /// ready time, so values from an earlier showing are replaced rather than kept.
    /// </summary>
    static GroupCopyEmBattleLogic m_EmBattleLogic = new GroupCopyEmBattleLogic();
    /// <summary>
    /// Holds the handle returned by UIEventMgr.Register for the TIME_UP listener. RequestCopyBattle
    /// passes the previous value through DoOnceNull before storing a new registration.
    /// </summary>
    Action showTimeOutAction;
    /// <summary>
    /// buff is read as a percentage, because formatBuff2Hero divides it by 100. cdTime becomes the
    /// countdown given to ActivityTimeCD.ResetCDTime.
    /// </summary>
    public static void ShowView(CopyCfg copyCfg, int cdTime, double buff)
    {
        if (CSharpFunctionToLua.Check("GroupCopyEmBattleLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupCopyEmBattleLogic", "ShowView", new object[] { copyCfg, cdTime, buff });
            return;
        }
        // Init comes from the base class and is called before UpdateView, whose StartCD reads
        // m_EmbattleView.
        m_EmBattleLogic.Init();
        m_EmBattleLogic.UpdateView(copyCfg, cdTime, buff);
    }
    
    //更新界面
    private void UpdateView(CopyCfg copyCfg, int cdTime, double buff)
    {
        buffValue = buff;
        m_CopyCfg = copyCfg;
        m_ReadyTime = cdTime;
        // StartCD reads m_ReadyTime, so the fields above must be assigned before it runs.
        StartCD();
    }
    
    private void StartCD()
    {
        // The countdown component comes from the view's GameObject, and ResetCDTime below restarts
        // it with fresh tick and end callbacks each time ShowView runs.
        ActivityTimeCD cd =  m_EmbattleView.gameObject.ReuseOrAdd<ActivityTimeCD>();
        // Called with the remaining time on each tick. It formats that time with eCDTime.Format
        // and shows it as the lineup tip text.
        Action<int> onTime = (cdTime) =>
        {
            string strCdTime = TimeUtil.GetCDTime(cdTime, eCDTime.Format);
            m_EmbattleView.SetEmbattleTipInfo(strCdTime);
        };
        
        // When the countdown ends, the view is closed and the configured message shown only if the
        // view still exists. Unity's bool conversion is false for a destroyed object.
        Action over = () =>
        {
            if (m_EmbattleView)
            {
                UIManager.Instance.CloseView(m_EmbattleView);
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("580").Text);
            }
        };
        
        cd.ResetCDTime(m_ReadyTime, onTime, over);
    }
    
    private void RequestCopyBattle()
    {
        // The eOpenUI request carries the level ID converted to a string.
        GroupCopyBattleComReqMsg req = NetMsg_GroupCopyBattle.getBattleReqMsg(RequestType.eOpenUI);
        req.level = m_CopyCfg.levelID.ToString();
        Action<GroupCopyBattleComRspMsg> callBack = (rspMsg =>
        {
            // On failure the callback returns without entering battle or registering the time-up
            // listener.
            if (!rspMsg.isSuccess)
            {
                return;
            }
            // 请求进入战斗
            BattleDataMgr.Instance.RequestEnterBattle(m_CopyCfg, GameSceneType.MainCity, new BattleServer.BattleServerPara
            {
                copyId = m_CopyCfg.levelID,
                posTypeKey = GetPositionKey(),
            }, () =>
            {
                //初始化opponent
                List<string> monsterData = rspMsg.mData.monsterData;
                // Each server entry is a JSON string turned into one monster sync struct, and the
                // list keeps the server's order.
                List<GroupCopyMonsterSynStruct> cst = formatMonsterData(monsterData);
                List<string> extraUid = new List<string>();
                // The loop starts at 1, so the first selected entry is skipped and only the rest
                // go to the helper as extra UIDs. With one selection the list is empty.
                for (int i = 1; i < m_SelectList.Count; i++)
                {
                    extraUid.Add(m_SelectList[i].UUID);
                }
                GroupCopyBattleHelper.SetBattleHelper(cst, m_CopyCfg.levelID.ToString(), extraUid);
                // Any earlier TIME_UP handle goes through DoOnceNull before the new registration
                // replaces it in the field.
                showTimeOutAction = showTimeOutAction.DoOnceNull();
                showTimeOutAction = UIEventSystem.UIEventMgr.Register(battle.BattleEvent.TIME_UP.ToString(), (typ, arg) =>
                {
                    // The tip shows only when the event name matches and the argument, unboxed as
                    // int, equals the current battle's LevelType.
                    if (!typ.Equals(battle.BattleEvent.TIME_UP.ToString()) || (int) arg != BattleInfo.Instance.LevelType)
                        return;
                    UIBattleTips.ShowTimeUp(2f);
                });
            });
        });
        
        NetMsg_GroupCopyBattle.Send(req, callBack);
        
    }
    
    /// <summary>
    /// Rebuilds m_IDs and m_CurAttData from the sync structs: each monster's ID, plus its current
    /// and maximum HP and MP copied into a CurAttrData. Both lists are cleared first, so they stay
    /// index-aligned.
    /// </summary>
    private  void formateExtralMonsterData(List<GroupCopyMonsterSynStruct> m_Data)
    {
        m_IDs.Clear();
        m_CurAttData.Clear();
        foreach (GroupCopyMonsterSynStruct cst in m_Data)
        {
            m_IDs.Add(cst.Id);
            CurAttrData att = new CurAttrData();
            att.Id = cst.Id;
            att.CurLife = cst.CurHP;
            att.CurEnergy = cst.CurMP;
            att.MaxLife = cst.TotalHP;
            att.MaxEnergy = cst.TotalMP;
            m_CurAttData.Add(att);
        }
    }
    
    /// <summary>
    /// Returns a new list with one struct per JSON string, in input order. An empty input gives an
    /// empty list.
    /// </summary>
    private List<GroupCopyMonsterSynStruct> formatMonsterData(List<string> monsterData)
    {
        var m_SynData = new List<GroupCopyMonsterSynStruct>();
        foreach (string jsonStr in monsterData)
        {
            GroupCopyMonsterSynStruct cst = DataSynHelper.ToNoOptObj<GroupCopyMonsterSynStruct>(jsonStr);
            m_SynData.Add(cst);
        }
        return m_SynData;
    }


    private List<string> m_IDs = new List<string>();
    private List<CurAttrData> m_CurAttData = new List<CurAttrData>();

    /// <summary>
    /// Adds buffValue percent of physique and spirit attack to the player and to each hero,
    /// truncated toward zero by the int cast. Example: PhysiqueAttack 1234 with buffValue 15 gives
    /// (int)(1234 * 15 / 100) = (int)185.1 = 185, placed in a new FightForce that PlusAllFiledValue
    /// combines into AttrData. The ArmyInfo passed in is changed in place and also returned.
    /// </summary>
    ArmyInfo formatBuff2Hero(ArmyInfo armyInfo)
    {
        FightForce force = FightForceFactory.CreateNoneFightForce();
        force.physiqueAttack = (int)(armyInfo.Player.AttrData.PhysiqueAttack * buffValue / 100d);
        force.spiritAttack = (int)(armyInfo.Player.AttrData.SpiritAttack * buffValue / 100d);
        armyInfo.Player.AttrData = BeanOperationUtil.PlusAllFiledValue(armyInfo.Player.AttrData,  force) as AttrData;
        foreach (ArmyHero hero in armyInfo.HeroList)
        {
            force = FightForceFactory.CreateNoneFightForce();
            force.physiqueAttack = (int)(hero.AttrData.PhysiqueAttack * buffValue / 100d);
            force.spiritAttack = (int)(hero.AttrData.SpiritAttack * buffValue / 100d);
            hero.AttrData = BeanOperationUtil.PlusAllFiledValue(hero.AttrData, force) as AttrData;
        }

        return armyInfo;
    }

    /// <summary>
    /// Percentage set by UpdateView from ShowView's buff argument. A value of 0 makes
    /// formatBuff2Hero add nothing.
    /// </summary>
    private double buffValue;

    /// <summary>
    /// Drops heroes whose current life is exactly 0. It loops over the original list while removing
    /// from a copy, so the collection being enumerated is never changed. The copy then replaces
    /// HeroList on the same ArmyInfo that is returned.
    /// </summary>
    ArmyInfo removeDeathMonster(ArmyInfo monsterInfo)
    {
        List<ArmyHero> heroList = new List<ArmyHero>();
        heroList.AddRange(monsterInfo.HeroList);
        foreach (ArmyHero hero in monsterInfo.HeroList)
        {
            if (hero.CurAttrData.CurLife == 0)
            {
                heroList.Remove(hero);
            }
        }

        monsterInfo.HeroList = heroList;
        return monsterInfo;
    }
    /// <summary>
    /// The Lua check comes after base.InitData, so base setup runs even when Lua takes over.
    /// Without an override, only the single-team panel is shown, with an empty tip, before the
    /// default data loads and the role panels are drawn.
    /// </summary>
    protected override void InitData()
    {
        base.InitData();
        if (CSharpFunctionToLua.Check("GroupCopyEmBattleLogic", "InitData"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupCopyEmBattleLogic", "InitData", new object[0]);
            return;
        }
        // playerData must be set before UpdateRolePanel, which reads it.
        playerData = GameData.MainRole;

        m_EmbattleView.SetRivalTeamPanelActive(false);
        m_EmbattleView.SetSingleTeamPanelActive(true);

        m_EmbattleView.SetEmbattleTipInfo(String.Empty);
        InitDefaultData();
        UpdateRolePanel();
    }

    protected override bool IsShowHP()
    {
        return true;
    }

    protected override void UpdateRolePanel()
    {
        if (CSharpFunctionToLua.Check("GroupCopyEmBattleLogic", "UpdateRolePanel"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupCopyEmBattleLogic", "UpdateRolePanel", new object[0]);
            return;
        }
        // Passes the main role and the role list built from eva, both for the current lineup
        // position.
        m_EmbattleView.UpdateAllRolePanel(GetPlayerRoleInfo(playerData, m_CurrentEmbattlePos), GetEmbattleRoleInfoList(eva, m_CurrentEmbattlePos));
    }

    private tagPlayerData playerData;
    CopyCfg m_CopyCfg;
    int m_ReadyTime;

    public override void BeginBattleCallback()
    {
        if (CSharpFunctionToLua.Check("GroupCopyEmBattleLogic", "BeginBattleCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupCopyEmBattleLogic", "BeginBattleCallback", new object[0]);
            return;
        }
        // Confirming checks every owned hero with no filter, and RequestCopyBattle is the action
        // that runs once the check passes.
        BeginBattleCallback(m_CopyCfg.levelID, RequestCopyBattle);
    }

    /// <summary>
    /// Warns before battle when fewer than 5 roles are selected. sureAction runs at once when no
    /// warning applies, or only after the right button of the yes/no box is clicked.
    /// conditionAction filters which owned heroes count, and null counts all of them. Both
    /// overloads check the same Lua key, so a Lua override also catches this call.
    /// </summary>
    protected void BeginBattleCallback(int levelId, Action sureAction, Func<tagRoleData, bool> conditionAction = null)
    {
        if (CSharpFunctionToLua.Check("GroupCopyEmBattleLogic", "BeginBattleCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupCopyEmBattleLogic", "BeginBattleCallback", new object[] { levelId, sureAction, conditionAction });
            return;
        }

        if (m_SelectList.Count < 5)
        {
            string strMsg = string.Empty;
            int nNum = 0;
            foreach (tagRoleData roleData in GameData.Instance.getAllHeroList())
            {
                if (conditionAction == null || conditionAction(roleData))
                {
                    nNum += 1;
                }
            }

            // Example: 3 eligible heroes and 2 selected entries give 3 - 2 + 1 = 2, the number put
            // into the tip text.
            int nDeltaNum = nNum - m_SelectList.Count + 1;
            // With up to 4 eligible heroes, the warning appears only when nDeltaNum is positive.
            // With more than 4, the not-enough-5 tip always appears, because fewer than 5 are
            // selected.
            if (nNum <= 4 && nDeltaNum > 0)
            {
                strMsg = string.Format(CommonConst.EMBATTLE_TIPS_XX_HERO_NOT_GO_TO_BATTLE, nDeltaNum);
            }
            else if (nNum > 4)
            {
                strMsg = CommonConst.EMBATTLE_TIPS_NOT_ENOUGH_5_HERO;
            }

            // An empty message means no warning, and execution falls through to sureAction below.
            if (strMsg != string.Empty)
            {
                UIMsgBox msgBox = UIMsgBox.Show(strMsg, CommonConst.TIPS_PROMPT, eMsgBoxType.MB_YESNO, null);
                // Only the right button is given a handler here, so sureAction and the battle
                // request run only from it.
                msgBox.SetRightBtnClickedDelegate((UnityEngine.GameObject go) =>
                {
                    sureAction();
                });

                return;
            }
        }

        sureAction();
    }

    protected override BattleCommon.eBattlePositionType GetPositionType()
    {
        return BattleCommon.eBattlePositionType.POS_TYPE_GROUPCOPY;
    }

    /// <summary>
    /// This key is also sent as posTypeKey in RequestCopyBattle's battle parameters.
    /// </summary>
    protected override string GetPositionKey()
    {
        return "group_copy";
    }
}
