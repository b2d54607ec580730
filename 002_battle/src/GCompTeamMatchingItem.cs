/*
 * Drives one row of a team-match list. Init caches the child nodes for side A under "My" and side
 * B under "Enemy". The Update methods then show either a waiting-for-match node or the team's
 * leader badge, heroes, main role, name and magic. Battle outcomes come from
 * GCompTeamInfo.BattleResult or from a BATTLE_RESULT_CHANGE event filtered by this row's index; in
 * the event path, B's outcome is derived from A's. Only side A has a score panel, which
 * UpdateShowScore fills from the shared GCompMatchBattleSynDataHolder or resets to placeholder
 * text. Init must run before any other member, and OnClose releases the handles that
 * InitEventListener stored.
 */
using System;
using UnityEngine;
using GameFramework;
using System.Collections.Generic;
using UIEventSystem;
using groupCompetition;

public class GCompTeamMatchingItem : MonoBehaviour
{
    /// <summary>
    /// Row position in the list; the event handler and UpdateShowScore only accept data whose index
    /// equals this value.
    /// </summary>
    private int index;//此物品显示数据的下标

    //玩家A
    private GameObject leaderA;//队长,
    private GameObject memberA;//队员
    private GameObject resWinA;//胜利
    private GameObject resLoseA;//失败
    private GameObject resDrawA;//平局
    private GameObject playerA;//玩家A信息
    private GameObject matchingA;//等待匹配
    /// <summary>
    /// Format strings read once per type from the text config; the personal and group ones go to
    /// string.Format with the score as the only argument, and the wait ones are shown as they are.
    /// </summary>
    private static string personalScoreStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("518").Text;
    private static string groupScoreStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("519").Text;
    private static string waitPersonalScoreStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("520").Text;
    private static string waitGroupScoreStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("521").Text;

    private UITable tableHeroA;//英雄table
    private GameObject mainRoleA;//主角
    private GameObject magicGOA;//法术
    private UILabel labelNameA;//名字

    private GameObject resultA;//匹配结果
    private UILabel personalScoreLabelA;
    private UILabel groupScoreLabelA;
    /// <summary>
    /// Effect nodes shown beside the score labels while scores are pending, and hidden once real
    /// scores are written.
    /// </summary>
    private GameObject personalScoreDianEffectObj;
    private GameObject groupScoreDianEffectObj;

    //玩家B
    private GameObject leaderB;//队长,
    private GameObject memberB;//队员
    private GameObject resWinB;//胜利
    private GameObject resLoseB;//失败
    private GameObject resDrawB;//平局
    private GameObject playerB;//玩家B信息
    private GameObject matchingB;//等待匹配

    private UITable tableHeroB;//英雄table
    private GameObject mainRoleB;//主角
    private GameObject magicGOB;//法术
    private UILabel labelNameB;//名字

    //通用
    private GameObject fightingGO;//第几场 正在战斗中

    /// <summary>
    /// Scales applied to each created icon: 0.5 on every axis for team heroes and 0.7 for the main
    /// role.
    /// </summary>
    private float heroScale = 0.5f;
    private float playerScale = 0.7f;

    /// <summary>
    /// Handles returned by UIEventMgr.Register, kept so OnClose can process and drop them.
    /// </summary>
    private List<Action> eveList = new List<Action>();

    /// <summary>
    /// 初始化需要的组件节点
    /// </summary>
    public void Init(int index)
    {
        // Stored first because the event handler and UpdateShowScore compare incoming data against
        // it.
        this.index = index;
        InitPlayerA();
        InitPlayerB();
        InitGeneralInfo();
    }

