/*
 * Renders one slot of a team panel. Init must run first, since it finds every child object by name
 * and the other methods use those fields. UpdateView with null shows an empty waiting slot. With
 * team data it rebuilds up to four hero heads, the player head and name and the magic icon, then
 * sets the backgrounds and buttons by comparing the local user, the team leader and the slot's
 * owner. Head icons go back to a common pool before each rebuild, so repeated updates do not stack
 * icons.
 */
using System;
using GameFramework;
using UnityEngine;

public class GCompTeamMember : MonoBehaviour 
{
    private UIGrid grid;


	/// <summary>
    /// 玩家
    /// </summary>
    private GameObject playerParent;
	/// <summary>
    /// 魔灵
    /// </summary>
    private GameObject magicGO;
	/// <summary>
    /// 队长组件
    /// </summary>
    private GameObject leaderGO;
	/// <summary>
    /// 队长上面按钮组件
    /// </summary>
    private GameObject memberGO;
	/// <summary>
    /// 等待中...
    /// </summary>
    private GameObject waitingGO;
	/// <summary>
    /// 编辑
    /// </summary>
    private UIButton btnEmbattle;
	/// <summary>
    /// 名字
    /// </summary>
    private UILabel labelName;
	/// <summary>
    /// 成员上的已准备
    /// </summary>
    private GameObject readGO;
	/// <summary>
    /// 剔除
    /// </summary>
    private UIButton btnKick;
	/// <summary>
    /// 我
    /// </summary>
    private GameObject me;
	/// <summary>
    /// 背景:我
    /// </summary>
    private GameObject bgMe;
    /// <summary>
    /// 背景：别人
    /// </summary>
    private GameObject bgNotMe;


	/// <summary>
    /// 我的英雄的缩放
    /// </summary>
    private float heroScale = 0.6f;
	/// <summary>
    /// 玩家的缩放
    /// </summary>
    private float playerScale = 0.8f;


	public void Init()
    {
		grid = base.gameObject.FindCom("Grid").GetComponent<UIGrid>();
        playerParent = base.gameObject.FindCom("Lead");
        magicGO = base.gameObject.FindCom("Magic");
        leaderGO = base.gameObject.FindCom("Leader");
        waitingGO = base.gameObject.FindCom("waiting");
        memberGO = base.gameObject.FindCom("Member");
        btnEmbattle = base.gameObject.FindCom("BtnArray").GetComponent<UIButton>();
        labelName = base.gameObject.FindCom("UserName").GetComponent<UILabel>();
        readGO = base.gameObject.FindCom("Ready");
        btnKick = base.gameObject.FindCom("Return").GetComponent<UIButton>();
        me = base.gameObject.FindCom("Own");
        bgMe = base.gameObject.FindCom("bgMy");
        bgNotMe = base.gameObject.FindCom("bgOnther");
    }
    public void UpdateView(GCompTeamInfo teamInfo)
    {
        // For an empty slot, the member parts are hidden and the waiting marker is shown, since
        // MemberShowOrHide turns it on for false. The slot also gets the non-leader top part and
        // the other-player background.
        if(teamInfo == null)
        {
            MemberShowOrHide(false);
            leaderGO.SetActive(false);
            memberGO.SetActive(true);
            bgMe.SetActive(false);
            bgNotMe.SetActive(true);

        }
        else
        {
            // All member parts are shown first; SetOtherInfo runs last and turns some of them back
            // off depending on who is looking.
            MemberShowOrHide(true);
            SetHeroList(teamInfo.ArmyInfo);
            SetPlayerInfo(teamInfo.ArmyInfo);
            SetMagicInfo(teamInfo.ArmyInfo);
            SetOtherInfo(teamInfo);
        }
        
    }



	/// <summary>
    ///  显示还是隐藏成员
    /// </summary>
    /// <param name="show"></param>
	private void MemberShowOrHide(bool show)
    {
        labelName.gameObject.SetActive(show);
        me.SetActive(show);
        btnEmbattle.gameObject.SetActive(show);
        magicGO.SetActive(show);
        waitingGO.SetActive(!show);
        readGO.SetActive(show);
        playerParent.SetActive(show);
        grid.gameObject.SetActive(show);
        btnKick.gameObject.SetActive(show);
    }

	/// <summary>
    /// 显示其他信息
    /// </summary>
    /// <param name="teamInfo"></param>
    private void SetOtherInfo(GCompTeamInfo teamInfo)
    {
        //是否属于自己
        bool isI = teamInfo.UserId.Equals(NSGameData.GameData.MainRole.UserId);
        // The "me" marker and the backgrounds follow whether this slot belongs to the local user.
        me.SetActive(isI);
        bgMe.SetActive(isI);
        bgNotMe.SetActive(!isI);

        //绑定事件
        UIUtility.SetButtonEventDelegate(btnEmbattle, ()=>{GCompEmbattleHelper.EmbattleForTeam();}, false);
        // Handlers are set again on every update, and the kick handler captures this call's
        // teamInfo.
        UIUtility.SetButtonEventDelegate(btnKick, ()=>{MsgBoxReqKickMember(teamInfo);}, false);

        bool isLeader = GCompTeamHolder.Instance.LeadId().Equals(NSGameData.GameData.MainRole.UserId);
        bool isLeaderMember = GCompTeamHolder.Instance.LeadId().Equals(teamInfo.UserId);
        // There are three views. Either the local user leads and this is the leader's slot, or the
        // local user leads and this is another member's slot; any other case is handled as the
        // member's view.
        if(isLeader && isLeaderMember == true)
        {
            LeaderViewLeaderStatus(teamInfo);
        }
        else if(isLeader && isLeaderMember == false)
        {
            LeaderViewMemberStatus(teamInfo);
        }
        else //本身是组员
        {
            MemberViewStatus(teamInfo);
        }

        // The top part depends only on whether the slot is the leader's, not on who is looking.
        leaderGO.SetActive(isLeaderMember);
        memberGO.SetActive(!isLeaderMember);
    }

