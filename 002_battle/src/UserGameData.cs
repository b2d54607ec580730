/*
 * UserGameData holds the player's game-side values, such as currencies, power, purchase counts,
 * timestamps, guild details and honour values, and exposes getters only. UserGameDataHolder
 * applies server sync messages to it. SynOp_Update builds a whole new object from the first
 * SynData entry. SynOp_UpdatePart writes only the fields sent into the object already held,
 * through DataSynHelper.UpdateObject. Both cases then fire the current object on a static stream
 * shared by every holder. Because a partial update changes the existing object, it relies on an
 * earlier full update having set m_UserGameData.
 */
using System.Collections.Generic;
using System;
using DataSyn;
using UnityEngine;

public class UserGameData
{
	string userId = null;
	long id = 0;
	long coin = 0;
	int gold = 0;
	int power = 0;
	int maxPower = 0;
	long upgradeExp = 0;
	int buyPowerTimes = 0;
	int buyCoinTimes = 0;
	int buySkillTimes = 0;
	long lastLoginTime = 0;
	int rookieFlag = 0;
	int freeChat = 0;
	long lastAddPowerTime = 0;
	long lastResetTime = 0;
	long lastResetTime5Clock = 0;
	long lastChangeInfoTime = 0;
	string attackId = null;
	int taskNum = 0;
	int recharge = 0;
	string headFrame = null;
	int skillPointCount = 0;
	long lastRecoverSkillPointTime = 0;
	int unendingWarCoin = 0;//无双战玉兑换的碎片
	int towerCoin = 0;//爬塔兑换的碎片
	int guildCoin = 0;//派系战兑换的碎片
	string guildId = null;
	string guildName = null;
	int guildPoint = 0;
	int expCoin = 0;
	int strenCoin = 0;
	int peakArenaCoin = 0;
	int arenaCoin = 0;//竞技场兑换的碎片
	int wakenPiece = 0;
	int wakenKey = 0;
	int peakArenaScore = 0;
	int honourScore = 0;
	int honourLevel =0;
	int honourCoin =0;
	bool isPeak = false;
	int weekHonourCoin = 0;
	/// <summary>
	/// Created with the object, so MapAnimationState is not null even when no sync has filled it.
	/// </summary>
	private MapAnimationState mapAnimationState = new MapAnimationState();

	public MapAnimationState MapAnimationState
{
		get{ return mapAnimationState;}
	}

	public int WakenPiece
{
		get{ return wakenPiece;}
	}
	
	public int WakenKey
{
		get{ return wakenKey;}
	}

	public int ArenaCoin
{
		get{return arenaCoin;}
	}

	public string UserId
{
		get{ return userId;}
	}
	
	public long Id
{
		get{ return id;}
	}

	public long Coin
{
		get{ return coin;}	
	}
	public int Gold
{
		get{ return gold;}
	}
	public int Power
{
		get{ return power;}
	}
	
	public int MaxPower
{
		get{ return maxPower;}
	}

	public long UpgradeExp
{
		get{ return upgradeExp;}
	}

	public int BuyPowerTimes
{
		get{ return buyPowerTimes;}
	}
	
	public int BuyCoinTimes
{
		get{ return buyCoinTimes;}
	}
	
	public int BuySkillTimes
{
		get{ return buySkillTimes;}
	}
	
	public long LastLoginTime
{
		get{ return lastLoginTime;}
	}
	
	public int RookieFlag
{
		get{ return rookieFlag;}
	}

	public int FreeChat
{
		get{ return freeChat;}
	}

	public long LastAddPowerTime
{
		get{ return lastAddPowerTime;}
	}

	public long LastResetTime
{
		get{ return lastResetTime;}
	}
	
	public long LastResetTime5Clock
{
		get{ return lastResetTime5Clock;}
	}
	
	public long LastChangeInfoTime
{
		get{ return lastChangeInfoTime;}
	}
	
	public string AttackId
{
		get{ return attackId;}
	}