    public void InitEventListener()
    {
        // The handler ignores null payloads, other event names, payloads that are not
        // GCPushBattleResultRspMsg and messages for another row. The result is from side A's view,
        // so LOSE for A shows Fail on A and Vactory on B, and any value other than WIN or LOSE
        // shows a draw on B.
        Action eveRsg = UIEventMgr.Register(MatchEvent.BATTLE_RESULT_CHANGE.ToString(), (string eve, object obj) =>
        {
            if (obj == null)
            {
                return;
            }
            if (!eve.Equals(MatchEvent.BATTLE_RESULT_CHANGE.ToString()))
            {
                return;
            }
            GCPushBattleResultRspMsg rspMsg = obj as GCPushBattleResultRspMsg;
            if (rspMsg == null)
            {
                return;
            }
            if (rspMsg.index != index)
            {
                return;
            }
            GCBattleResult result = rspMsg.result;
            UpdatePlayerAResult(result);
            if (result == GCBattleResult.WIN)
            {
                UpdatePlayerBResult(GCBattleResult.LOSE);
            }
            else if (result == GCBattleResult.LOSE)
            {
                UpdatePlayerBResult(GCBattleResult.WIN);
            }
            else
            {
                UpdatePlayerBResult(GCBattleResult.DRAW);
            }
            // A result for this row ends its fight, so the in-progress marker is hidden.
            fightingGO.SetActive(false);
        });
        eveList.Add(eveRsg);
    }

    private void InitPlayerA()
    {
        // All side-A nodes live under My/TeamInfo except the waiting node, which is a sibling at
        // My/MeMatching so it can stay visible while TeamInfo is hidden.
        playerA = gameObject.FindCom("My/TeamInfo");
        leaderA = playerA.FindCom("Leader");
        memberA = playerA.FindCom("Member");
        resWinA = playerA.FindCom("Result/Vactory");
        resLoseA = playerA.FindCom("Result/Fail");
        resDrawA = playerA.FindCom("Result/Flat");

        tableHeroA = playerA.FindCom("HeroInfo/HeroTable").GetComponent<UITable>();
        mainRoleA = playerA.FindCom("HeroInfo/MainRole");
        magicGOA = playerA.FindCom("HeroInfo/Magic");
        labelNameA = playerA.FindCom("Username").GetComponent<UILabel>();

        resultA = playerA.FindCom("AddPoint");
        personalScoreLabelA = playerA.FindThenScript<UILabel>("AddPoint/Personal");
        groupScoreLabelA = playerA.FindThenScript<UILabel>("AddPoint/GroupPoint");
        personalScoreDianEffectObj = playerA.FindCom("AddPoint/Personal/dong");
        groupScoreDianEffectObj = playerA.FindCom("AddPoint/GroupPoint/dong");

        matchingA = gameObject.FindCom("My/MeMatching");
    }

    private void InitPlayerB()
    {
        // Mirrors InitPlayerA under Enemy, but side B has no AddPoint score nodes.
        playerB = gameObject.FindCom("Enemy/TeamInfo");
        leaderB = playerB.FindCom("Leader");
        memberB = playerB.FindCom("Member");
        resWinB = playerB.FindCom("Result/Vactory");
        resLoseB = playerB.FindCom("Result/Fail");
        resDrawB = playerB.FindCom("Result/Flat");

        tableHeroB = playerB.FindCom("HeroInfo/HeroTable").GetComponent<UITable>();
        mainRoleB = playerB.FindCom("HeroInfo/MainRole");
        magicGOB = playerB.FindCom("HeroInfo/Magic");
        labelNameB = playerB.FindCom("Username").GetComponent<UILabel>();

        matchingB = gameObject.FindCom("Enemy/EnemyMatching");
    }

    private void InitGeneralInfo()
    {
        fightingGO = gameObject.FindCom("General/Fighting");
    }