	/// <summary>
    /// 请求剔出某玩家
    /// </summary>
    /// <param name="teamInfo"></param>
    private void MsgBoxReqKickMember(GCompTeamInfo teamInfo)
    {
        // The question uses the player's name in the kickAsk text; the kick request is sent only
        // from the right-hand button.
        var msgbox = UIMsgBox.Show(string.Format(GCompUtil.kickAsk, teamInfo.ArmyInfo.PlayerName), string.Empty, eMsgBoxType.MB_YESNO);
        msgbox.SetRightBtnClickedDelegate((GameObject go) =>
        {
            GCompTeamCreationLogic.Instance.ReqKickMember(teamInfo);
        });
    }

	/// <summary>
    /// 队长视角：队长状态
    /// </summary>
    /// <param name="teamInfo"></param>
    private void LeaderViewLeaderStatus(GCompTeamInfo teamInfo)
    {
        // The leader's own slot always shows the arrange button, with GrayAndDisableBoxCollider
        // passed false, and hides the ready mark and the kick button.
        btnEmbattle.gameObject.SetActive(true);
        GCompUtil.GrayAndDisableBoxCollider(btnEmbattle, false);

        readGO.SetActive(false);
        btnKick.gameObject.SetActive(false);

    }

	/// <summary>
    /// 队长视角：成员状态
    /// </summary>
    /// <param name="teamInfo"></param>
    private void LeaderViewMemberStatus(GCompTeamInfo teamInfo)
    {
        GCompUtil.GrayAndDisableBoxCollider(btnEmbattle, true, false);

        // For another member, IsReady shows either the ready mark or the arrange button, never
        // both, and the leader always gets the kick button.
        readGO.SetActive(teamInfo.IsReady);
        btnEmbattle.gameObject.SetActive(!teamInfo.IsReady);
        btnKick.gameObject.SetActive(true);
    }

	/// <summary>
    /// 成员视角
    /// </summary>
    /// <param name="teamInfo"></param>
    private void MemberViewStatus(GCompTeamInfo teamInfo)
    {
        btnEmbattle.gameObject.SetActive(!teamInfo.IsReady);
        readGO.SetActive(teamInfo.IsReady);
        // Only the local user's own slot passes false as the gray flag, so other members' arrange
        // buttons get true.
        bool isMyRole = teamInfo.UserId.Equals(NSGameData.GameData.MainRole.UserId);
        GCompUtil.GrayAndDisableBoxCollider(btnEmbattle, !isMyRole, isMyRole);
        btnKick.gameObject.SetActive(false);

    }


    /// <summary>
    /// 魔灵
    /// </summary>
    /// <param name="armyInfo"></param>
    private void SetMagicInfo(ArmyInfoSimple armyInfo)
    {
        // The magic model ID is looked up in the item config and cast to MagicCfg; its quality
        // picks the frame colour for the GeZi1 child.
        MagicCfg magicCfg = ItemCfgHelper.instance.GetConfig(armyInfo.ArmyMagic.ModelId) as MagicCfg;
        MagicIconItem item = magicGO.ReuseOrAdd<MagicIconItem>();
        string colortGEZI = BaseQualityInfo.Instance(magicCfg.quality, QualityInfoType.MAGIC_LITTLE).GetColortBG();
        item.SetMagicIcon("icon", magicCfg.icon);
        item.SetMagicQuality("GeZi1", colortGEZI);
        item.SetMagicLevel("Level", string.Format("Lv.{0}", armyInfo.ArmyMagic.Level));
    }

    /// <summary>
    /// 设置玩家信息
    /// </summary>
    /// <param name="armyInfo"></param>
    private void SetPlayerInfo(ArmyInfoSimple armyInfo)
    {
        // Clearing first keeps exactly one head icon under the player parent after each update.
        GameUtil.DeleteAllChildrenToCommonPool(playerParent.transform);
        PartRoleHeadIcon headIcon = PartRoleHeadIcon.CreateHeadIcon(playerParent.gameObject);
        headIcon.SetData(armyInfo.Player);
        headIcon.transform.localScale = new Vector3(playerScale, playerScale, playerScale);
        labelName.text = armyInfo.PlayerName;
    }

	/// <summary>
    /// 生成英雄列表
    /// </summary>
    private void SetHeroList(ArmyInfoSimple armyInfo)
    {
        GameUtil.DeleteAllChildrenToCommonPool(grid.transform);

        PartRoleHeadIcon headIcon = null;
        // At most four heroes are shown, and a shorter list ends the loop early; for example, two
        // heroes create two icons.
        for (int i = 0; i < 4; i++)
        {
            if (i >= armyInfo.HeroList.Count)
            {
                break;
            }

            headIcon = PartRoleHeadIcon.CreateHeadIcon(grid.gameObject);
            headIcon.SetData(armyInfo.HeroList[i]);
            headIcon.transform.localScale = new Vector3(heroScale, heroScale, heroScale);
        }
        // Asks the grid to lay out the new icons on its next update.
        grid.repositionNow = true;

    }


    

    
}
