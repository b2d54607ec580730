/*
 * Runs the donation popup's logic. It tracks the current donation percentage for one level and
 * stops it from passing 100. ShowView first checks for a Lua override. Without one, it stores the
 * level id, current value and callback, then opens GroupCopyDonateView with UpdateView as the init
 * callback. UpdateView wires the exit, one-time and ten-times buttons. Each donation goes through
 * DonateAction, which checks config, the cap and gold before sending BUFF_DONATE. On success it
 * adds the entry's IncreValue to the local value.
 */
using GameFramework;
using System;
using GroupCopyCmd;
using NSGameData;

public class GroupCopyDonateViewLogic
{
    /// <summary>
    /// Upper limit of the donation percentage that DonateAction enforces.
    /// </summary>
    private const int MAX_VALUE = 100;
    private GroupCopyDonateViewLogic() { }

    private static GroupCopyDonateViewLogic viewLogic = new GroupCopyDonateViewLogic();

    private Action callBack;


    private int curDonateValue;
    private int levelID;

    public static void ShowView(int currentCount, int id,Action reqBack)
    {
	    // When a Lua function is registered under this class and method name, it gets the
	    // arguments and the C# path below does not run.
	    if (CSharpFunctionToLua.Check("GroupCopyDonateViewLogic", "ShowView"))		
	    {			
			CSharpFunctionToLua.CallLuaFunction("GroupCopyDonateViewLogic", "ShowView", new object[] { currentCount,  id,  reqBack } );		
		}		
		else		
		{
        viewLogic.InitData(currentCount, id, reqBack);
			GroupCopyDonateView.ShowView(viewLogic.UpdateView);
		}
    }


    private void InitData(int currentCount, int id, Action reqBack)
    {
        this.levelID = id;
        this.curDonateValue = currentCount;
        this.callBack = reqBack;
    }

    /// <summary>
    /// Runs each time the view opens or is handed back, so the button actions are set again on each
    /// run.
    /// </summary>
    private void UpdateView(GroupCopyDonateView view)
    {

        view.initView();

        // Label text is config text "579", then the number, then "%"; for example 30 gives the
        // text followed by "30%".
        view.SetTotalDonate(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("579").Text +curDonateValue+"%");

        view.SetExitDelegate(() =>
        {
            // The view may already be gone when the button fires, so it is closed only if the
            // check on it passes.
            if (view)
            {
                UIManager.Instance.CloseView(view);
            }
        });

        view.SetOneDonateDelegate(()=> {

            DonateAction(view, 1);

        });

        view.SetTenDonateDelegate(()=> {

            DonateAction(view, 10);
        });

    }

    private void DonateAction(GroupCopyDonateView view,int count)
    {
        // The config entry is looked up by the donation count as a string, "1" or "10".
        var donateData = ICfgHelper<GroupCopyDonateCfgHelper, GroupCopyDonateCfg>.instance.GetCfg(count.ToString());

        if(donateData == null)
        {
            var errorMsg = string.Format("配置错误，无法找到赞助{0}次数据",count);
            UIMsgTips.Show(errorMsg);
            return;
        }

        // The checks run in order: config exists, not yet at the cap, the donation would not pass
        // the cap, the player's data exists, and there is enough gold.
        if(curDonateValue>= MAX_VALUE)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("582").Text);//已经达到赞助上限，无法继续赞助！
            return;
        }

        // For example, with a current value of 95 and an IncreValue of 10, the total is 105 > 100,
        // so the donation is refused; an IncreValue of 5 reaches exactly 100 and is allowed.
        if(curDonateValue+donateData.IncreValue > MAX_VALUE)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("583").Text);//赞助次数超过上限，请选择单次赞助！
            return;
        }

	    tagPlayerData data = GameData.MainRole;
		if (data == null)
		{
			GameDebug.LogError("找不到主角数据！");
			return;
		}

        if (data.Gold < donateData.Gold)
        {
            // When gold is short, a yes/no box opens; choosing yes opens the VIP charge view, and
            // nothing is sent to the server.
            UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("40").Text, CommonConst.TIPS_PROMPT , eMsgBoxType.MB_YESNO, (eMsgBoxType nType) =>
            {
                if (nType == eMsgBoxType.MB_YES)
                {
                    VipLogic.Instance.ShowView(eChargeEntranceType.Tips);
                }
            });
            return;
        }

        var msg = NetMsg_GroupCopyCmd.getCmdReqMsg(GroupCopyReqType.BUFF_DONATE);

        var donate = new GroupCopyDonateData();
        donate.level = levelID.ToString();
        donate.donateTime = count;

        msg.donateData = donate;

        // The local value changes only when the server reports success; the server's tip message
        // is shown in both cases.
        Action<GroupCopyCmdRspMsg> callback = (rspMsg) =>
        {
            if (rspMsg.isSuccess)
            {
                curDonateValue += donateData.IncreValue;
                view.SetTotalDonate(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("579").Text + curDonateValue + "%");
                if (callBack != null)
                {
                    callBack();
                }
            }
            UIMsgTips.Show(rspMsg.tipMsg);
        };

        NetMsg_GroupCopyCmd.send(msg, callback);

    }

}
