/*
 * Shows one bracket match with two named teams. UpdateView writes the group names, grays the loser
 * after a finish, and shows the check or fight button by match status. The match last passed to
 * UpdateView is kept in a field and read by the press handlers that open a group info tip. The
 * same match is captured by the button actions that open live playback. Init must run first,
 * because every other method uses the references it finds.
 */
using GameFramework;
using UnityEngine;

#region 组件

public class GCompTwoSide : MonoBehaviour, IGCompTwoSide
{
    private UISprite spriteBgGroupA;

    private UILabel labelNameGroupA;

    private UISprite spriteBgGroupB;

    private UILabel labelNameGroupB;

    private UIButton btnMatch;

    private UIButton btnFight;

    private GameObject teamAGO;

    private GameObject teamBGO;

    /// <summary>
    /// Replaced on each UpdateView, including with null.
    /// </summary>
    private GCompMatchData matchData;


    public void Init()
    {
        spriteBgGroupA = gameObject.FindCom("Team1/LabelBg").GetComponent<UISprite>();
        labelNameGroupA = gameObject.FindCom("Team1/Name").GetComponent<UILabel>();
        spriteBgGroupB = gameObject.FindCom("Team2/LabelBg").GetComponent<UISprite>();
        labelNameGroupB = gameObject.FindCom("Team2/Name").GetComponent<UILabel>();
        btnMatch = gameObject.FindCom("BtnCheck").GetComponent<UIButton>();
        btnFight = gameObject.FindCom("Fight").GetComponent<UIButton>();
        teamAGO = gameObject.FindCom("Team1");
        teamBGO = gameObject.FindCom("Team2");

        // Press opens a tip for that side's group, and release hides it.
        UIEventListener.Get(teamAGO).onPress = ShowTipsGroupA;
        UIEventListener.Get(teamBGO).onPress = ShowTipsGroupB;
    }

    private void ShowTipsGroupA(GameObject go, bool state)
    {
        if (state)
        {
            // The tip is skipped when there is no match, no group or an empty group id.
            if (matchData == null || matchData.GroupA == null || string.IsNullOrEmpty(matchData.GroupA.GroupId))
            {
                return;
            }
            GCompGroupInfoLogic.Instance.ShowView(go, matchData.GroupA);
        }
        else
        {
            GCompGroupInfoLogic.Instance.HideView();
        }
    }

    private void ShowTipsGroupB(GameObject go, bool state)
    {
        if (state)
        {
            if (matchData == null || matchData.GroupB == null || string.IsNullOrEmpty(matchData.GroupB.GroupId))
            {
                return;
            }
            GCompGroupInfoLogic.Instance.ShowView(go, matchData.GroupB);
        }
        else
        {
            GCompGroupInfoLogic.Instance.HideView();
        }
    }

    public void UpdateView(GCompMatchData matchData)
    {
        this.matchData = matchData;
        if (matchData == null)
        {
            NotMatch();
            return;
        }

        // A non-null match must carry both groups, because their names are read without checks.
        labelNameGroupA.text = matchData.GroupA.GroupName;
        labelNameGroupB.text = matchData.GroupB.GroupName;

        // None and Prepare show no buttons, and Finish shows the check button. Any other status is
        // treated as in progress and shows the fight button.
        switch(matchData.CurStatus)
        {
            case GCompEventsStatus.None:
            case GCompEventsStatus.Prepare:
                NotStart();
                break;
            case GCompEventsStatus.Finish:
                // A null Winner counts as side B winning, so side A is grayed.
                bool isWinA = matchData.Winner != null && matchData.Winner.Equals(matchData.GroupA.GroupId);
                Finish(isWinA);
                break;
            default:
                Fighting();
                break;
        }
        UpdateClickAction(matchData);
    }

    public int Position { get; set; }

    private void UpdateClickAction(GCompMatchData matchData)
    {
        // The delegate captures this match, so both buttons open playback for the data from the
        // latest update.
        EventDelegate.Callback action = delegate ()
        {
            GCompLivePlaybackLogic.Instance.ShowView(matchData);
        };

        UIUtility.SetButtonEventDelegate(btnMatch, action, false);
        UIUtility.SetButtonEventDelegate(btnFight, action, false);
    }

    #region setView

    private void NotMatch()
    {
        string text;
        // The empty-slot text depends on parity: odd positions such as 3 use config text 528, and
        // even ones use 529.
        if (Position % 2 == 1)
        {
            text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("528").Text;
        }
        else
        {
            text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("529").Text;
        }

        labelNameGroupA.text = text;
        labelNameGroupB.text = text;

        GameUtil.GraySprite(spriteBgGroupA.gameObject, false);
        GameUtil.GraySprite(spriteBgGroupB.gameObject, false);

        btnMatch.gameObject.SetActive(false);
        btnFight.gameObject.SetActive(false);
    }

    private void NotStart()
    {
        GameUtil.GraySprite(spriteBgGroupA.gameObject, false);
        GameUtil.GraySprite(spriteBgGroupB.gameObject, false);

        btnMatch.gameObject.SetActive(false);
        btnFight.gameObject.SetActive(false);
    }

    private void Fighting()
    {
        GameUtil.GraySprite(spriteBgGroupA.gameObject, false);
        GameUtil.GraySprite(spriteBgGroupB.gameObject, false);

        btnMatch.gameObject.SetActive(false);
        btnFight.gameObject.SetActive(true);
    }

    private void Finish(bool winnerIsA)
    {
        // Only the losing side is grayed. The other states reset both sides, so gray does not
        // carry over from an earlier result.
        GameUtil.GraySprite(spriteBgGroupA.gameObject, !winnerIsA);
        GameUtil.GraySprite(spriteBgGroupB.gameObject, winnerIsA);

        btnMatch.gameObject.SetActive(true);
        btnFight.gameObject.SetActive(false);
    }

    #endregion
}
#endregion
