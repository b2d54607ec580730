/*
 * Drives one boss entry on the team-battle main page, and ShowItem must run before either click
 * handler. ShowItem stores the main view data, the hard-id/model-id pair and the player's times
 * record, computes the remaining challenge count, and draws the entry as unlocked or locked by the
 * configured level limit. Clicking the icon checks level, remaining count and the main data's team
 * state, then re-challenges, refuses or opens the join flow. Clicking buy compares the privilege's
 * reset cap with purchases made, then asks to pay or points to the VIP page.
 */
using System.Collections.Generic;
using UnityEngine;
using Table;

public class TeamBattlePartBossItem : MonoBehaviour
{
    private UITexture bossBg;
    private UITexture bossIcon;
    private UISprite bossQuality;
    private UILabel bossDes;
    private UILabel lockLabel;

    private GameObject challengeObjct;
    private TeamBattleMainViewData viewData;
    private TeamHardInfo curTimes;
    private int identityTotalCount;
    private int leftCount;
    /// <summary>
    /// Key is used as the hard id (cost lookups, request hardID) and Value as the monster model id
    /// passed to GetByModelId and GetTotalWave.
    /// </summary>
    private KeyValuePair<string, string> curHardInfo = new KeyValuePair<string, string>();

    private GameObject buyObject;
    private GameObject buyBtn;
    private UILabel greenTimeLabel;
    private UILabel redTimeLabel;

    private GameObject redPoint;

    /// <summary>
    /// Stays 0, which lets every level pass, until ShowItem finds a team config; if a later
    /// ShowItem finds none, the previous limit is kept.
    /// </summary>
    private int limitLevel = 0;


    /// <summary>
    /// Caches child widgets by name and hooks both click handlers; the details label and challenge
    /// marker start hidden until ShowItem decides their state.
    /// </summary>
    private void Awake()
    {
        bossBg = gameObject.FindThenScript<UITexture>("Bg");
        bossIcon = gameObject.FindThenScript<UITexture>("Icon");
        bossQuality = gameObject.FindThenScript<UISprite>("Quality");
        bossDes = gameObject.FindThenScript<UILabel>("Details");
        lockLabel = gameObject.FindThenScript<UILabel>("LockLabel");
        bossDes.gameObject.SetActive(false);
        challengeObjct = gameObject.FindCom("Challenge");
        challengeObjct.SetActive(false);
        buyObject = gameObject.FindCom("buyTimes");
        buyBtn = buyObject.FindCom("buy");
        greenTimeLabel = buyObject.FindThenScript<UILabel>("greenLabel");
        redTimeLabel = buyObject.FindThenScript<UILabel>("redLabel");
        redPoint = gameObject.FindCom("redpoint");

        UIEventListener.Get(buyBtn).onClick = (GameObject a) => { OnClickBuyBtn(); };
        UIEventListener.Get(bossIcon.gameObject).onClick = (GameObject a) => { OnClickBossIcon(); };
    }

