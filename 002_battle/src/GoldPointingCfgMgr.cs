/*
 * Loads GoldPointingCfg entries from ConfigMgr's buy-coin config when an instance is constructed.
 */
using UnityEngine;

/// <summary>
/// 点金配置管理
/// </summary>
public class GoldPointingCfgMgr : ICfgHelper<GoldPointingCfgMgr, GoldPointingCfg>
{
	public GoldPointingCfgMgr()
	{
		LoadByPath(ConfigMgr.instance.m_BuyCoinCfg, null);
	}	
}
