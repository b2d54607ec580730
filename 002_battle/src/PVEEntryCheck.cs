/*
 * Decides whether the player may enter a PvE dungeon. The factory maps a copy type to one checker,
 * and each checker implements IsOpen with its own rules. Level-gated types compare the role's
 * level with a minimum from the open-level table. Difficulty-based types pick a difficulty id from
 * the copy info's comma-separated degreeID list and compare the role's level with that
 * difficulty's openLv. The celestial checker also requires the dungeon to be scheduled on the
 * offset day of week.
 */
using UnityEngine;
using System.Collections.Generic;
using GameFramework;
using OpenLevelLimitCfg = CONFIG_openLevelLimit.openLevelLimit;

public class PVEEntryCheckFactory
{
    /// <summary>
    /// Returns null for any copy type not listed in the switch, so callers must null-check the
    /// result before calling IsOpen.
    /// </summary>
    public static IPVEEntryCheck GetInstance(int copyType)
    {
        IPVEEntryCheck stateBase = null;
        switch ((Lang.Cmd_Copy_Type)copyType)
        {
        case Lang.Cmd_Copy_Type.COPY_TYPE_HEAVENCOPY: //天界副本(灵塔)
            stateBase = new PVEEntryCheckCelestial();
            break;
        case Lang.Cmd_Copy_Type.COPY_TYPE_AMFORTUNE:			//神装副本
            stateBase = new PVEEntryCheckFortune();
            break;
        case Lang.Cmd_Copy_Type.COPY_TYPE_PVE: //杀戮塔
            stateBase = new PVEEntryCheckTower();
            break;
        case Lang.Cmd_Copy_Type.COPY_TYPE_BOSSTRIAL:				//古墓探秘
            stateBase = new PVEEntryCheckTrial();
            break;
        case Lang.Cmd_Copy_Type.COPY_TYPE_WARFARE:			// 三国战场 
            stateBase = new PVEEntryCheckWarfare();
            break;
		case Lang.Cmd_Copy_Type.COPY_TYPE_ENDLESS:
			stateBase = new PVEEntryCheckBattleTower();
			break;
        }
		return stateBase;
    }
}

/// <summary>
/// difficulty is a 1-based index into the copy info's degreeID list. Checkers that only compare
/// levels ignore both difficulty and subId.
/// </summary>
public interface IPVEEntryCheck
{
    //@param difficulty 难度系数
    //@param subId 子数据
    //@return 判断副本是否开启 
    bool IsOpen(int copyType, int difficulty, int subId);
}

/// <summary>
/// 无尽试炼
/// </summary>
public class PVEEntryCheckBattleTower : IPVEEntryCheck
{
	public bool IsOpen(int copyType, int difficulty, int subId)
	{
		// The only rule is the role's level against the minLevel of the open-level type mapped
		// from copyType.
		eOpenLevelType opentype = PVEEntryLogic.GetOpenLevelType(copyType);
		OpenLevelLimitCfg cfg = OpenLevelLimitHelper.instance.GetOpenLevelLimitCfg(opentype);
		if (NSGameData.GameData.MainRole.Level < cfg.minLevel)
			return false;
		else
			return true;
	}
}

/// <summary>
/// 天界(灵塔)-天界副本
/// </summary>
public class PVEEntryCheckCelestial : IPVEEntryCheck
{
    
    public bool IsOpen(int copyType, int difficulty, int subId)
    {
		// Celestial dungeons are chosen by subId from all copy infos of the type. An unknown subId
		// yields false.
		CONFIG_pve.copyInfo cfg = GetCopyInfoBySubId(copyType, subId);
		if (cfg == null)
		{
			return false;
		}
        // Example: with degreeID "101,102,103" and difficulty 2, the id is "102". Difficulty 4 is
        // beyond the list's length and returns false.
        string[] difficultyIdArr = cfg.degreeID.Split(new char[] { ',' });
        if (difficulty > difficultyIdArr.Length)
        {
            return false;
        }
        string id = difficultyIdArr[difficulty - 1];
        var difficultyCfg = CopyInfoCfgHelper.Instance.GetcopyLevel(id);
        if (NSGameData.GameData.MainRole.Level < difficultyCfg.openLv)
        {
            return false;
        }
        // Today's day of week, shifted by an offset of 5, must be in the dungeon's time list as a
        // string.
        if (!cfg.time.Contains(TimeUtil.GetDayOfWeekWithOffset(5).ToString())) //判断是否有天界副本可进
        {
            return false;
        }
        
        return true;
    }
    
