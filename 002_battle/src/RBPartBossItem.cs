/*
 * One row of the boss list. ShowItem fills it from an RBBossInfo and starts an escape countdown
 * for a living boss, and its buttons start a fight, open the crusade screen or open the invite
 * screen. Fighting records the boss in RBModulesData, asks the server for an embattle, then enters
 * a copy battle with the saved copy formation. When the countdown ends, the row asks RBMainLogic
 * to refresh, which reloads and redraws the whole list. The click handlers read bossSCData,
 * m_TotalTimes and m_CrusadeTimes, so BindElement and ShowItem must run before any click.
 */
using UnityEngine;
using System.Collections.Generic;
using GameFramework;
using System;
using battle;

public class RBPartBossItem : MonoBehaviour
{

    UITexture bossIcon;
    UILabel bossName;
    UILabel bossLevel;
    UILabel bossBlood;
    UISprite bossQuality;
    UILabel invitedName;
    GameObject fightBtn;
    GameObject finishObjct;
    GameObject crusadeBtn;
    GameObject invitBtn;
    UILabel m_BossLeaveLabel;
    UILabel crusadeTime;
    UISlider bloodSlider;
    /// <summary>
    /// Seconds left before the boss escapes, counted down once per second by BossLeaveCountDown.
    /// </summary>
    float m_BossRemainTime = 0;

    RBBossInfo bossSCData;
    int m_TotalTimes;
    /// <summary>
    /// Holds the second argument of ShowItem; RBMainView passes RemainTimes there.
    /// </summary>
    int m_CrusadeTimes;
    /// <summary>
    /// Finds the row's child widgets by path and assigns the button handlers; assignment replaces
    /// earlier handlers, so calling this on each reuse does not stack them.
    /// </summary>
    public void BindElement()
    {


        bossIcon = this.gameObject.FindThenScript<UITexture>("Head/Texture");
        bossQuality = this.gameObject.FindThenScript<UISprite>("Head/Kuang");
        bossName = this.gameObject.FindThenScript<UILabel>("name");
        bossLevel = this.gameObject.FindThenScript<UILabel>("Level");
        bossBlood = this.gameObject.FindThenScript<UILabel>("Progress Bar/blood");
        invitedName = this.gameObject.FindThenScript<UILabel>("invitedName");
        m_BossLeaveLabel = this.gameObject.FindThenScript<UILabel>("terminatorName");
        crusadeTime = this.gameObject.FindThenScript<UILabel>("crusadeTimes");
        bloodSlider = this.gameObject.FindThenScript<UISlider>("Progress Bar");
        fightBtn = this.gameObject.FindCom("ChuZhan");
        finishObjct = this.gameObject.FindCom("Fnished");
        crusadeBtn = this.gameObject.FindCom("Button1");
        invitBtn = this.gameObject.FindCom("Button2");
        UIEventListener.Get(fightBtn).onClick = (GameObject a) =>
        {
            OnClickFight();
        };
        UIEventListener.Get(crusadeBtn).onClick = (GameObject a) =>
        {
            OnClickCrusade();
        };
        UIEventListener.Get(invitBtn).onClick = (GameObject a) =>
        {
            OnClickInvite();
        };
    }