    /// <summary>
    /// 更新玩家A的显示信息
    /// </summary>
    public void UpdatePlayerA(GCompTeamInfo teamInfo, ViewID viewID)
    {
        // A null team means this slot is still being matched: the team details and score panel are
        // hidden and the waiting node is shown.
        if (teamInfo == null)
        {
            resultA.SetActive(false);
            playerA.SetActive(false);
            matchingA.SetActive(true);
            return;
        }
        playerA.SetActive(true);
        matchingA.SetActive(false);

        leaderA.SetActive(teamInfo.IsLeader);
        memberA.SetActive(!teamInfo.IsLeader);

        // Besides the result nodes, this also resets the score panel to placeholders while the
        // match manager is waiting for a result.
        UpdatePlayerAResult(teamInfo.BattleResult);

        //英雄
        PartRoleHeadIcon icon = null;
        ArmyHeroSimple heroSimple = null;
        // Existing icons go back to the common pool first, so repeated updates replace icons
        // rather than append to them.
        GameUtil.DeleteAllChildrenToCommonPool(tableHeroA.transform);
        for (int i = 0; i < teamInfo.ArmyInfo.HeroList.Count; i++)
        {
            heroSimple = teamInfo.ArmyInfo.HeroList[i];
            icon = PartRoleHeadIcon.CreateHeadIcon(tableHeroA.gameObject);
            icon.SetData(heroSimple, viewID);
            icon.transform.localScale = new Vector3(heroScale, heroScale, heroScale);
        }
        // Asks the UITable to lay out the newly added icons again.
        tableHeroA.repositionNow = true;
        //主角
        GameUtil.DeleteAllChildrenToCommonPool(mainRoleA.transform);
        heroSimple = teamInfo.ArmyInfo.Player;
        icon = PartRoleHeadIcon.CreateHeadIcon(mainRoleA.gameObject);
        icon.SetData(heroSimple, viewID);
        icon.transform.localScale = new Vector3(playerScale, playerScale, playerScale);

        labelNameA.text = teamInfo.ArmyInfo.PlayerName;

        //法术
        MagicCfg magicInfo = ItemCfgHelper.instance.GetConfig(teamInfo.ArmyInfo.ArmyMagic.ModelId) as MagicCfg;
        MagicIconItem magicDE = magicGOA.ReuseOrAdd<MagicIconItem>();
        string strQuality = BaseQualityInfo.Instance(magicInfo.quality, QualityInfoType.MAGIC_LITTLE).GetColortBG();
        magicDE.SetMagicIcon("icon", magicInfo.icon);
        magicDE.SetMagicQuality("GeZi1", strQuality);
        magicDE.SetMagicLevel("Level", string.Format("Lv.{0}", teamInfo.ArmyInfo.ArmyMagic.Level));

    }

    /// <summary>
    /// 更新玩家A的战报显示信息
    /// </summary>
    private void UpdatePlayerAResult(GCBattleResult result)
    {
        // Exactly one of the three result nodes is shown for WIN, LOSE or DRAW; any other value
        // hides all three.
        resWinA.SetActive(result == GCBattleResult.WIN);
        resLoseA.SetActive(result == GCBattleResult.LOSE);
        resDrawA.SetActive(result == GCBattleResult.DRAW);

        // While waiting, the score panel shows placeholder text, so UpdateShowScore has to be
        // called afterwards to write real scores.
        if (GCompMatchingMgr.Instance.WaitingResult)
        {
            resultA.SetActive(true);
            InitShowSocreWait();
        }
        else
        {
            resultA.SetActive(false);
        }
    }

    /// <summary>
    /// 更新个人小队战报分数
    /// </summary>
    public void UpdateShowScore()
    {
        // Reads the shared team score push; a null message, a null or empty list, or no entry for
        // this row all fall back to the placeholder state.
        GCPushMemberScoreRspMsg msg = GCompMatchBattleSynDataHolder.Instance.TeamBattleResult;
        if (msg == null)
        {
            InitShowSocreWait();
            return;
        }
        List<GCMemberScore> scoreList = msg.memberScore;
        int count = 0;
        if (scoreList == null || (count = scoreList.Count) <= 0)
        {
            InitShowSocreWait();
            return;
        }
        GCMemberScore memberScore = null;

        // Takes the first non-null entry whose index matches this row; any later duplicate is
        // ignored.
        for (int i = 0; i < count; i++)
        {
            if (scoreList[i] != null && scoreList[i].index == index)
            {
                memberScore = scoreList[i];
                break;
            }
        }

        if (memberScore == null)
        {
            InitShowSocreWait();
            return;
        }

        personalScoreLabelA.text = string.Format(personalScoreStr, memberScore.personalScore);
        groupScoreLabelA.text = string.Format(groupScoreStr, memberScore.groupScore);
        // Real scores replace the pending effects.
        personalScoreDianEffectObj.SetActive(false);
        groupScoreDianEffectObj.SetActive(false);
    }

