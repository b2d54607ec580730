/*
 * Keeps the latest power info sent by the server. A SynOp_Update builds a new SynPowerInfo from
 * the first SynData entry and stamps LastCloseTime with the local unscaled time. Other op types
 * leave the stored info unchanged. There is no exception handling here, so SynData returns true
 * whenever it returns at all.
 */
using UnityEngine;
using System.Collections.Generic;
using DataSyn;

class PowerInfoHolder {
	private SynPowerInfo powerInfo;
	
	//接收服务器的数据更新
	public bool SynData(MsgDataSyn msgDataSyn){
		List<SynData>  SynDataList = msgDataSyn.SynData;
		eSynOpType OpType = msgDataSyn.synOpType;
		JsonOpt jsonOpt = JsonOpt.NewInstance(msgDataSyn);
		switch(OpType)
		{
		case eSynOpType.SynOp_Update:
			//更新
			powerInfo = DataSynHelper.ToObject<SynPowerInfo>(SynDataList[0].jsonData, jsonOpt);
			if (powerInfo != null) {
				// Time.unscaledTime is seconds since startup; the cast drops the fraction, so 12.7
				// becomes 12.
				powerInfo.LastCloseTime = (long) Time.unscaledTime;
			}
			break;
		}
		return true;
	}

	/// <summary>
	/// Null until the first SynOp_Update is received.
	/// </summary>
	public SynPowerInfo CurPowerInfo(){
		return powerInfo;
	}
}

public class SynPowerInfo
{
	private int nTime = 0;
	private int buyCount = 0;
	private int tTime = 0;
	private int speed = 0;
	private long lastCloseTime = 0;

	public int OnePowerNeedTime{
		get{return nTime;}
		set{ nTime = value;}
	}
	public int TotalPowerNeedTime{
		get{return tTime;}
		set{ tTime = value;}
	}
	public int BuyPowerCount{
		// No setter is declared here, unlike OnePowerNeedTime.
		get{return buyCount;}
	}
	public int Speed{
		get{return speed;}
	}
	public long LastCloseTime{
		get{return lastCloseTime;}
		set{ lastCloseTime = value;}
	}
}