    private void OnClickFight()
    {
        // Refuses the fight first when BattleTime has reached the boss config's CrusadeNum, then
        // when m_CrusadeTimes has reached m_TotalTimes; each case shows a config tip.
        if (bossSCData.bossHolderData.BattleTime >= bossSCData.bossCfgData.CrusadeNum)
        {
            UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("743").Text);
            return;
        }
        if (m_CrusadeTimes >= m_TotalTimes)
        {
            UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("744").Text);
            return;
        }
        // The boss must be recorded before RequestCopyBattle, which reads BossServerId back from
        // RBModulesData.
        RBModulesData.Instance().SetModuleBossId(bossSCData.bossHolderData.BossTemplateId, bossSCData.bossHolderData.Id, bossSCData.bossHolderData.LeftHp);
        // LevelID is held as a string in the config and parsed here into the copy id.
        int copyId = int.Parse( bossSCData.bossCfgData.LevelID);
        CopyCfg copyCfg = CopyCfgHelper.Instance.GetCopyCfg(copyId);

        RequestCopyBattle(copyCfg);
    }

    private void RequestCopyBattle(CopyCfg copyCfg)
    {

        // Everything after the embattle request happens in its reply callback.
        NetMsg_RandomBoss.SendEmbattle(RBModulesData.Instance().BossServerId,(string armyStr) =>
        {
            List<string> fightHeros = new List<string>();
            EmbattlePositionInfo posInfo = NSGameData.GameData.Instance.GetEmbattlePositionInfo((int)BattleCommon.eBattlePositionType.copy, "copy");
            List<tagRoleData> datas = new List<tagRoleData>();
            // With no saved copy formation the main role fights alone; otherwise each slot's hero
            // is looked up by UUID and given its slot position before it is added.
            if (posInfo == null)
            {
                tagRoleData data = NSGameData.GameData.MainRole;
                datas.Add(data);
                fightHeros.Add(data.UUID);
            }
            else
            {
                for (int i = 0; i < posInfo.PosList.Count; i++)
                {
                    var pos = posInfo.PosList[i];
                    var data = NSGameData.GameData.Instance.GetRoleDataByUUID(pos.HeroId);
                    data.Position = pos.Pos;
                    datas.Add(data);
                    fightHeros.Add(data.UUID);
                }
            }
            RBModulesData.Instance().SetFightHeros(fightHeros);
            BattleServer.BattleServerPara para = new BattleServer.BattleServerPara();
            para.copyId = copyCfg.levelID;
            para.posTypeKey = "copy";
            // The boss's server id serves as the enemy id for the battle request.
            para.enemyUserId = RBModulesData.Instance().BossServerId;

            BattleDataMgr.Instance.RequestEnterBattle(copyCfg, GameFramework.GameSceneType.MainCity, para);
        });
    }

    private void OnClickCrusade()
    {

        RBCrusadeLogic.Show(bossSCData.bossCfgData,bossSCData.bossHolderData.Id);
    }
    private void OnClickInvite()
    {
        // A dead boss cannot be invited to.
        if (bossSCData.bossHolderData.LeftHp <= 0)
        {
            UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("745").Text);
            return;
        }
        FriendService.FriendRequest __request = new FriendService.FriendRequest();
        __request.requestType = FriendService.EFriendRequestType.FRIEND_LIST;
        // The recommendation screen opens only after two replies in turn: the friend list, then
        // the guild member request made by ShowGroupView.
        System.Action<int, int, FriendService.FriendResponse> __callback = (int arg1, int arg2, FriendService.FriendResponse recvMsg) =>
        {
            ShowGroupView(() =>
            {
                RBRecommendLogic.Show(recvMsg.list, bossSCData.bossHolderData);
            });
        };
        RequestSender.SendMessage<FriendService.FriendRequest, FriendService.FriendResponse>(MsgDef.Command.FRIEND_MAIN, __request, __callback, null);
    }

    /// <summary>
    /// Requests the guild member list. The callback runs whether or not the reply reports success;
    /// a failure only writes a log.
    /// </summary>
    public void ShowGroupView(Action callback = null)
    {
        System.Action<int, int, groupproto.GroupPersonalCommonRspMsg> tempCallback = (int arg1, int arg2, groupproto.GroupPersonalCommonRspMsg resp) =>
        {
            if (resp.isSuccess)
            {

               

            }
            else
            {
                GameDebug.Log(CodeChineseHelper.instance.GetCfg("746").Text);
            }
            if (callback != null)
            {
                callback();
            }
        };
        var reqMsg = NetMsg_GroupPersonal.getCommonReqMsg(groupproto.RequestType.GUILD_GET_MEMBERS);
        RequestSender.SendMessage<groupproto.GroupPersonalCommonReqMsg, groupproto.GroupPersonalCommonRspMsg>(MsgDef.Command.STATE_MODIFY_TITLE_C, reqMsg, tempCallback, null);

    }

    public void ShowItem(RBBossInfo data,int crusadeTimes,int totalTimes)
    {
        m_CrusadeTimes = crusadeTimes;
        m_TotalTimes = totalTimes;
        bossSCData = data;
        // Stops any countdown left from the boss this row showed before it was reused.
        CancelInvoke("BossLeaveCountDown"); 
        ShowBossInfo(data);
    }

    private void ShowBossInfo(RBBossInfo boss)
    {
        var mainuserId = NSGameData.GameData.MainRole.UserId;
        var cfg = boss.bossCfgData;
        // Icon, quality, name, level and maximum HP come from the monster config entry matching
        // the boss config's Id.
        var icon = MonsterCfgMgr.Instance.GetById(cfg.Id);

        GameUtil.LoadHeadIcon(bossIcon, icon.imageName);
        bossQuality.spriteName = SpriteUtil.GetMonsterQuality(icon.qualityId);
        bossName.text = icon.name;
        bossLevel.text = icon.level + CodeChineseHelper.instance.GetCfg("747").Text;
        bossBlood.text = boss.bossHolderData.LeftHp + "/" + icon.life;
        // Example: LeftHp 3000 of life 12000 gives a slider value of 0.25.
        bloodSlider.value = ((float)boss.bossHolderData.LeftHp) / icon.life;
        crusadeTime.text = CodeChineseHelper.instance.GetCfg("748").Text + boss.bossHolderData.BattleTime + "/" + boss.bossCfgData.CrusadeNum + CodeChineseHelper.instance.GetCfg("749").Text;
        // Another player's boss shows the owner's name and hides the invite button; the invite
        // button appears only on the user's own bosses.
        if (boss.bossHolderData.OwnerID != mainuserId)
        {
            invitedName.text = "[25AE00]" + boss.bossHolderData.OwnerName + CodeChineseHelper.instance.GetCfg("750").Text;
            invitBtn.SetActive(false);
        }
        else
        {

            invitedName.text = string.Empty;
            invitBtn.SetActive(true);
        }
        // A dead boss shows who landed the final hit and swaps the fight button for the finished
        // marker, with no countdown. A living boss gets the countdown and the fight button.
        if (boss.bossHolderData.LeftHp <= 0)
        {
            m_BossLeaveLabel.text = "[25AE00]" + boss.bossHolderData.FinalHitRoleName + CodeChineseHelper.instance.GetCfg("751").Text;
            //设置为已结束
            fightBtn.SetActive(false);            
            finishObjct.SetActive(true);
        }
        else
        {


            ShowBossLeaveTime(boss);
            fightBtn.SetActive(true);
            finishObjct.SetActive(false);
        }
    }

    private void ShowBossLeaveTime(RBBossInfo data)
    {
        // The gap between ExcapeTime and server time is divided by 1000 and then counted down once
        // per second, so both are treated as milliseconds; 90500 ms left becomes 90.5 seconds.
        float leaveTime = data.bossHolderData.ExcapeTime - TimeUtil.GetServerTime();
        if (leaveTime > 0)
        {
            m_BossLeaveLabel.gameObject.SetActive(true);
            m_BossRemainTime = (float)(leaveTime) / 1000;
            ShowCountDown(m_BossRemainTime);
        }
        else
        {
            // A living boss whose escape time has already passed gets no countdown, and its label
            // is hidden.
            GameDebug.LogError("boss没死，但存活时间超出配置表时间");
            m_BossLeaveLabel.gameObject.SetActive(false);
        }
    }

    private void ShowCountDown(float leaveTime)
    {
        CancelInvoke("BossLeaveCountDown");
        // Any earlier repeating call is cancelled first so only one countdown runs; the first tick
        // fires at once, then every second.
        InvokeRepeating("BossLeaveCountDown", 0f, 1f);
    }

    private void BossLeaveCountDown()
    {
       
        // Shows the current whole seconds, then decrements. From 2.4 the label shows 2, 1 and 0;
        // the tick that drops the value to -0.6 stops the timer and refreshes the list.
        m_BossLeaveLabel.text = "[E80100]" + TimeUtil.GetCDTime((int)m_BossRemainTime, eCDTime.Format) + CodeChineseHelper.instance.GetCfg("752").Text;
        m_BossRemainTime--;
        // The null check uses Unity's object comparison, which also treats a destroyed component
        // as null.
        if (m_BossRemainTime < 0 && null != this)
        {
            CancelInvoke("BossLeaveCountDown");
            RBMainLogic.Instance().RefreshView();
        }
    }
}