    //根据subId得到枚举类型
    private static CONFIG_pve.copyInfo GetCopyInfoBySubId(int copyType, int subId)
    {
        // Linear search that returns the first entry whose id equals subId, or null when none
        // matches.
        List<CONFIG_pve.copyInfo> copyInfoList = CopyInfoCfgHelper.Instance.GetCopyInfoByType(copyType);
        for (int i = 0; i < copyInfoList.Count; i++)
        {
            CONFIG_pve.copyInfo cfg = copyInfoList[i];
            if (cfg.id == subId)
            {
                return cfg;
            }
        }
        return null;
    }
    
    /// <summary>
    /// 获得子副本名称
    /// 根据subId获取名字
    /// </summary>
    /// <param name="copyType"></param>
    /// <param name="subId"></param>
    /// <returns></returns>
    public static string GetCopyInfoName(int copyType, int subId)
    {
        // Returns an empty string when no entry has this subId.
        CONFIG_pve.copyInfo cfg = GetCopyInfoBySubId(copyType, subId);
        if (cfg != null)
        {
            return cfg.name;
        }
        return string.Empty;
    }
}

/// <summary>
/// 神装副本
/// </summary>
public class PVEEntryCheckFortune : IPVEEntryCheck
{
	public bool IsOpen(int copyType, int difficulty, int subId)
	{
		// Always uses the first copy info of the type and ignores subId. Difficulty is resolved
		// the same way as in the celestial checker, with no day check.
		CONFIG_pve.copyInfo cfg = CopyInfoCfgHelper.Instance.GetCopyInfoByType((int)copyType)[0];
		string[] difficultyIdArr = cfg.degreeID.Split(new char[] { ',' });
		if (difficulty > difficultyIdArr.Length)
		{
			return false;
		}
		string id = difficultyIdArr[difficulty - 1];
		CONFIG_pve.copyLevel difficultyCfg = CopyInfoCfgHelper.Instance.GetcopyLevel(id);
		if (NSGameData.GameData.MainRole.Level < difficultyCfg.openLv)
		{
			return false;
		}
		return true;
    }
}

/// <summary>
/// 杀戮塔
/// </summary>
public class PVEEntryCheckTower : IPVEEntryCheck
{
	public bool IsOpen(int copyType, int difficulty, int subId)
	{
		// Same rule as the endless checker: only the role's level against the table's minLevel.
		eOpenLevelType opentype = PVEEntryLogic.GetOpenLevelType(copyType);
		OpenLevelLimitCfg cfg = OpenLevelLimitHelper.instance.GetOpenLevelLimitCfg(opentype);
		if (NSGameData.GameData.MainRole.Level < cfg.minLevel)
			return false;
		else
			return true;
	}
}

/// <summary>
/// 古墓探秘
/// </summary>
public class PVEEntryCheckTrial : IPVEEntryCheck
{
	public bool IsOpen(int copyType, int difficulty, int subId)
	{
		// Same as the fortune checker: first copy info of the type, difficulty from degreeID, then
		// the level check.
		CONFIG_pve.copyInfo cfg = CopyInfoCfgHelper.Instance.GetCopyInfoByType((int)copyType)[0];
        string[] difficultyIdArr = cfg.degreeID.Split(new char[] { ',' });
        if (difficulty > difficultyIdArr.Length)
        {
            return false;
        }
        string id = difficultyIdArr[difficulty - 1];
        var difficultyCfg = CopyInfoCfgHelper.Instance.GetcopyLevel(id);
        if (NSGameData.GameData.MainRole.Level < difficultyCfg.openLv)
        {
            return false;
        }
		return true;
	}
}
/// <summary>
/// 三国战场
/// </summary>
public class PVEEntryCheckWarfare : IPVEEntryCheck
{
	public bool IsOpen(int copyType, int difficulty, int subId)
	{
		string msgTip = string.Empty;
		// The tip message returned through msgTip is discarded. Entry needs both this open check
		// and the level check below.
		bool isOpen = OpenLevelLimitHelper.instance.CheckOpenShowTip(eOpenLevelType.COPY_TYPE_WARFARE,false,out msgTip);

		eOpenLevelType opentype = eOpenLevelType.COPY_TYPE_WARFARE;
		OpenLevelLimitCfg cfg = OpenLevelLimitHelper.instance.GetOpenLevelLimitCfg(opentype);
		if (NSGameData.GameData.MainRole.Level < cfg.minLevel || !isOpen)
			return false;
		else
			return true;
	}
}
