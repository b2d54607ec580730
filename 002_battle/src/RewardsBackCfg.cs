/*
 * Holds one row of the retrieve-reward config, which the row item looks up by config id to get its
 * title. RewardsBackCfgHelper reloads the rows from the path in ConfigMgr.
 */
using UnityEngine;
using System;

public class RewardsBackCfg
{ 
	
	private string id;
	private string title;
	/// <summary>
	/// The field is named Type, so its property is named Type1, because a class cannot give two
	/// members the same name.
	/// </summary>
	private int Type;
	private int sort;
	/// <summary>
	/// The rewards and costs are kept as strings, and only the cost types are integers.
	/// </summary>
	private string normalRewards;
	private int normalCostType;
	private string normalCost;
	private string perfectRewards;
	private int perfectCostType;
	private string perfectCost;
	private int version;

    public int Version { get { return version; } }
    public string Id { get { return id; } }
    public string Title { get { return title; } }
    public int Type1 { get { return Type; } }
    public int Sort { get { return sort; } }
    public string NormalRewards { get { return normalRewards; } }
    public int NormalCostType { get { return normalCostType; } }
    public string NormalCost { get { return normalCost; } }
    public string PerfectRewards { get { return perfectRewards; } }
    public int PerfectCostType { get { return perfectCostType; } }
    public string PerfectCost { get { return perfectCost; } }
}


public class RewardsBackCfgHelper : ICfgHelper<RewardsBackCfgHelper, RewardsBackCfg>
{
    public override void ReLoad()
    {
        this.LoadByPath(ConfigMgr.instance.m_ActivityRetrieveRewardCfg);
    }
}
