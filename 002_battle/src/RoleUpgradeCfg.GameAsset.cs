/*
 * Holds per-level limits and an optional opened-function name, and the helper looks rows up by
 * level.
 */
using UnityEngine;

public class RoleUpgradeCfg
{
    public int level;                   // 等级
    public int maxPower;                // 体力上限
    public int mostPower;               // 体力最高上限
    public int recoverPower;            // 体力恢复值
    public int potential;               // 潜力
    public string openFun;              // 开放功能名字
    /// <summary>
    /// Returns a fixed placeholder text when openFun is null or empty, and otherwise returns
    /// openFun.
    /// </summary>
    public string toOpenFun
    {
        get
        {
            if (openFun == null || openFun == string.Empty )
                return "无";
            return openFun;
        }
    }
}

public class RoleUpgradeCfgHelper : ICfgHelper<RoleUpgradeCfgHelper, RoleUpgradeCfg>
{
    public RoleUpgradeCfgHelper()
    {
    }

    /// <summary>
    /// Unlike the other helpers, the constructor loads nothing, so this table is filled only by
    /// ReLoad.
    /// </summary>
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_RoleUpgradeCfg);
    }

    public RoleUpgradeCfg GetConfig(int level)
    {
        return GetCfg(level.ToString());
    }
}
