/*
 * One row of the growth fund gift table, exposed through read-only properties.
 * ActivityGrowthFundPartItem looks rows up by a sub item's config id and reads RequiredLv as the
 * unlock level and RewardContents as an itemId_count string.
 */
using System;
using UnityEngine;

public class GrowthFundGiftCfg
{
    public int Id
    {
        get
        {
            return id;
        }
    }

    public int Key
    {
        get      
        {
            return this.key;
        }
    }

    public int Type
    {
        get
        {
            return this.type;
        }
    }

    public int RequiredLv
    {
        get
        {
            return this.requiredLv;
        }
    }

    public string RewardContents
    {
        get
        {
            return this.rewardContents;
        }
    }

    public int Sort
    {
        get
        {
            return this.sort;
        }
    }

    private int key;			//id
    private int type;			//类型
    private int requiredLv;    //需求等级
    private string rewardContents;	//奖励
    private int sort;
    private int id;
}
