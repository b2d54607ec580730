/*
 * UserHerosData holds a user id and that user's list of hero ids. UserHerosDataHolder replaces it
 * with a freshly built object on each SynOp_Update taken from the first SynData entry. It has no
 * event stream, so callers read the latest data through get(). Exceptions are logged with the
 * exception itself, and SynData then returns false.
 */
using System.Collections.Generic;
using System;
using DataSyn;
using UnityEngine;

public class UserHerosData
{
	string userId = null;
	List<string> heroIds = null;
	
	public string UserId
{
		get{ return userId;}
	}
	
	public List<string> HeroIds
{
		// Returns the stored list itself, so changes made by callers show up in the held data.
		get{ return heroIds;}
	}
}

public class UserHerosDataHolder
{
	UserHerosData m_UserHerosData;
	int version;
	
	public UserHerosData get()
	{
		// Null until the first successful SynOp_Update.
		return m_UserHerosData;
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
				break;
			}
			// Other op types still update the version and return true.
			version = msgDataSyn.version;
			ret = true;
		}catch(Exception e){
			GameDebug.LogException(e, "EquipDataHolder[SynEquipItem] error:");
		}
		return ret;
	}
	
	void updateSingle(SynData synData, JsonOpt jsonOpt)
	{
		UserHerosData instance = DataSynHelper.ToObject<UserHerosData>(synData.jsonData, jsonOpt);
		m_UserHerosData = instance;
	}
}
