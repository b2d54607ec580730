/*
 * UserData holds basic account fields and exposes getters only. UserDataHolder applies server sync
 * messages: a SynOp_Update replaces the stored UserData with one built from the first SynData
 * entry and fires it to subscribers. The holder's event stream is created in the constructor, so
 * each holder instance has its own stream and subscribers must use the same holder that receives
 * the syncs. Any exception is logged, and SynData then returns false and keeps the previous data
 * and version.
 */
using System.Collections.Generic;
using System;
using DataSyn;
using UnityEngine;

public class UserData
{
	string userId = null;
	int zoneId = 0;
	int mapId = 0;
	int vip = 0;
	int sex = 0;
	long exp = 0;
	int level = 0;
	string account = null;
	string userName = null;
	string headImage = null;
	long openTime = 0;

	public long OpenTime
{
		get{ return openTime;}
	}
	public string UserId
{
		get{ return userId;}
	}
	
	public int ZoneId
{
		get{ return zoneId;}
	}
	
	public int MapId
{
		get{ return mapId;}
	}
	
	public int Vip
{
		get{ return vip;}
	}
	
	public int Sex
{
		get{ return sex;}
	}

	public long Exp
{
		get{ return exp;}
	}

	public int Level
{
		get{ return level;}
	}
	
	public string Account
{
		get{ return account;}
	}
	
	public string UserName
{
		get{ return userName;}
	}
	
	public string HeadImage
{
		get{ return headImage;}
	}
}

public class UserDataHolder
{
	FRP.EventStream<UserData> updator;
	UserData m_UserData;
	int version;
	
	public UserDataHolder()
	{
		// Per instance, unlike the static streams of the other holders.
		updator = FRP.EventStream<UserData>.Create(1);
	}

	public FRP.IEventStream<UserData> updatingData
{
		get{  return updator;}
	}
	
	/// <summary>
	/// Null until the first successful SynOp_Update.
	/// </summary>
	public UserData get()
	{
		return m_UserData;
	}
	
	public bool SynData(DataSyn.MsgDataSyn msgDataSyn)
	{
		bool ret = false;
		try{
			List<SynData>  SynDataList = msgDataSyn.SynData;
			eSynOpType OpType = msgDataSyn.synOpType;
			JsonOpt jsonOpt = JsonOpt.NewInstance(msgDataSyn);
			switch(OpType)
			{
			case eSynOpType.SynOp_Update:
				updateSingle(SynDataList[0], jsonOpt);
				// Fired after the replacement, so subscribers receive the new object.
				updator.Fire(m_UserData);
				break;
			}
			// Other op types still update the version and return true.
			version = msgDataSyn.version;
			ret = true;
		}catch(Exception e){
			Debug.LogError("UserDataHolder[SynRoleBaseItem] error, ex:" + e.Message);
		}
		return ret;
	}
	
	void updateSingle(SynData synData, JsonOpt jsonOpt)
	{
		UserData instance = DataSynHelper.ToObject<UserData>(synData.jsonData, jsonOpt);
		m_UserData = instance;
	}
}
