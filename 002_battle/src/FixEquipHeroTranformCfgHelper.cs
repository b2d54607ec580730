/*
 * Config table of FixEquipHeroTranformCfg rows; ReLoad reads them from the path ConfigMgr holds.
 */
using UnityEngine;
using GameFramework;

public class FixEquipHeroTranformCfgHelper : ICfgHelper<FixEquipHeroTranformCfgHelper, FixEquipHeroTranformCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_FixEquipHeroTranformCfg, null);
    }
}