    /// <summary>
    /// 数值待显示
    /// </summary>
    private void InitShowSocreWait()
    {
        personalScoreLabelA.text = waitPersonalScoreStr;
        groupScoreLabelA.text = waitGroupScoreStr;
        personalScoreDianEffectObj.SetActive(true);
        groupScoreDianEffectObj.SetActive(true);
    }

    /// <summary>
    /// 更新玩家B的显示信息
    /// </summary>
    public void UpdatePlayerB(GCompTeamInfo teamInfo, ViewID viewID)
    {
        // Side B has no score panel, so a null team only swaps the team node for the waiting node.
        if (teamInfo == null)
        {
            playerB.SetActive(false);
            matchingB.SetActive(true);
            return;
        }
        playerB.SetActive(true);
        matchingB.SetActive(false);

        leaderB.SetActive(teamInfo.IsLeader);
        memberB.SetActive(!teamInfo.IsLeader);

        UpdatePlayerBResult(teamInfo.BattleResult);

        //英雄
        PartRoleHeadIcon icon = null;
        ArmyHeroSimple heroSimple = null;
        // Same clear-then-rebuild order as side A, so repeated calls do not stack icons.
        GameUtil.DeleteAllChildrenToCommonPool(tableHeroB.transform);
        for (int i = 0; i < teamInfo.ArmyInfo.HeroList.Count; i++)
        {
            heroSimple = teamInfo.ArmyInfo.HeroList[i];
            icon = PartRoleHeadIcon.CreateHeadIcon(tableHeroB.gameObject);
            icon.SetData(heroSimple, viewID);
            icon.transform.localScale = new Vector3(heroScale, heroScale, heroScale);
        }
        tableHeroB.repositionNow = true;
        //主角
        GameUtil.DeleteAllChildrenToCommonPool(mainRoleB.transform);
        heroSimple = teamInfo.ArmyInfo.Player;
        icon = PartRoleHeadIcon.CreateHeadIcon(mainRoleB.gameObject);
        icon.SetData(heroSimple, viewID);
        icon.transform.localScale = new Vector3(playerScale, playerScale, playerScale);

        labelNameB.text = teamInfo.ArmyInfo.PlayerName;

        //法术
        MagicCfg magicInfo = ItemCfgHelper.instance.GetConfig(teamInfo.ArmyInfo.ArmyMagic.ModelId) as MagicCfg;
        MagicIconItem magicDE = magicGOB.ReuseOrAdd<MagicIconItem>();
        string strQuality = BaseQualityInfo.Instance(magicInfo.quality, QualityInfoType.MAGIC_LITTLE).GetColortBG();
        magicDE.SetMagicIcon("icon", magicInfo.icon);
        magicDE.SetMagicQuality("GeZi1", strQuality);
        magicDE.SetMagicLevel("Level", string.Format("Lv.{0}", teamInfo.ArmyInfo.ArmyMagic.Level));
    }

    /// <summary>
    /// 更新玩家B的战报显示信息
    /// </summary>
    private void UpdatePlayerBResult(GCBattleResult result)
    {
        // Only the three result nodes change here; unlike side A, B never touches a score panel.
        resWinB.SetActive(result == GCBattleResult.WIN);
        resLoseB.SetActive(result == GCBattleResult.LOSE);
        resDrawB.SetActive(result == GCBattleResult.DRAW);
    }

    /// <summary>
    /// 更新总体显示信息
    /// </summary>
    public void UpdateGeneralInfo(bool isFighting = false)
    {
        // The parameter defaults to false, so a call without an argument hides the fighting
        // marker.
        fightingGO.SetActive(isFighting);
    }

    /// <summary>
    /// 基础界面关闭时
    /// </summary>
    public void OnClose()
    {
        // Each handle saved by InitEventListener is passed to DoOnceNull, then the list is cleared
        // so a later InitEventListener starts with no stale handles.
        for (int i = 0, len = eveList.Count; i < len; i++)
        {
            eveList[i].DoOnceNull();
        }
        eveList.Clear();
    }
}
