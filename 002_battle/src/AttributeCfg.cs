/*
 * Holds one row of attribute values (current and maximum life and energy, attack, defenses, speeds
 * and percentage modifiers) and keeps all rows in AttributeCfgHelper's string-keyed dictionary.
 * The helper's constructor calls ReLoad, which replaces that dictionary with what
 * CfgCsvHelper.load returns for ConfigMgr.instance.m_AttributeCfg.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

//属性配置
public class AttributeCfg
{
    public string id;						
    public int type;

    public string range;          //是否显示范围

    public long curLife;          //当前血量
    public int curEnergy;         //当前能量

    public long life;             //生命上限
    public int energy;            //能量上限
    public int attack;            //攻击力
    public int physiqueDef;       //physical defense
    public int spiritDef;         //magical defnese
    public float attackSpeed;       //攻击速度
    public float moveSpeed;         //移动速度
    public int energyPerSecond;   //Energy Regeneration 

    public int lifePercent;
    public int energyPercent;
    public int attackPercent;
    public int physiqueDefPercent;
    public int spiritDefPercent;
    public int attackSpeedPercent;
    public int moveSpeedPercent;
}

public class AttributeCfgHelper
{
    private AttributeCfgHelper()
    {
        ReLoad();
    }

    public static readonly AttributeCfgHelper Instance = new AttributeCfgHelper();

	public Dictionary<string, AttributeCfg> dic = new Dictionary<string, AttributeCfg>();

    public AttributeCfg GetAttributeCfg(string Id)
    {
        // Returns null for an id not in the table, so callers must check. ReLoad swaps in a new
        // dictionary, so code holding the public dic keeps the old rows.
        if (dic.ContainsKey(Id))
        {
            return dic[Id];
        }
        return null;
    }

    public void ReLoad()
    {
        dic = CfgCsvHelper.load<AttributeCfg>(ConfigMgr.instance.m_AttributeCfg);
    }
}
