/*
 * Config rows for group copy levels and maps, plus the helpers that load them. The level helper
 * groups levels by owning map through ChaterID and turns level configs into GroupCopyLevelRecord
 * objects. The map helper's ReLoad links each map to the CopyCfg of each of its levels, so it
 * relies on level configs and copy configs being available when it runs. Both helpers build
 * records from configs through BeanCopyUtil.Copy.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

public class GroupCopyLevelCfg {

    private string id;
    private string nextLevelID;//下一关卡id
    /// <summary>
    /// GroupCopyDetailsLogic passes this as the embattle countdown when a new fight begins.
    /// </summary>
    private int readyTime;//开启下一关卡需要的准备时间
    /// <summary>
    /// Id of the owning map. getCfgListByMapId matches on it, and map loading uses that match to
    /// link levels to maps.
    /// </summary>
    private string chaterID;//所属副本id
    private int groupExp;//副本对应的获得帮派经验


    public GroupCopyLevelCfg()
    {

    }

    public string NextLevelID
    {
        get
        {
            return nextLevelID;
        }

        set
        {
            nextLevelID = value;
        }
    }

    public string Id
    {
        get
        {
            return id;
        }

        set
        {
            id = value;
        }
    }

    public int ReadyTime
    {
        get
        {
            return readyTime;
        }

        set
        {
            readyTime = value;
        }
    }

    public string ChaterID
    {
        get
        {
            return chaterID;
        }

        set
        {
            chaterID = value;
        }
    }

    public int GroupExp
    {
        get
        {
            return groupExp;
        }

        set
        {
            groupExp = value;
        }
    }
}


public class GroupCopyLevelCfgHelper : ICfgHelper<GroupCopyLevelCfgHelper, GroupCopyLevelCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_GroupCopyLevelCfg);
    }

    public List<GroupCopyLevelRecord> GetRecordListByMapId(string mapId)
    {
        List<GroupCopyLevelCfg> list = getCfgListByMapId(mapId);
        return toRecordList(list);
    }

    /// <summary>
    /// Linear scan over every loaded level. mapId must not be null because Equals is called on it,
    /// and a level with a null ChaterID never matches.
    /// </summary>
    public List<GroupCopyLevelCfg> getCfgListByMapId(string mapId)
    {
        List<GroupCopyLevelCfg> targetList = new List<GroupCopyLevelCfg>();

        List<GroupCopyLevelCfg> list = GetAllCfg();
        foreach(GroupCopyLevelCfg cfg in list)
        {
            if (mapId.Equals(cfg.ChaterID))
            {
                targetList.Add(cfg);
            }
        }
        return targetList;
    }

    private List<GroupCopyLevelRecord> toRecordList(List<GroupCopyLevelCfg> levelCfgList)
    {
        List<GroupCopyLevelRecord> recordList = new List<GroupCopyLevelRecord>();

        foreach(GroupCopyLevelCfg copyLevelCfg in levelCfgList)
        {
            // Null entries are skipped, so the result can be shorter than the input.
            if (copyLevelCfg != null)
            {
                recordList.Add(toRecord(copyLevelCfg));
            }
        }

        return recordList;
    }

    private GroupCopyLevelRecord toRecord(GroupCopyLevelCfg copyLevelCfg)
    {
        GroupCopyLevelRecord record = new GroupCopyLevelRecord();
        // BeanCopyUtil.Copy fills the new record from the config; which fields carry over is
        // decided inside BeanCopyUtil.
        BeanCopyUtil.Copy(record, copyLevelCfg);
        return record;
    }

    /// <summary>
    /// Two lookups: first the config for id, then the one named by its NextLevelID. id must resolve
    /// to a config.
    /// </summary>
    public GroupCopyLevelCfg GetNextCfg(string id)
    {
        GroupCopyLevelCfg cfg = GetCfg(id);
        return GetCfg(cfg.NextLevelID);
    }
}


/// <summary>
/// 副本的信息的映射
/// 
/// </summary>
public class GroupCopyMapCfg
{
    private string id;//副本id
    private string name;//副本名字
    private int openCost;//开启副本消耗公会贡献
    private int unlockLv;//解锁公会等级
    private string chaterIcon;//副本图标
    private string chaterBg;//副本背景
    private int startLvID;//开始的副本id
    private int endLvID;//结束副本的id
    private string rewardItems;//通关奖励物品
    private int extraRewardTime;
    private int extraReward;
    /// <summary>
    /// Fight entries for the map. The detail view falls back to this when a player has no user map
    /// record yet.
    /// </summary>
    private int enterCount;
    private List<CopyCfg> levelIds;

    public GroupCopyMapCfg() {


    }

    /// <summary>
    /// Filled by GroupCopyMapCfgHelper.ReLoad with the CopyCfg of each level belonging to the map.
    /// </summary>
    public List<CopyCfg> LevelIds
    {
        get
        {
            return levelIds;
        }

        set
        {
            levelIds = value;
        }
    }

    public int EnterCount
    {
        get
        {
            return enterCount;
        }
    }

    public int ExtraReward
    {
        get
        {
            return extraReward;
        }
    }

    public int ExtraRewardTime
    {
        get
        {
            return extraRewardTime;
        }
    }

    public string RewardItems
    {
        get
        {
            return rewardItems;
        }
    }

    public string Id
    {
        get
        {
            return id;
        }
    }

    public string Name
    {
        get
        {
            return name;
        }
    }

    public int OpenCost
    {
        get
        {
            return openCost;
        }
    }

    public int UnlockLv
    {
        get
        {
            return unlockLv;
        }
    }

    public string ChaterIcon
    {
        get
        {
            return chaterIcon;
        }
    }

    public string ChaterBg
    {
        get
        {
            return chaterBg;
        }
    }

    public int StartLvID
    {
        get
        {
            return startLvID;
        }
    }

    public int EndLvID
    {
        get
        {
            return endLvID;
        }
    }
}

public class GroupCopyMapCfgHelper : ICfgHelper<GroupCopyMapCfgHelper, GroupCopyMapCfg>
{
    /// <summary>
    /// Loads the map rows, then for each map appends the CopyCfg of every level whose ChaterID
    /// equals the map id. Each level id must parse as an int; a level with no copy config is logged
    /// and skipped.
    /// </summary>
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_GroupCopyMapCfg);

        List<GroupCopyMapCfg> cfgs= GetAllCfg();

        List<GroupCopyLevelCfg> levels = null;

        foreach(GroupCopyMapCfg cfg in cfgs)
        {
            // The list is created only when absent; an existing list is appended to.
            if (cfg.LevelIds == null)
            {
                cfg.LevelIds = new List<CopyCfg>();
            }
            levels = GroupCopyLevelCfgHelper.instance.getCfgListByMapId(cfg.Id);
            foreach(GroupCopyLevelCfg level in levels)
            {
                CopyCfg c=  CopyCfgHelper.Instance.GetCopyCfg(int.Parse(level.Id));
                
                if (c == null)
                {
                    Debug.Log("can not find copy id:"+level.Id);
                    continue;
                }
                cfg.LevelIds.Add(c);
            }
        }
    }

    /// <summary>
    /// Builds one GroupCopyMapRecord per map config, in config order, each filled through
    /// BeanCopyUtil.Copy.
    /// </summary>
    public List<GroupCopyMapRecord> GetCfg2Records()
    {
        List<GroupCopyMapCfg> cfgList = GetAllCfg();
        List<GroupCopyMapRecord> recordList = new List<GroupCopyMapRecord>();
        foreach(GroupCopyMapCfg cfg in cfgList)
        {
            GroupCopyMapRecord record = new GroupCopyMapRecord();
            BeanCopyUtil.Copy(record, cfg);
            recordList.Add(record);
        }
        return recordList;
    }
}
