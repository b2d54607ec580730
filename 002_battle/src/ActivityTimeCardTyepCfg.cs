/*
 * Holds one row of the time card type config: ids, two icons, title and subtitle, rule texts, a
 * scroll offset for each tier and the minimum role level. Only the four rule text properties have
 * setters; the others read private fields. The rule view reads the texts and offsets through
 * GetOnlyOneCfg, and each card item uses the level limit, title, subtitle and icons.
 */
using System;
using UnityEngine;

public class ActivityTimeCardTyepCfg 
{
    string id;
    string icon;
    string icon2;

    string title;
    string subTitle;

    string ruleTitle;
    string baseRule;
    string normalRight;
    string extrRight;
    /// <summary>
    /// These are absolute Y positions that the rule view scrolls its panel to for the Normal and
    /// Extr tiers, not deltas.
    /// </summary>
    int norOffsetY;
    int extrOffsetY;

    int levelLimit;
    int version;
    public int Version
    {
        get
        {
            return version;
        }
    }
    public string Icon
    {
        get
        {
            return icon;
        }
    }
    public string Icon2
    {
        get
        {
            return icon2;
        }
    }
    public int LevelLimit
    {
        get
        {
            return levelLimit;
        }
    }

    public int ExtrOffsetY
    {
        get
        {
            return extrOffsetY;
        }
    }

    public int NorOffsetY
    {
        get
        {
            return norOffsetY;
        }
    }

    public string RuleTitle
    {
        get { return ruleTitle; }
        set { ruleTitle = value; }
    }
    public string BaseRule
	{
		get { return baseRule; }
		set { baseRule = value; }
	}
    public string NormalRight
	{
        get { return normalRight; }
        set { normalRight = value; }
	}
    public string ExtrRight
	{
        get { return extrRight; }
        set { extrRight = value; }
	}

    /// <summary>
    /// CfgId and Id both return the same id field.
    /// </summary>
    public string CfgId
    {
        get { return id; }
    }
    public string Id
    {
        get
        {
            return id;
        }
    }
    public string Title
    {
        get
        {
            return title;
        }
    }
    public string SubTitle
    {
        get
        {
            return subTitle;
        }
    }
}
