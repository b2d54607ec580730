/*
 * Caches hero base info keyed by hero UUID, filled from sync messages. Only UPDATE messages change
 * the map; the entry replaces any stored one with the same Id and a BaseInfoUpdate UI event is
 * raised. Any exception is logged and makes SynData return false.
 */
using System.Collections.Generic;
using System;
using UIEventSystem;
using DataSyn;

public class RoleBaseDataHolder
{
	private int version;//此版本号已弃用
    private Dictionary<string, RoleBaseInfo> m_RoleBaseItemMap = new Dictionary<string,RoleBaseInfo>();


    /// <summary>
    /// Returns null for an id that is not in the map.
    /// </summary>
    public RoleBaseInfo getById(string heroUUId)
    {
        if (m_RoleBaseItemMap.ContainsKey(heroUUId))
        {
            return m_RoleBaseItemMap[heroUUId];
        }
        return null;
    }

    public bool SynData(MsgDataSyn msgDataSyn)
    {
		bool ret = false;
		try
		{
			List<SynData> synDatas = msgDataSyn.SynData;
			eSynOpType opType = msgDataSyn.synOpType;
			JsonOpt jsonOpt = JsonOpt.NewInstance(msgDataSyn);
			switch (opType)
			{
				case eSynOpType.UPDATE:
					// Only the first sync entry is applied. An empty list throws, the catch below
					// handles it, and the method returns false.
					updateSingle(synDatas[0], jsonOpt);
					break;
			}
			this.version = msgDataSyn.version;
			ret = true;
		}
		catch (Exception e)
		{
			UnityEngine.Debug.LogError("EquipDataHolder[SynEquipItem] error, ex:" + e.Message);
		}
		return ret; 
    }

    private void updateSingle(SynData synData, JsonOpt jsonOpt)
    {
        RoleBaseInfo netRoleBaseInfo = DataSynHelper.ToObject<RoleBaseInfo>(synData.jsonData, jsonOpt);
        m_RoleBaseItemMap[netRoleBaseInfo.Id] = netRoleBaseInfo;
        UIEventMgr.Raise(RoleData.RoleDataUpdateEvent.BaseInfoUpdate.ToString(), netRoleBaseInfo);
    }

    /// <summary>
    /// Both the map and the version are reset.
    /// </summary>
    public void Reset()
    {
        m_RoleBaseItemMap = new Dictionary<string, RoleBaseInfo>();
        version = 0;
    }
}
