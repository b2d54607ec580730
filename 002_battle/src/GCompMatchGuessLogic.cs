/*
 * Controls the match guess screen, which has a current-guesses tab and a my-guesses tab. ShowView
 * requests all guess data first and opens the view only after that request finishes, and InitView
 * then wires the buttons, the shared viewData getter and the toggle callback before firing the
 * first refresh. HasGuess and IsInCurrentGuess answer lookups for the list rows from the two data
 * holders. FireData is the entry point that the bet dialog calls after a successful bet to request
 * fresh data and redraw.
 */
using System;
using System.Collections.Generic;
using LuaInterface;


public class GCompMatchGuessLogic  {

    GCompMatchGuessViewData viewData = new GCompMatchGuessViewData();
    public static GCompMatchGuessLogic Instance
    {
        get { return SingletonPool.Get<GCompMatchGuessLogic>(); }
    }
    //方法
    public void ShowView()
    {
        // When Check returns true, the screen is handled by the Lua function with the same name
        // and nothing below runs.
        if (CSharpFunctionToLua.Check("GCompMatchGuessLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompMatchGuessLogic", "ShowView");
            return;
        }

        ReqMatchGuessData(()=>{
			GCompMatchGuessView.ShowView((view)=>
			                             {
				InitView(view);
			});

		});

	}

	private void InitView(GameFramework.View view)
    {
		if (view == null)
		{
			return;
		}
		var matchView = view as GCompMatchGuessView;

		matchView.BtnCloseClick ();

		matchView.BtnRuleClick (()=>{
			GCompRuleLogic.Instance.ShowView (GCompRuleViewType.MatchGuessRule);
		} );


		matchView.SetViewData (() => {
			return viewData;
		});

		matchView.ToggleChangeAction ((guessType,status)=>{
			OnToggleChange(guessType,status);
		});
		// The refresh is registered before Fire, because Fire goes through the monitor that
		// Register creates.
		viewData.Register (matchView.UpdateView);
		viewData.Fire ();
	}


	void OnToggleChange(GCompMatchGuessType guessType,bool status)
    {
		// A toggle change fires both when a toggle turns on and when it turns off; only the "on"
		// event is acted on, so one tab switch runs this path once.
		if(status == false)
        {
			return;
		}

		viewData.GuessType = guessType;
		// Only the current-guesses tab asks the server again before redrawing; the my-guesses tab
		// redraws from data already held.
		if(guessType == GCompMatchGuessType.CurGuess)
        {
			ReqMatchGuessData (viewData.Fire);
		}else{
			viewData.Fire ();
		}
	}

	//发送消息相关

	//获取自己的投注信息
	private void ReqMatchGuessData(Action succAction)
    {
		groupCompetition.ReqAllGuessInfo msg = new groupCompetition.ReqAllGuessInfo ();

		msg.reqType = groupCompetition.GCRequestType.AllGuess;

		// The response object is not read here; after the callback the view reads the data holders
		// again.
		Action<int,int,groupCompetition.RspAllGuessInfo> successCB = (arg1, arg2,rsp)=>{
			succAction();
		};

		// The error path also runs succAction, so the screen opens or redraws even when the
		// request fails, using whatever data is already held.
		Action<int,string> errorCB = (arg1,arg2) => 
		{
			succAction();
		};

		RequestSender.SendMessage<groupCompetition.ReqAllGuessInfo ,groupCompetition.RspAllGuessInfo>(MsgDef.Command.GC_ALL_GUESS_INFO, msg,successCB,errorCB,false);
    }

    public bool HasGuess(int matchId)
    {
        // This is a linear search of the player's own guess list and returns true on the first
        // match ID that is equal.
        List<GCompGuessTotalInfoSyn> myList = GCompSelfGuessTotalInfoHolder.Instance.GetMyselftGuessList();

        for (int i = 0; i < myList.Count; i++)
        {
            if (myList[i].MatchId.Equals(matchId))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// This checks whether the match is still in the list of matches open for betting, not whether
    /// the player has bet on it.
    /// </summary>
    public bool IsInCurrentGuess(int matchId)
    {
        List<GCompGuessBaseInfoSyn> curList = GCompCanGuessItemHoder.Instance.GetCurrentGuessList();
        for (int i = 0; i < curList.Count; i++)
        {
            if(curList[i].MatchId == matchId)
            {
                return true;
            }
        }

        return false;
    }

    //投注成功后刷新
    public void FireData()
    {
        ReqMatchGuessData(()=> {
            viewData.Fire();
        });
    }
}
