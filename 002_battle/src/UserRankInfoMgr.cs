/*
 * Fetches the player's own rank from the rank service and keeps the latest result. RankInfo starts
 * as an empty BaseRankInfo until a reply carries one.
 */
using UnityEngine;
using RankService;
using System;

public class UserRankInfoMgr {

	BaseRankInfo rankInfo = new BaseRankInfo();
	public BaseRankInfo RankInfo
	{
		get{ return rankInfo;}
	}

	public static UserRankInfoMgr Instance
	{
		get{return SingletonPool.Get<UserRankInfoMgr>();}
	}

	public void RequestUserRankInfo(Action succCallback)
	{
		MsgRankRequest request = new MsgRankRequest();
		request.requestType = ERankRequestType.eRequestSelfRankInfo;
		// A successful reply replaces rankInfo only when it carries data, then runs the callback.
		// A reply with any other result type does not run the callback at all.
		Action<int, int, MsgRankResponse> OnSucc = (arg1, arg2, resp) => {  
			if(resp.resultType == ERankResultType.eResultSucc) 
			{
				if(resp.baseRankInfo != null)
				{
					this.rankInfo = resp.baseRankInfo;
				}
				succCallback();
			}
		};
		
		// On a transport error the callback still runs, so the caller continues with the previous
		// rankInfo.
		Action<int, string> OnErr = (arg1, arg2) => {  
			succCallback();
		};
		
		
		RequestSender.SendMessage<MsgRankRequest, MsgRankResponse>(MsgDef.Command.Rank_REQUEST, request, OnSucc, OnErr, false);
	}
}
