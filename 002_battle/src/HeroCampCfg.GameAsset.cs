/*
 * Holds one camp's stat modifiers as public mutable fields, and the helper below fills and looks
 * up these rows. The helper's constructor loads the table from the path held by
 * ConfigMgr.instance, so creating the helper is enough to make lookups work.
 */
using UnityEngine;

public class HeroCampCfg
{
    public string skillBuffId;                  // 阵营buffid
    public int camp;                            // 阵营编号
    public string campName;                     // 阵营名字
    public string introduce;                    // 介绍
    public float life;                          // 生命
    public float energy;                        // 能量值
    public float attack;                        // 攻击力
    public float physiqueDef;                   // 物理防御
    public float spiritDef;                     // 魔法防御
    public float attackVampire;                 // 攻击吸血
    public float critical;                      // 暴击
    public float criticalHurt;                  // 暴击伤害
    public float toughness;                     // 韧性
    public float lifeReceive;                   // 生命接受效果
    public float energyReceive;                 // 获得效果
    public float energyTrans;                   // 能量转化
    public int attackEnergy;                    // 攻击获得值
    public int struckEnergy;                    // 被攻击获得值
    /// <summary>
    /// attackDistance is a double, while the neighbouring stats are floats.
    /// </summary>
    public double attackDistance;               // 普攻距离
    public float attackSpeed;                   // 普攻速度
    public float moveSpeed;                     // 移动速度
    public float lifeGrowUp;                    // 生命成长
    public float attackGrowUp;                  // 攻击成长
    public float physicqueDefGrowUp;            // 物理防御成长
    public float spiritDefGrowUp;               // 魔法防御成长
    public int cutHurt;                         // 伤害减免
    public int cutCritHurt;                     // 暴击伤害减免
    public float attackHurt;
    public int resist;
}

public class HeroCampCfgHelper : ICfgHelper<HeroCampCfgHelper, HeroCampCfg>
{
    public HeroCampCfgHelper()
    {
        LoadByPath(ConfigMgr.instance.m_HeroCampCfg);
    }

    /// <summary>
    /// The camp number is passed as a string key, so camp 3 is looked up as "3". A missing row is
    /// logged as an error and still returned as null, so callers must check the result.
    /// </summary>
    public HeroCampCfg GetHeroCampCfg(string camp)
    {
        HeroCampCfg heroCampCfg = GetCfg(camp);
        if (null == heroCampCfg)
        {
            Debug.LogError("HeroCampCfgHelper 获取阵营失败");
        }
        return heroCampCfg;
    }

}
