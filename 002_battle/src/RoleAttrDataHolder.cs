/*
 * Stores per-hero attribute data keyed by HeroId. SynData handles only the UpdateSingle op, and
 * each update raises the AttrInfoUpdate UI event carrying the new data. The message version is
 * recorded after every sync that does not throw. Reset clears both the map and the version.
 */
using DataSyn;
using System;
using System.Collections;
using System.Collections.Generic;
using UIEventSystem;

public class RoleAttrDataHolder
{
	private int version;
	private Dictionary<string, RoleAttrData> m_RoleAttrDataMap = new Dictionary<string, RoleAttrData>();
	
	public RoleAttrData getById(string heroUUId)
	{
		// Returns null for a null or empty id, or for an unknown id.
		if(!string.IsNullOrEmpty(heroUUId) && m_RoleAttrDataMap.ContainsKey(heroUUId)){
			return m_RoleAttrDataMap[heroUUId];
		}
		return null;
	}
	
	private class FightingComparator : IComparer<RoleAttrData>
	{
		/// <summary>
		/// Orders by Fighting, highest first. Compare(500, 300) returns 300 - 500 = -200, so the
		/// 500 entry sorts before the 300 entry.
		/// </summary>
		public int Compare(RoleAttrData i1, RoleAttrData i2)
		{
			return  i2.Fighting - i1.Fighting;
		}
	}
	
	public bool SynData(MsgDataSyn msgDataSyn)
	{
		bool isSucc = false;
		try
		{
			var synDataList = msgDataSyn.SynData;
			var synOpType = msgDataSyn.synOpType;
			JsonOpt jsonOpt = JsonOpt.NewInstance(msgDataSyn);
			switch(synOpType)
			{
				case eSynOpType.UpdateSingle:
				{
					updateSingle(synDataList[0],jsonOpt);
					break;
				}
			}
			// Recorded even when the op type is not handled by the switch.
			version = msgDataSyn.version;
			isSucc = true;
		}
		catch(Exception ex)
		{
			GameDebug.LogException(ex, "EquipDataHolder,synOpType={0},synType={1},version={2}", msgDataSyn.synOpType, msgDataSyn.synType, msgDataSyn.version);
		}
		return isSucc;
	}
	
	private void updateSingle(SynData synData,JsonOpt jsonOpt)
	{
		var item = DataSynHelper.ToObject<RoleAttrData>(synData.jsonData, jsonOpt);
		// A new item for the same HeroId replaces the old one. It is stored before the event is
		// raised, so handlers calling getById see the new data.
		m_RoleAttrDataMap[item.HeroId] = item;
		UIEventMgr.Raise(RoleData.RoleUpdateEvent.AttrInfoUpdate.ToString(), item);
	}
	
	public void Reset()
    {
		// A new dictionary is created, so references to the old map keep their contents.
		m_RoleAttrDataMap = new Dictionary<string, RoleAttrData>();
		version = 0;
	}

}
