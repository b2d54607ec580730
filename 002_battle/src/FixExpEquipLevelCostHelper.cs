/*
 * Config table of FixExpEquipLevelCost rows, which FixExpEquipCostData queries by their
 * "planId_level" key.
 */
using UnityEngine;
using GameFramework;

public class FixExpEquipLevelCostHelper : ICfgHelper<FixExpEquipLevelCostHelper, FixExpEquipLevelCost>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_FixExpEquipLevelCost, null);
    }
}
