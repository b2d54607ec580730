/*
 * Runs one world boss fight as a single shared instance, from the pre-fight tip text through
 * entering, forced ending and leaving the battle. ApplyEnterBattle clears endType, sets inBattle
 * and sends a FightBegin request; its reply loads boss and role armies into BattleDataMgr and
 * records the boss id and starting HP. While inBattle is set, HandlerServerBC turns server
 * broadcasts into an end type and forces the battle to settle. ApplyExistBattle then clears
 * inBattle, logs the damage from the settlement data and sends FightEnd; its reply settles the
 * final end type and shows the result. Each public method first checks for a Lua override of the
 * same name and, if there is one, hands the call to it instead of running the C# body.
 */
using System;
using System.Collections.Generic;
using WorldBoss;
using UIEventSystem;
using battle;

/// <summary>
/// 世界boss战役流程控制器
/// </summary>
public class WBFightHelper
{
    /// <summary>
    /// Boss HP from the FightBegin reply, used as the baseline when damage is worked out at exit.
    /// </summary>
    private float beforeFightHp;
    private string bossID;
    private bool inBattle = false;
    private WBFightEndType endType = WBFightEndType.None;
    private string killBossRoleName = null;

    private static WBFightHelper helper = new WBFightHelper();

    private WBFightHelper()
    {
    }

    public static WBFightHelper GetHelper()
    {
        return helper;
    }

    /// <summary>
    /// Picks the tip text by boss state, with a time of day appended. With no world boss data, or
    /// no WBCfg for its id, it returns the same fixed text (the second case also logs an error).
    /// States not listed in the switch return an empty string.
    /// </summary>
    public string GetPveTips()
    {
        string  str = string.Empty;
        var  data = WBDataHolder.Instance.Get();
        if (data == null)
        {
            str =ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1059").Text;
            return str;
        }
        var cfg = ICfgHelper<WBCfgHelper, WBCfg>.instance.GetCfg(data.WbcfgId);
        if (cfg == null)
        {
            GameDebug.LogError("世界boss无法获取目标配置，配置id:" + data.WbcfgId);
            str =ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1059").Text;
            return str;
        }
        switch (data.State)
        {
            case WBState.NewBoss:
            case WBState.PreStart:
                {
                    str =ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1060").Text + TimeUtil.GetTimeStrInDay(data.PreStartTime);
                    break;
                }
            case WBState.FightStart:
                {
                    str =ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1061").Text + TimeUtil.GetTimeStrInDay(data.EndTime);
                    break;
                }
            case WBState.SendAward:
            case WBState.Finish:
                {
                    str = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1062").Text + TimeUtil.GetTimeStrInDay(data.FinishTime);
                    break;
                }
        }
        return str;
    }

