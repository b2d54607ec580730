/*
 * Runs the dialog for placing a coin bet on one group in one match. ShowView stores the match and
 * group IDs in the shared viewData, and InitView wires the close and confirm buttons, hands the
 * view a getter for that same viewData, and registers the view's refresh before firing it. On
 * confirm, ReqGuess builds the bet from viewData, stops if the role lacks the coins, and sends the
 * request. A successful reply closes this dialog and makes the match guess list request fresh
 * data.
 */
using System;
using GameFramework;

public class GCompGuessCreationLogic  {
	
	GCompGuessCreationViewData viewData = new GCompGuessCreationViewData();

	public static GCompGuessCreationLogic Instance {
		get{ return SingletonPool.Get<GCompGuessCreationLogic>();}
	}

	//入口方法
	public void ShowView(int matchId,string groupId)
	{
        // When Check returns true, the call goes to Lua with the same class, method and arguments,
        // and the C# path below is skipped.
        if (CSharpFunctionToLua.Check("GCompGuessCreationLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompGuessCreationLogic", "ShowView", new object[] { matchId, groupId });
            return;
        }
        // The IDs must be stored before the view opens, because InitView fires viewData and
        // UpdateView reads them straight away.
        viewData.MatchId = matchId;
		viewData.GroupId = groupId;
		GCompGuessCreationView.ShowView ((view)=>{
			InitView(view);
		});
	}

    //初始化界面
    private void InitView(GameFramework.View view)
    {
		if (view == null)
		{
			return;
		}
		var creationview = view as GCompGuessCreationView;

		creationview.BtnCloseEvent ();

        Action succAction = () =>
        {
            UIManager.Instance.CloseView(ViewID.GCompMatchGuessCreate);
            GCompMatchGuessLogic.Instance.FireData();
        };

		// The confirm handler only captures succAction; the coin amount is read from viewData when
		// the button is pressed, not when it is wired.
		creationview.BtnSureEvent (()=>{
			ReqGuess(succAction);
		});

		creationview.SetViewData (() => {
			return viewData;
		});

		// The registration must come before Fire, since Fire goes through the monitor that
		// Register creates.
		viewData.Register (creationview.UpdateView);
		viewData.Fire ();
	}

	



	private void ReqGuess(Action succAction)
    {
		groupCompetition.ReqNewGuess msg = new groupCompetition.ReqNewGuess ();

		msg.reqType = groupCompetition.GCRequestType.NewGuess;
		msg.matchId = viewData.MatchId;
		msg.groupId = viewData.GroupId;
		msg.coin = viewData.SelectCoin;

		// The request message is built before this check, but nothing is sent when coins are
		// short; for example, with 80 coins and a selection of 100, only checkEnoughByType runs.
		if(NSGameData.GameData.MainRole.Coin < viewData.SelectCoin)
        {
			GameUtil.checkEnoughByType (eSpecialItemId.Coin, viewData.SelectCoin);
			return;
		}

		Action<int,int,groupCompetition.RsqNewGuess> successCB = (arg1, arg2,rsp)=>{
			// A reply can arrive without a transport error and still carry a failure result; in
			// that case the server's tipMsg is shown and the dialog stays open.
			if(rsp.rstType == groupCompetition.GCResultType.SUCCESS)
            {
				UIMsgTips.Show(GCompUtil.succGuess);
				succAction();
			}
			else
            {
				UIMsgTips.Show(rsp.tipMsg);
			}

		};

		Action<int,string> errorCB = (a,b)=> 
										{
			UIMsgTips.Show(GCompUtil.serverError);
		};

		RequestSender.SendMessage<groupCompetition.ReqNewGuess,groupCompetition.RsqNewGuess>(MsgDef.Command.GC_GUESS, msg,successCB,errorCB,false);



	}
}