    private void OnClickBuyBtn()
    {
        //购买
        bool isFetchSuccess = false;
        // The privilege value caps purchases: a purchase is offered while BuyTimes is below it,
        // e.g. a cap of 3 with 2 bought still offers a third.
        int maxBuyTimes = Privilege.PrivilegeDataMgr.GetIntVal(Privilege.PvePrivilegeNames.TeamBossResetTimes,
            out isFetchSuccess);

        if (maxBuyTimes > curTimes.BuyTimes)
        {
            string des = string.Empty;
            // The cost depends on the hard id and the ordinal of the next purchase (BuyTimes + 1);
            // des receives the cost's display name for the prompt, and a null cost ends the click
            // with no prompt.
            TagItemInfo costItem = ICfgHelper<TeamBattleCostCfgHelper, TeamBattleCostCfg>.instance.GetCostInfo(
                curHardInfo.Key, (curTimes.BuyTimes + 1), out des);
            if (costItem == null)
            {
                return;
            }

            UIMsgBox msgBox = UIMsgBox.Show(
                string.Format("重置需要花费{0}{1},是否重置？\n(今日已重置{2}/{3}次)", costItem.itemNum, des, curTimes.BuyTimes,
                    maxBuyTimes), null, eMsgBoxType.MB_YESNO);
            msgBox.SetRightBtnClickedDelegate((GameObject a) =>
            {
                // For cost item id 2, Gold must cover itemNum before any request is sent;
                // otherwise a prompt offers the charge page and nothing is bought. Other item ids
                // are sent with no local check.
                if (costItem.itemID == 2)
                {
                    //元宝
                    int goldNum = NSGameData.GameData.MainRole.Gold;
                    if (goldNum < costItem.itemNum)
                    {
                        //元宝不足
                        UIMsgBox msgBox1 =
                            UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("985").Text, null, eMsgBoxType.MB_YESNO);
                        msgBox1.SetRightBtnClickedDelegate((GameObject e) => { VipLogic.Instance.ShowView(eChargeEntranceType.Tips); });

                        return;
                    }
                }

                teamBattle.TeamBattleReqMsg msg = new teamBattle.TeamBattleReqMsg();
                msg.reqType = teamBattle.TBRequestType.BUY_TIMES;
                msg.hardID = curHardInfo.Key;

                // On a successful reply a tip is shown and TeamBattleMainLogic refreshes the page;
                // curTimes itself is not changed here.
                NetMsg_TeamBatlle.SendBuyTimes(msg, () =>
                {
                    UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("84").Text);
                    TeamBattleMainLogic.Instance().FreshView();
                });
            });
        }
        else
        {
            // With no purchase left, VIP level 15 gets only a tip; any other level is offered the
            // VIP page.
            if (NSGameData.GameData.MainRole.Vip == 15)
            {
                UIMsgTips.Show(ChineseCfgHelper.instance.GetString("TeamBattleTips"));
                return;
            }

            UIMsgBox msgBox2 = UIMsgBox.Show(ChineseCfgHelper.instance.GetString("TeamBattleBuyTips"), null, eMsgBoxType.MB_YESNO);
            msgBox2.SetRightBtnClickedDelegate((GameObject a) =>
            {
                //打开vip界面
                VipLogic.Instance.ShowView(eChargeEntranceType.Tips);
            });
        }
    }

    /// <summary>
    /// Checks run in order: level limit, remaining count, then team state; the first one that fails
    /// shows a tip and stops the click.
    /// </summary>
    private void OnClickBossIcon()
    {
        int totalWave = ICfgHelper<TBMonsterCombinationCfgHelper, TBMonsterCombinationCfg>.instance.GetTotalWave(
            curHardInfo.Value);
        if (NSGameData.GameData.MainRole.Level < limitLevel)
        {
            UIMsgTips.Show(
                ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("9").Text + limitLevel +
                ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("986").Text);
            return;
        }

        if (leftCount <= 0)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("987").Text);
            return;
        }

        // Same hard id with a current team re-enters the challenge at the next loop: two finished
        // loops give loop 3, and a null list gives loop 1.
        if (viewData.HardID == curHardInfo.Key && !string.IsNullOrEmpty(viewData.CurTeamID))
        {
            //重新挑战
            int loop = viewData.FinishedLoops != null ? (viewData.FinishedLoops.Count + 1) : 1;
            TeamBattleChallengeLogic.Show(curHardInfo, loop);
        }
        else if (!string.IsNullOrEmpty(viewData.HardID) && viewData.HardID != curHardInfo.Key &&
                 viewData.FinishedLoops != null && viewData.FinishedLoops.Count > 0)
        {
            //挑战中
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("988").Text);
        }
        else
        {
            // Reached when this hard has no current team, when no hard is set, or when another
            // hard is set with no finished loops.
            TeamBattleJoinLogic.Show(curHardInfo.Key);
        }
    }

    /// <summary>
    /// The count is computed first because SetChanllengeCount toggles the buy button and time
    /// labels that the branches below may hide again. The Value must have a role config, since
    /// roleCfg is used without a check.
    /// </summary>
    public void ShowItem(TeamBattleMainViewData data, KeyValuePair<string, string> curInfo, TeamHardInfo times)
    {
        curTimes = times;
        viewData = data;

        curHardInfo = curInfo;

        SetChanllengeCount();

        challengeObjct.SetActive(false);
        bossDes.gameObject.SetActive(false);
        lockLabel.gameObject.SetActive(false);

        CONFIG_role.RoleCfg roleCfg =
            ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByModelId(curHardInfo.Value);
        GameUtil.LoadHeadIcon(bossIcon, roleCfg.battleIcon);

        TeamBattleTeamCfg curTeamCfg =
            ICfgHelper<TeamBattleTeamCfgHelper, TeamBattleTeamCfg>.instance.GetCfg(curInfo.Key);
        if (curTeamCfg != null)
        {
            limitLevel = curTeamCfg.LimitLevel;
        }

        // Unlocked: the name shows in gold markup and the icon untinted; if the main data's hard
        // id matches and a team is set, the challenge marker replaces both time labels.
        if (NSGameData.GameData.MainRole.Level >= limitLevel)
        {
            int totalWave = ICfgHelper<TBMonsterCombinationCfgHelper, TBMonsterCombinationCfg>.instance.GetTotalWave(
                curHardInfo.Value);
            buyObject.SetActive(true);
            bossDes.text = string.Format("[FFBB00]{0}", roleCfg.name);
            bossDes.gameObject.SetActive(true);
            bossIcon.color = Color.white;
            if (viewData.HardID == curHardInfo.Key && viewData.CurTeamID != null)
            {
                //已挑战
                challengeObjct.SetActive(true);
                redTimeLabel.gameObject.SetActive(false);
                greenTimeLabel.gameObject.SetActive(false);
            }
            return;
        }
        else
        {
            // Locked: the buy area hides, the name turns grey, the lock label shows the required
            // level, and the icon is tinted magenta.
            buyObject.SetActive(false);
            bossDes.gameObject.SetActive(true);
            bossDes.text = string.Format("[B3B3B3]{0}", roleCfg.name);
            lockLabel.gameObject.SetActive(true);
            lockLabel.text = "[FF0000](" + limitLevel +
                             ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("717").Text;
            bossIcon.color = Color.magenta;
        }
    }

    /// <summary>
    /// With a times record, the cost config gives the total from the hard id and purchases made,
    /// and also writes identityTotalCount; left is total minus finished, e.g. 5 total with 2
    /// finished leaves 3. Without a record, the team config's Times fills both values, and if that
    /// config is missing leftCount keeps its previous value.
    /// </summary>
    private void SetChanllengeCount()
    {
        int totalCount = 0;
        if (curTimes != null)
        {
            totalCount = ICfgHelper<TeamBattleCostCfgHelper, TeamBattleCostCfg>.instance.GetTotalChallengeTimes(
                curTimes.HardID, curTimes.BuyTimes, out identityTotalCount);

            leftCount = totalCount - curTimes.FinishTimes;
        }
        else
        {
            //玩家从来没有挑战过
            TeamBattleTeamCfg cfg = ICfgHelper<TeamBattleTeamCfgHelper, TeamBattleTeamCfg>.instance.GetCfg(
                curHardInfo.Key);
            if (cfg != null)
            {
                leftCount = cfg.Times;
                identityTotalCount = cfg.Times;
            }
        }

        // Zero or fewer left shows the buy button and the red label formatted with left and total;
        // otherwise the green label shows only the count left.
        if (leftCount <= 0)
        {
            buyBtn.SetActive(true);
            redTimeLabel.gameObject.SetActive(true);
            greenTimeLabel.gameObject.SetActive(false);
            redTimeLabel.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("989").Text,
                leftCount, identityTotalCount);
        }
        else
        {
            buyBtn.SetActive(false);
            redTimeLabel.gameObject.SetActive(false);
            greenTimeLabel.gameObject.SetActive(true);
            greenTimeLabel.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("990").Text,
                leftCount);
        }
    }

    /// <summary>
    /// Any other hard id hides this item's dot, so calling this on every item with one id leaves
    /// only the matching item able to show it.
    /// </summary>
    public void UpdateRedPoint(string hardId, bool show)
    {
        if (hardId == curHardInfo.Key)
        {
            redPoint.SetActive(show);
        }
        else
        {
            redPoint.SetActive(false);
        }
    }
}
