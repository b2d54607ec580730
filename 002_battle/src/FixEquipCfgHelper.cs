/*
 * Config table of FixEquipCfg rows, reloaded from ConfigMgr's FixEquipCfg path.
 */
using UnityEngine;
using GameFramework;

public class FixEquipCfgHelper : ICfgHelper<FixEquipCfgHelper, FixEquipCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_FixEquipCfg, null);
    }
}
