/*
 * Button-only version of a match slot, with no team names. It shows the check button after a
 * finish and the fight button while in progress, and it shows neither before the start or with no
 * match. Both buttons open live playback for the current match.
 */
using GameFramework;
using UnityEngine;


#region 组件

public class GCompTwoSide2 : MonoBehaviour, IGCompTwoSide
{
    private GameObject matchGO;

    private UIButton btnMatch;

    private UIButton btnFight;

    public void Init()
    {
        matchGO = gameObject.FindCom("Pos");
        btnMatch = matchGO.FindCom("BtnCheck").GetComponent<UIButton>();
        btnFight = matchGO.FindCom("Fight").GetComponent<UIButton>();
    }

    public void UpdateView(GCompMatchData matchData)
    {
        // The Pos object is shown on every update, even when there is no match.
        matchGO.SetActive(true);
        if (matchData == null)
        {
            NotMatch();
            return;
        }

        switch (matchData.CurStatus)
        {
            case GCompEventsStatus.None:
            case GCompEventsStatus.Prepare:
                NotStart();
                break;
            case GCompEventsStatus.Finish:
                Finish();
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
        // Captures the current match, so both buttons replay the data from the latest update.
        EventDelegate.Callback action = delegate ()
        {
            GCompLivePlaybackLogic.Instance.ShowView(matchData);
        };

        UIUtility.SetButtonEventDelegate(btnMatch, action, false);
        UIUtility.SetButtonEventDelegate(btnFight, action, false);
    }

    #region view

    private void NotMatch()
    {
        btnMatch.gameObject.SetActive(false);
        btnFight.gameObject.SetActive(false);
    }

    private void NotStart()
    {
        btnMatch.gameObject.SetActive(false);
        btnFight.gameObject.SetActive(false);
    }

    private void Fighting()
    {
        btnMatch.gameObject.SetActive(false);
        btnFight.gameObject.SetActive(true);
    }

    private void Finish()
    {
        btnMatch.gameObject.SetActive(true);
        btnFight.gameObject.SetActive(false);
    }

    #endregion
}
#endregion
