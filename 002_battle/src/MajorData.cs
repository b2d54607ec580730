/*
 * MajorData holds an id, a coin count and a gold count. MajorDataHolder applies server sync
 * messages. Both SynOp_Update and SynOp_UpdateItemInfo replace the stored object with one built
 * from the first SynData entry and then fire it on a static stream shared by every holder. Any
 * exception is logged and makes SynData return false.
 */
using System.Collections.Generic;
using System;
using DataSyn;
using UnityEngine;

public class MajorData {
	string id = null;
	long coin = 0;
	int gold = 0;
	
	public string Id
{
		get{ return id;}
		set{id = value;}
	}
	
	public long Coin
{
		get{ return coin;}	
		set{coin = value;}
	}
	
	public int Gold
{
		get{ return gold;}
		set{gold = value;}
	}
}

public class MajorDataHolder
{
	MajorData m_MajorData;
	int version;
	
	/// <summary>
	/// Static, so subscribers receive updates from every MajorDataHolder instance.
	/// </summary>
	static FRP.EventStream<MajorData> updator = FRP.EventStream<MajorData>.Create(1);
	

	public static FRP.IEventStream<MajorData> updatingData
{
		get{  return updator;}
	}

	public bool SynData(MsgDataSyn msgDataSyn)
	{
		bool ret = false;
		try{
			List<SynData>  SynDataList = msgDataSyn.SynData;
			eSynOpType OpType = msgDataSyn.synOpType;
			JsonOpt jsonOpt = JsonOpt.NewInstance(msgDataSyn);
			// Op types not listed change nothing here, but the version is still recorded and true
			// is returned.
			switch(OpType)
			{
			case eSynOpType.SynOp_Update:
				updateSingle(SynDataList[0], jsonOpt);
				updator.Fire(m_MajorData);
				break;
			case eSynOpType.SynOp_UpdateItemInfo:
				updateList(SynDataList[0], jsonOpt);
				updator.Fire(m_MajorData);
				break;
			}
			// Reached only when nothing above threw, so a failed sync leaves the old version.
			version = msgDataSyn.version;
			ret = true;
		}catch(Exception e){
			Debug.LogError("MajorDataHolder[SynData] error, ex" + e.Message);
		}
		return ret;
	}

	void updateSingle(SynData synData, JsonOpt jsonOpt)
	{
		MajorData instance = DataSynHelper.ToObject<MajorData>(synData.jsonData, jsonOpt);
		m_MajorData = instance;
	}
	
	/// <summary>
	/// Like updateSingle, this replaces the whole object rather than merging into it.
	/// </summary>
	void updateList(SynData synData, JsonOpt jsonOpt)
	{
		MajorData instance = DataSynHelper.ToObject<MajorData> (synData.jsonData, jsonOpt);
		m_MajorData = instance;
	}
}
