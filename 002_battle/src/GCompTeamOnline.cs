/*
 * Shows one online player in an invite list, with head, name, level, power and an invite button
 * that has a cooldown. Init binds the widgets and must come before UpdateView. UpdateView fills
 * the widgets, sets the button's gray state and restarts the countdown from the end time
 * GCompOnlineTimeMgr keeps for each user. A click during the countdown does nothing. Otherwise,
 * after the leader and team checks, it records an end time ten seconds ahead, restarts the
 * countdown and sends the invite.
 */
using UnityEngine;
using GameFramework;

public class GCompTeamOnline : MonoBehaviour 
{
    /// <summary>
    /// 头像
    /// </summary>
    private UITexture texHead;
    /// <summary>
    /// 玩家名字
    /// </summary>
    private UILabel labelName;
    /// <summary>
    /// 玩家等级
    /// </summary>
    private UILabel labelLv;
    /// <summary>
    /// 玩家战斗力
    /// </summary>
    private UILabel labelPower;
    /// <summary>
    /// 邀请
    /// </summary>
    private UIButton btnInvite;
    /// <summary>
    /// 邀请
    /// </summary>
    private UILabel labelInvite;
	/// <summary>
	/// 10s的cd
	/// </summary>
	private int cd;

	/// <summary>
	/// cd总时间
	/// </summary>
	private int cdTotal = 10;

    public void Init()
    {
        texHead = base.gameObject.FindCom("Head/Texture").GetComponent<UITexture>();
        labelName = base.gameObject.FindCom("Name").GetComponent<UILabel>();
        labelLv = base.gameObject.FindCom("Level").GetComponent<UILabel>();
        labelPower = base.gameObject.FindCom("Fighting").GetComponent<UILabel>();
        btnInvite = base.gameObject.FindCom("BtnInvitation").GetComponent<UIButton>();
        labelInvite = base.gameObject.FindCom("BtnInvitation/Label").GetComponent<UILabel>();

    }

    public void UpdateView(GCompOnlineMemberSyn memberInfo)
    {
        //头像
        CONFIG_setting.headCfg cfghead =  HeadCfgHelper.GetHeadCfgByImageId(memberInfo.HeadIcon);
        Texture headTexture = AssetManager.Instance.LoadRes(cfghead.spriteName + ".png", typeof(Texture2D)) as Texture2D;
        texHead.mainTexture = headTexture;

        //名称，等级，战斗力
        labelName.text = memberInfo.UserName;
        labelLv.text = string.Format("Lv.{0}", memberInfo.Lv);
        labelPower.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("549").Text, memberInfo.Power);

        UIUtility.SetButtonEventDelegate(btnInvite, () => { BtnClick(memberInfo); });
        bool cannotInvite = memberInfo.InTeam || !GCompTeamCreationLogic.Instance.IsLeader();
        GCompUtil.GrayAndDisableBoxCollider(btnInvite, cannotInvite);
        StartCD(memberInfo);
    }

	/// <summary>
	/// 开始cd
	/// </summary>
	/// <param name="memberInfo"></param>
	private void StartCD(GCompOnlineMemberSyn memberInfo)
    {
        // Cancels any countdown left over from the member this row showed before.
        CancelInvoke("CDUpdate");
        cd = 0;
        long recordTime = GCompOnlineTimeMgr.Instance.GetTimeRecord(memberInfo.UserId);
        // A stored time of 0 is treated as no record, so no countdown runs.
        if(recordTime == 0)
        {
            cd = -1;
        }
        else
        {
            // The stored and server times are in milliseconds, so the gap is turned into whole
            // seconds and floored at 0; for example, 7500 ms left gives 7.
            long chaTime = (recordTime - TimeUtil.GetServerTime()) / 1000;
            cd = Mathf.Max(0, (int)chaTime);

        }
                
		// A cd of -1 means no countdown, and the button label shows config text 550.
		if(cd < 0)
        {
            labelInvite.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("550").Text;
        }
        else
        {
            // Ticks once a second starting now. The label shows cd counting down to 0, and the
            // next tick switches to text 550 and stops; a cd of 10 shows eleven numbers.
            InvokeRepeating("CDUpdate", 0, 1);

        }


    }

	/// <summary>
	/// CD更新
	/// </summary>
	private void CDUpdate()
    {
        if(cd >= 0)
        {
            labelInvite.text = cd.ToString();
            cd--;
        }
        else
        {
            labelInvite.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("550").Text;
            CancelInvoke("CDUpdate");
        }
        
    }

	/// <summary>
	/// 按钮的点击效果
	/// </summary>
	private void BtnClick(GCompOnlineMemberSyn memberInfo)
    {
        // Clicks are ignored while cd is 0 or more, so a new invite is only possible after the
        // countdown has ended.
        if (cd >= 0)
        {
            return;
        }

		if(!GCompTeamCreationLogic.Instance.IsLeader())
        {
            UIMsgTips.Show(GCompUtil.memberCannotInvite);
            return;
        }

        if(memberInfo.InTeam)
        {
            UIMsgTips.Show(GCompUtil.hasTeam);
            return;
        }

        if (!memberInfo.InTeam)
        {
			GCompOnlineTimeMgr.Instance.AddTimeRecord(memberInfo.UserId, TimeUtil.GetServerTime() + cdTotal*1000);
            StartCD(memberInfo);
            GCompTeamCreationLogic.Instance.InviteTeam(memberInfo);
        }
    }
}