	public int TaskNum
{
		get{ return taskNum;}
	}

	public int Recharge
{
		get{ return recharge;}
	}

	public string HeadFrame
{
		get{ return headFrame;}
	}
	
	public int SkillPointCount
{
		get{ return skillPointCount;}
	}

	public int UnendingWarCoin
{
		get{ return unendingWarCoin;}
	}
	
	public int TowerCoin
{
		get{ return towerCoin;}
	}

	public int GuildCoin
{
		get{ return guildCoin;}
	}

	public string GuildId
{
		get{ return guildId;}
	}

	public string GuildName
{
		get{ return guildName;}
	}

	public int GuildPoint
{
		get{ return guildPoint;}
	}

	public int ExpCoin
{
		get{ return expCoin;}
	}

	public int StrenCoin
{
		get{ return strenCoin;}
	}

	public int PeakArenaCoin
{
		get{ return peakArenaCoin;}
	}

	public long LastRecoverSkillPointTime
{
		get{ return lastRecoverSkillPointTime;}
	}
	
	public int PeakArenaScore
{
		get{ return peakArenaScore;}
	}

	public int HonourScore
{
		get{ return honourScore;}
	}

	public int HonourLevel
{
		get{ return honourLevel;}
	}

	public int HonourCoin
{
		get{ return honourCoin;}
	}

	public bool IsPeak
{
		get{ return isPeak;}
	}

	public int WeekHonourCoin
{
		get{ return weekHonourCoin;}
	}
}

public class UserGameDataHolder
{
	UserGameData m_UserGameData;
	int version;
	
	/// <summary>
	/// Static, so subscribers receive updates from every holder instance.
	/// </summary>
	static FRP.EventStream<UserGameData> updator = FRP.EventStream<UserGameData>.Create(1);
	

	public static FRP.IEventStream<UserGameData> updatingData
{
		get{  return updator;}
	}

	/// <summary>
	/// Null until the first successful SynOp_Update.
	/// </summary>
	public UserGameData get()
	{
		return m_UserGameData;
	}
	
	/// <summary>
	/// Returns true when the sync is applied and false when an error is caught.
	/// </summary>
	public bool SynData(DataSyn.MsgDataSyn msgDataSyn)
	{
		bool ret = false;
		try{
			List<SynData>  SynDataList = msgDataSyn.SynData;
			eSynOpType OpType = msgDataSyn.synOpType;
			JsonOpt jsonOpt = JsonOpt.NewInstance(msgDataSyn);
			// Other op types change no data, but the version is still recorded and true is
			// returned.
			switch(OpType)
			{
			case eSynOpType.SynOp_Update:
				updateSingle(SynDataList[0], jsonOpt);
				// A new instance is fired here, so subscribers that kept the previous object no
				// longer see later changes.
				updator.Fire(m_UserGameData);
				break;
			case eSynOpType.SynOp_UpdatePart:
				updateField(SynDataList[0], jsonOpt);
				// The same instance is fired again after a partial update, so anyone holding it
				// already sees the new field values.
				updator.Fire(m_UserGameData);
				break;
			}
			// Reached only when nothing above threw, so a failed sync keeps the old version.
			version = msgDataSyn.version;
			ret = true;
		}catch(Exception e){
			Debug.LogError("UserGameDataHolder[SynData] error, ex:" + e.Message);
		}
		return ret;
	}
	
	void updateSingle(SynData synData, JsonOpt jsonOpt)
	{
		UserGameData instance = DataSynHelper.ToObject<UserGameData>(synData.jsonData, jsonOpt);
		// Replaces the reference rather than copying into the old object.
		m_UserGameData = instance;
	}
	
	void updateField(SynData synData, JsonOpt jsonOpt)
	{
		// Changes m_UserGameData in place; fields absent from the JSON keep their earlier values.
		DataSynHelper.UpdateObject(m_UserGameData, synData.jsonData, jsonOpt);
	}
}
