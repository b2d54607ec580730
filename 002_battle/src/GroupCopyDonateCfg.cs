/*
 * Config rows for group copy donations. Each pairs a donation id with its contribution and gold
 * cost and the battle buff value it adds. GroupCopyDonateCfgHelper loads them from the path in
 * ConfigMgr.m_GroupCopyDonate when ReLoad runs.
 */
using UnityEngine;
using GameFramework;

public class GroupCopyDonateCfg
{
    private string id;//捐献 id
    private int contribution;//消耗的公会贡献 
    private int gold;//消耗的公会资金
    private int increValue;//增加的战斗buff值

    public GroupCopyDonateCfg()
    {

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

    public int Contribution
    {
        get
        {
            return contribution;
        }

        set
        {
            contribution = value;
        }
    }

    public int Gold
    {
        get
        {
            return gold;
        }

        set
        {
            gold = value;
        }
    }

    public int IncreValue
    {
        get
        {
            return increValue;
        }

        set
        {
            increValue = value;
        }
    }

}


public class GroupCopyDonateCfgHelper : ICfgHelper<GroupCopyDonateCfgHelper,GroupCopyDonateCfg>
{

    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_GroupCopyDonate);
    }

}
