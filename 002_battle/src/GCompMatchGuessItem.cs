/*
 * Drives one row of the match guess list, and the same row prefab serves both tabs. Init must run
 * first to look up the child widgets by path. The UpdateView overload that takes
 * GCompGuessTotalInfoSyn shows a bet the player has already made: the side chosen, its odds, the
 * possible payout, and a win or loss result. The overload that takes GCompGuessBaseInfoSyn shows a
 * match still open for betting: two bet buttons that open the bet dialog, greyed out once the
 * player has bet on that match, with the result panel hidden. Both overloads also fill in the
 * group names, icons, odds and session text. Rows are reused, so every state that one overload
 * sets, the other must set again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GameFramework;

public class GCompMatchGuessItem : MonoBehaviour  {

	//-- 控件 --
	UILabel labelTitle;
	UILabel labelMatchInfo;
	UILabel labelNum;
	UITexture texGroupIconA;
    UITexture texGroupIconB;
    UILabel labelGroupNameA;
    UILabel labelGroupNameB;
    UIButton btnBetA;
    UIButton btnBetB;
    UILabel labelBetA;
    UILabel labelBetB;
    UILabel labelGuessStatus;

    GameObject resultParentGO;
    GameObject resultWinGO;
    GameObject resultFailGO;

    /// <summary>
    /// MyGuess and CurGuess are two panels in the same row; the SetBtnStatus overloads switch them
    /// so only one is visible at a time.
    /// </summary>
    GameObject myGuessGO;
    GameObject curGurssGO;
    GameObject myGuessRedGO;
    GameObject myGuessBlueGO;
    UILabel labelMyGuessBet;
    UILabel lableMyGuessCoin;

    UILabel labelGuessSuccCoin;

    //-- 方法 --
    public void Init()
    {
		// Each FindCom path must exist in the row prefab; the GetComponent calls run on whatever
		// FindCom returns.
		labelTitle = gameObject.FindCom("CurrentTime").GetComponent<UILabel>();
		labelMatchInfo = gameObject.FindCom("CurrentGroup").GetComponent<UILabel>();
		labelNum = gameObject.FindCom("CurrentGC").GetComponent<UILabel>();
        texGroupIconA = gameObject.FindCom("LeftGroup/Texture").GetComponent<UITexture>();
        texGroupIconB = gameObject.FindCom("RightGroup/Texture").GetComponent<UITexture>();
        labelGroupNameA = gameObject.FindCom("LeftGroup/Name").GetComponent<UILabel>();
        labelGroupNameB = gameObject.FindCom("RightGroup/Name").GetComponent<UILabel>();

         btnBetA = gameObject.FindCom("CurGuess/BtnRed").GetComponent<UIButton>();
         btnBetB = gameObject.FindCom("CurGuess/BtnBlue").GetComponent<UIButton>();
        labelBetA = gameObject.FindCom("CurGuess/BtnRed/Num").GetComponent<UILabel>();
        labelBetB = gameObject.FindCom("CurGuess/BtnBlue/Num").GetComponent<UILabel>();
        labelGuessStatus = gameObject.FindCom("State").GetComponent<UILabel>();

        resultParentGO = gameObject.FindCom("GCResult");
        resultWinGO = gameObject.FindCom("GCResult/Success");
        resultFailGO = gameObject.FindCom("GCResult/Fail");

        myGuessGO = gameObject.FindCom("MyGuess");
        curGurssGO = gameObject.FindCom("CurGuess");
        myGuessRedGO = gameObject.FindCom("MyGuess/BtnRed");
        myGuessBlueGO = gameObject.FindCom("MyGuess/BtnBlue");
        lableMyGuessCoin = gameObject.FindCom("MyGuess/MayGet/Num").GetComponent<UILabel>();
        labelMyGuessBet = gameObject.FindCom("MyGuess/Num").GetComponent<UILabel>();

        labelGuessSuccCoin = gameObject.FindCom("GCResult/Success/Get/Num").GetComponent<UILabel>();
    }

    //初始化道印胜负信息
    public void UpdateView(GCompGuessTotalInfoSyn totalInfo)
    {
        // Every part is read through totalInfo.GetBaseInfo(), which is called twice here.
        SetGroupInfo(totalInfo.GetBaseInfo());
        SetBottomLabel(totalInfo);
        SetBtnStatus(totalInfo);
        // The payout shown in the result panel is the same MyGuessMayGetCoin value that
        // SetBtnStatus puts in the MyGuess panel.
        SetResultStatusByType(totalInfo.GetGuessResult,totalInfo.MyGuessMayGetCoin());
        SetSessionInfo(totalInfo.GetBaseInfo());
    }

    //初始化可押注信息
    public void UpdateView(GCompGuessBaseInfoSyn baseInfo)
    {
        SetGroupInfo(baseInfo);
        SetBottomLabel(baseInfo);
        SetBtnStatus(baseInfo);
        // A row for an open bet always hides the result panel, which clears any win or loss state
        // left from earlier use of the row.
        SetResultStatusByType(GCompMatchGuessResult.NotFinish);
        SetSessionInfo(baseInfo);
    }

    private void SetSessionInfo(GCompGuessBaseInfoSyn baseInfo)
    {
        labelTitle.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("530").Text, baseInfo.SessionId);
        labelMatchInfo.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("531").Text, baseInfo.EventsType, baseInfo.FightNum);            
    }

    private void SetGroupInfo(GCompGuessBaseInfoSyn baseInfo)
    {
        // The player count is the total of both groups; for example, 12 in A and 9 in B give 21.
        labelNum.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("532").Text, baseInfo.GroupA.TotalPlayer+baseInfo.GroupB.TotalPlayer);

        texGroupIconA.mainTexture = GroupUtil.LoadGroupIcon(baseInfo.GroupA.GroupIcon);
        texGroupIconB.mainTexture = GroupUtil.LoadGroupIcon(baseInfo.GroupB.GroupIcon);
        labelGroupNameA.text = baseInfo.GroupA.GroupName;
        labelGroupNameB.text = baseInfo.GroupB.GroupName;
        // Both odds labels use the same format entry and differ only in the rate passed in.
        labelBetA.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("533").Text, baseInfo.BetRateA);
        labelBetB.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("533").Text, baseInfo.BetRateB);
    }

    private void SetBottomLabel(GCompGuessTotalInfoSyn totalInfo)
    {
        // A bet on a match that is no longer in the current guess list gets a different status
        // text from one that is still listed.
        bool notInCurGuess = !GCompMatchGuessLogic.Instance.IsInCurrentGuess(totalInfo.MatchId);
        if (notInCurGuess)
        {
            labelGuessStatus.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("534").Text;
        }
        else
        {
            labelGuessStatus.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("535").Text;
        }
    }

    private void SetBottomLabel(GCompGuessBaseInfoSyn baseInfo)
    {
        // In the open-bet list the status text only appears once the player has bet on this match;
        // otherwise it is cleared so a reused row shows nothing.
        bool isGuess = GCompMatchGuessLogic.Instance.HasGuess(baseInfo.MatchId);
        if (isGuess)
        {
            labelGuessStatus.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("488").Text;
        }
        else
        {
            labelGuessStatus.text = string.Empty;
        }
    }

    //按钮状态
    private void SetBtnStatus(GCompGuessTotalInfoSyn totalInfo)
    {
        // The red marker means the bet was on group A; any other group ID shows the blue marker.
        bool isGuessA = totalInfo.GroupId.Equals(totalInfo.GetBaseInfo().GroupA.GroupId);

        myGuessGO.SetActive(true);
        curGurssGO.SetActive(false);
        myGuessRedGO.SetActive(isGuessA);
        myGuessBlueGO.SetActive(!isGuessA);
        labelMyGuessBet.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("533").Text, totalInfo.MyBetRate());
        lableMyGuessCoin.text = totalInfo.MyGuessMayGetCoin().ToString();
    }

    private void SetBtnStatus(GCompGuessBaseInfoSyn baseInfo)
    {
        // The lambdas capture this baseInfo, so a reused row's buttons always point at the match
        // it last displayed.
        UIUtility.SetButtonEventDelegate(btnBetA, () => BtnBetClick(baseInfo.MatchId,baseInfo.GroupA.GroupId));

        UIUtility.SetButtonEventDelegate(btnBetB, () => BtnBetClick(baseInfo.MatchId, baseInfo.GroupB.GroupId));

        myGuessGO.SetActive(false);
        curGurssGO.SetActive(true);
        // HasGuess looks through the player's own guess list, so a match the player has already
        // bet on greys out both buttons.
        bool hasGuess = GCompMatchGuessLogic.Instance.HasGuess(baseInfo.MatchId);
        GCompUtil.GrayAndDisableBoxCollider(btnBetA,hasGuess,!hasGuess);
        GCompUtil.GrayAndDisableBoxCollider(btnBetB,hasGuess,!hasGuess);
    }


    /// <summary>
    /// coinNum defaults to 0, which is only used for the NotFinish case where it is never shown.
    /// </summary>
    private void SetResultStatusByType(GCompMatchGuessResult resultType,double coinNum = 0)
    {
        switch (resultType)
        {
            case GCompMatchGuessResult.NotFinish:
                SetNotResultStatus();
                break;
            case GCompMatchGuessResult.Win:
                SetResultStatus(true, coinNum);
                break;
            case GCompMatchGuessResult.Lose:
                SetResultStatus(false, coinNum);
                break;
            // Any other result value changes nothing, so the result panel keeps whatever state the
            // row was last given.
            default:
                break;
        }
    }

    private void SetNotResultStatus()
    {
        resultParentGO.SetActive(false);
    }

    private void SetResultStatus(bool win, double coinNum = 0)
    {
        resultParentGO.SetActive(true);
        // The amount is written even on a loss, but it sits under the Success node, so it only
        // shows when the win branch is active.
        labelGuessSuccCoin.text = coinNum.ToString();
        resultWinGO.SetActive(win);
        resultFailGO.SetActive(!win);
    }

    private void BtnBetClick(int matchId, string groupId)
    {
        // The group passed in decides which side the bet dialog shows and which odds it uses.
        GCompGuessCreationLogic.Instance.ShowView(matchId, groupId);
    }
}
