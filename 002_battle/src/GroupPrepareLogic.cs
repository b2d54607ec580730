/*
 * Drives the client side of the group prepare area: loading the scene, entering and leaving it
 * through server requests, reporting the player's position, fetching other players' base info and
 * requesting rank data. Entering raises GroupPrepaerDataMgr's scene flag before the request goes
 * out and lowers it again on failure. Leaving clears the shared data and the flag, then returns to
 * the main scene. haveSendLeave stops position reports from the moment a leave starts until the
 * next enter. Each public method first offers itself to Lua and skips its own body when Lua takes
 * it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using groupCompetition;
using UIEventSystem;
using InterLayer;

public class GroupPrepareLogic
{
	/// <summary>
	/// Set by both leave paths and reset by SendEnterPrepareArea; while it is set, SendPosition
	/// sends nothing.
	/// </summary>
	bool haveSendLeave = false;
	private static GroupPrepareLogic m_Instance;

	string winGroupId;

	public GroupPrepareLogic() {
		GCompEvent eveEnd = GCompEvent.TodayMatchFinish;
		// Registered in the constructor, so the instance listens for TodayMatchFinish from the
		// moment it is built.
		UIEventMgr.Register(eveEnd.ToString(), ReceFinishEvent);
	}

	public static GroupPrepareLogic Instance
	{
		get{
			return SingletonPool.Get<GroupPrepareLogic>();
		}
	}

	public string WinGroupId {
		get {
			return winGroupId;
		}
		set {
			winGroupId = value;
		}
	}

	private void ReceFinishEvent(string eventType,object args)
	{
		// A payload that is not a string leaves winGroupId null. The prepare view, if it is open,
		// is refreshed afterwards.
		string groupId = args as string;
		winGroupId = groupId;
		UIGroupPrepare ui = GameFramework.UIManager.Instance.GetView (ViewID.GCompPrepareView) as UIGroupPrepare;
		if (ui) {
			ui.UpdateView ();
		}
	}

	//显示队伍准备界面
	public void Show()
	{
		if (CSharpFunctionToLua.Check("GroupPrepareLogic", "Show")) {
			CSharpFunctionToLua.CallLuaFunction("GroupPrepareLogic", "Show", new object[0]);
			return;
		}

		// The prepare view is shown from the load callback, so it opens only after the
		// PrepareGroup scene has loaded.
		LoadSceneLogic.Show("PrepareGroup",true,delegate(){
			GameFramework.UIManager.Instance.ShowView<UIGroupPrepare>(ViewID.GCompPrepareView, null, null);
		}, null, null);
	}

	public void QuitPrepareAreaForce()
	{
		if (CSharpFunctionToLua.Check("GroupPrepareLogic", "QuitPrepareAreaForce")) {
			CSharpFunctionToLua.CallLuaFunction("GroupPrepareLogic", "QuitPrepareAreaForce", new object[0]);
			return;
		}
		haveSendLeave = true;
		QuitPrepareArea ();
	}

	private void QuitPrepareArea()
	{
		GroupPrepaerDataMgr.Instance.ClearData ();
        GroupPrepaerDataMgr.Instance.isInGroupPrepareScene = false;
		// Shared data is cleared in every case, but the return to the main scene happens only
		// while the client is still in the prepare scene.
		if (SceneHelper.IsInPrepareScene ()) {
			MainCityOpenWindow.BackMainSceen (GCompMainLogic.Instance.BackFromPrepareScene);
		}
    }
	//队长离开小队场景
	public void SendLeavePrepareArea()
	{
		if (CSharpFunctionToLua.Check("GroupPrepareLogic", "SendLeavePrepareArea")) {
			CSharpFunctionToLua.CallLuaFunction("GroupPrepareLogic", "SendLeavePrepareArea", new object[0]);
			return;
		}
		// Set before sending, so position reports stop at once without waiting for the reply. On
		// failure only an error is logged, and the local data and scene flag stay as they were.
		haveSendLeave = true;
		CommonReqMsg msg = NetMsg_GroupCompPrepare.getCommonReqMsg (GCRequestType.LeavePrepareArea);
		Action<CommonRspMsg> okFun = delegate(CommonRspMsg resp) {
			QuitPrepareArea();
		};
		Action<int, string> failFun = delegate(int arg1, string arg2) {
			Debug.LogError("fail  arg1  " +arg1+"  arg2  "+arg2);
		};
		NetMsg_GroupCompPrepare.Send(msg, okFun, failFun,false);
	}

    public void SendEnterPrepareAreaFinish()
    {
        if (CSharpFunctionToLua.Check("GroupPrepareLogic", "SendEnterPrepareAreaFinish")) {
            CSharpFunctionToLua.CallLuaFunction("GroupPrepareLogic", "SendEnterPrepareAreaFinish", new object[0]);
            return;
        }
         CommonReqMsg msg = NetMsg_GroupCompPrepare.getCommonReqMsg(GCRequestType.PREPARED_FINISH);
        Action<CommonRspMsg> okFun = delegate (CommonRspMsg resp) {
        };
        Action<int, string> failFun = delegate (int arg1, string arg2) {
        };
        // Both callbacks are empty, so the outcome of this request is not acted on.
        NetMsg_GroupCompPrepare.Send(msg, okFun, failFun,false);
    }

    //队长进入小队场景
    public void SendEnterPrepareArea(Action anAction)
	{
		if (CSharpFunctionToLua.Check("GroupPrepareLogic", "SendEnterPrepareArea")) {
			CSharpFunctionToLua.CallLuaFunction("GroupPrepareLogic", "SendEnterPrepareArea", new object[] { anAction });
			return;
		}
		haveSendLeave = false;
        // The flag is raised before the request, so syncs that arrive during it are applied rather
        // than answered with a leave.
        GroupPrepaerDataMgr.Instance.isInGroupPrepareScene = true;

        CommonReqMsg msg = NetMsg_GroupCompPrepare.getCommonReqMsg (GCRequestType.EnterPrepareArea);
        msg.position = new AreaPosition();
        float xOffsetF = -0.7f;
        float xOffset = 11.5f;
        float yOffsetF = -6f;
        float yOffset = -1f;

        // The start position is random, within x -0.7 to 11.5 and y -6 to -1.
        float xValue = UnityEngine.Random.RandomRange(xOffsetF, xOffset);
        float yValue = UnityEngine.Random.RandomRange(yOffsetF, yOffset);
        msg.position.x = xValue;
        msg.position.y = yValue;
		Action<CommonRspMsg> okFun = delegate(CommonRspMsg resp) {

			Dictionary<string,PlayerBaseInfo> playerBaseMap = GroupPrepaerDataMgr.Instance.playerData;
			for(int i=0;i<resp.players.Count;i++){
				PlayerBaseInfo playerInfo = resp.players[i];

				string playerId = playerInfo.userId;
				// Players already known keep their stored info; anAction runs once all returned
				// players are merged.
				if(!playerBaseMap.ContainsKey(playerId)){
					playerBaseMap.Add(playerId,playerInfo);
				}

			}

            anAction();
        };
		Action<int, string> failFun = delegate(int arg1, string arg2) {
			Debug.LogError("fail  arg1  " +arg1+"  arg2  "+arg2);
            // On failure anAction is never called and the flag is lowered again, so later syncs
            // trigger a leave.
            GroupPrepaerDataMgr.Instance.isInGroupPrepareScene = false;
		};
		NetMsg_GroupCompPrepare.Send(msg, okFun, failFun,false);
    }

	public void SendGetPlayersBaseInfo(List<string> listId)
	{
		if (CSharpFunctionToLua.Check("GroupPrepareLogic", "SendGetPlayersBaseInfo")) {
			CSharpFunctionToLua.CallLuaFunction("GroupPrepareLogic", "SendGetPlayersBaseInfo", new object[] { listId });
			return;
		}
		CommonReqMsg msg = NetMsg_GroupCompPrepare.getCommonReqMsg (GCRequestType.GetPlayersBaseInfo);
		msg.playersIdList.AddRange (listId);
		Action<CommonRspMsg> okFun = delegate(CommonRspMsg resp) {

			List<string> listAdd = new List<string>();
			for(int i=0;i<resp.players.Count;i++ ){
				// Every returned player is stored. Then RefreshNewMember is raised without data,
				// and AddModelItem is raised with the returned ids in response order.
				GroupPrepaerDataMgr.Instance.playerData.Add(resp.players[i].userId,resp.players[i]);
				listAdd.Add(resp.players[i].userId);
			}

			SceneGroupPreparEnum evtRefresh = SceneGroupPreparEnum.RefreshNewMember;
			UIEventMgr.Raise(evtRefresh.ToString(),null);

			SceneGroupPreparEnum evtAdd = SceneGroupPreparEnum.AddModelItem;
			UIEventMgr.Raise(evtAdd.ToString(),listAdd);

        };
		Action<int, string> failFun = delegate(int arg1, string arg2) {
			Debug.LogError("fail  arg1  " +arg1+"  arg2  "+arg2);
		};
		NetMsg_GroupCompPrepare.Send(msg, okFun, failFun,false);
    }


    public void SendPosition(float x, float y)
    {
        if (CSharpFunctionToLua.Check("GroupPrepareLogic", "SendPosition")) {
            CSharpFunctionToLua.CallLuaFunction("GroupPrepareLogic", "SendPosition", new object[] { x, y });
            return;
        }
        if(haveSendLeave)
        {
            return;
        }
		CommonReqMsg msg = NetMsg_GroupCompPrepare.getCommonReqMsg (GCRequestType.InformPreparePosition);
		AreaPosition position = new AreaPosition ();
		position.x = x;
		position.y = y;
		msg.position = position;
		Action<CommonRspMsg> okFun = delegate(CommonRspMsg resp) {};
		Action<int, string> failFun = delegate(int errorCode, string errorMsg) {
            // Error code 4 starts the normal leave request; other failures are ignored.
            if(errorCode == 4)
            {
                //已经离开场景
                SendLeavePrepareArea();
            }
		};
		NetMsg_GroupCompPrepare.Send(msg, okFun, failFun, true);
	}
	public void ReqLeftPanelMixRankData()
	{
		if (CSharpFunctionToLua.Check("GroupPrepareLogic", "ReqLeftPanelMixRankData")) {
			CSharpFunctionToLua.CallLuaFunction("GroupPrepareLogic", "ReqLeftPanelMixRankData", new object[0]);
			return;
		}
		CommonGetDataReqMsg reqMsg = new CommonGetDataReqMsg();
		reqMsg.reqType = GCRequestType.GET_MIX_RANK_LIST;
		// The response callback is empty; this method does not handle the rank data.
		Action<int, int, CommonGetDataRspMsg> onResponse = delegate(int arg1, int arg2, CommonGetDataRspMsg resp) {};
		RequestSender.SendMessage<CommonGetDataReqMsg, CommonGetDataRspMsg>(MsgDef.Command.GetData, reqMsg, onResponse, null, true);
	}
}