    /// <summary>
    /// inBattle is set before the request goes out, so a broadcast that arrives while the reply is
    /// pending is already recorded in endType.
    /// </summary>
    public void ApplyEnterBattle(List<string> heros, CopyCfg copyCfg, Action CallBack = null)
    {
        if (CSharpFunctionToLua.Check("WBFightHelper", "ApplyEnterBattle"))
        {
            CSharpFunctionToLua.CallLuaFunction("WBFightHelper", "ApplyEnterBattle", heros, copyCfg, CallBack);
            return;
        }
        endType = WBFightEndType.None;

        inBattle = true;

        var msg = NetMsg_WorldBoss.GetCommonReqMsg(RequestType.FightBegin);
        NetMsg_WorldBoss.Send(msg, (rsp) =>
        {
            // A broadcast already ended the fight before the reply came back, so a tip is shown
            // and the battle scene is not entered.
            if (endType != WBFightEndType.None)
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("450").Text);
                return;
            }
            var boss = ArmyInfo.fromJson(rsp.fightBeginRep.bossArmy);
            var role = ArmyInfo.fromJson(rsp.fightBeginRep.selfArmy);
            if (boss == null || role == null)
            {
                GameDebug.Log(string.Format("世界boss请求进入战斗，boss数据为空：{0}...角色数据为空:{1}..", boss == null, role == null));
                return;
            }
            // These two values let GetTotalHurt find the boss's entry in the settlement list and
            // measure how much HP it lost.
            bossID = boss.Player.RoleBaseInfo.Id;
            beforeFightHp = boss.Player.CurAttrData.CurLife;
            BattleDataMgr.Instance.SetBattleMonsterData(boss);
            BattleDataMgr.Instance.SetBattleData(copyCfg, 0);
            BattleDataMgr.Instance.SetBattleRoleData(role);
            BattleDataMgr.Instance.EnterBattle(copyCfg.levelID, GameFramework.GameSceneType.WorldBoss);
            if (CallBack != null)
            {
                CallBack();
            }
        });
    }

    /// <summary>
    /// Finds the boss's remaining HP in the settlement hurt list by uuid and subtracts it from the
    /// starting HP. Example: start 10000 and a boss entry with Hp 7500 gives remain 7500 and hurt
    /// 2500. If the list is null or has no boss entry, remain stays at the start value and hurt is
    /// 0.
    /// </summary>
    private float GetTotalHurt(out float bossRemainBlood)
    {
        List<HurtValue> list = BattleResultLogicMgr.clearingData.hurtValues;
        bossRemainBlood = beforeFightHp;
        float hurtValue = 0;
        if (list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (string.Equals(list[i].uuid, bossID))
                {
                    bossRemainBlood = list[i].Hp;
                    break;
                }
            }
        }
        hurtValue = beforeFightHp - bossRemainBlood;
        return hurtValue;
    }

    public void ApplyExistBattle(bool isWin, int remainTime)
    {
        if (CSharpFunctionToLua.Check("WBFightHelper", "ApplyExistBattle"))
        {
            CSharpFunctionToLua.CallLuaFunction("WBFightHelper", "ApplyExistBattle", isWin, remainTime);
        }
        else
        {
            inBattle = false;
            float remainBossHp = 0;
            float hurt = GetTotalHurt(out remainBossHp);
            GameDebug.Log(string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1063").Text, remainBossHp, hurt));
            WorldBoss.CommonReqMsg msg = NetMsg_WorldBoss.GetCommonReqMsg(RequestType.FightEnd);
            NetMsg_WorldBoss.Send(msg, (cmd, seqID, arg3) =>
            {
                // A remainTime of 0 always means time ran out, even if a broadcast set another
                // type. Otherwise a type set by a broadcast is kept, and None becomes BeKilled.
                if (remainTime == 0)
                {
                    endType = WBFightEndType.BattleTimeUp;
                }
                else if (endType == WBFightEndType.None)
                {
                    endType = WBFightEndType.BeKilled;
                }
                WBFightEndLogic.Instance.Show(endType, killBossRoleName);
            }, null);
        }
    }

    public void HandlerServerBC(WBBroatCastData obj)
    {
        if (CSharpFunctionToLua.Check("WBFightHelper", "HandlerServerBC"))
        {
            CSharpFunctionToLua.CallLuaFunction("WBFightHelper", "HandlerServerBC", obj);
            return;
        }
        else if (!inBattle)
        {
            return;
        }
        // A kill by the main role gives KillBoss, and a kill by anyone else gives OtherKillBoss
        // with that player's name saved for the result view. If no killer is named and BossLeave
        // is false, endType stays unchanged, but the settle event below is still raised.
        if (!StringUtils.isEmpty(obj.KillBossRole))
        {
            if (object.Equals(obj.KillBossRole, NSGameData.GameData.MainRole.UserId))
            {
                endType = WBFightEndType.KillBoss;
            }
            else
            {
                endType = WBFightEndType.OtherKillBoss;
                killBossRoleName = obj.KillBossRoleName;
            }
        }
        else if (obj.BossLeave)
        {
            endType = WBFightEndType.ActivityOver;
        }
        GameDebug.Log("世界boss收到结束通知，类型：" + endType);
        //通知战斗系统结束战斗
        UIEventSystem.UIEventMgr.Raise(battle.BattleEnums.eBattleStatus.ImmedSettle.ToString(), battle.BattleEnums.eBattleStatus.Lose);
    }

    /// <summary>
    /// Splits the setting's CdCost on ';' and indexes it by CdBuyCount, clamping to the last entry.
    /// With "10;20;40", a count of 1 costs 20, and a count of 3 or more costs 40.
    /// </summary>
    public int GetReliveCost()
    {
        int cost = 0;
        var userData = WBUserDataHolder.Instance.Get();
        var settingCfg = ICfgHelper<WBSettingCfgHelper, WBSettingCfg>.instance.GetCfg("1");
        string costStr = settingCfg.CdCost;
        string[] costs = costStr.Split(';');
        if (userData.CdBuyCount >= costs.Length)
        {
            cost = int.Parse(costs[costs.Length - 1]);
        }
        else
        {
            cost = int.Parse(costs[userData.CdBuyCount]);
        }
        return cost;
    }
}
