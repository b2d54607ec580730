/*
 * Supplies the live-playback view's data, reading it fresh on every access. Group scores and the
 * MVP come from the holder's detail info, and messages come from the fighting-record holder keyed
 * by MatchData's id, so MatchData must be set before MsgList is read. Register creates a new
 * monitor on each call, which replaces any earlier callback, and it must run before Fire.
 */
using System;
using System.Collections.Generic;

public class GCompLivePlaybackViewData { 
    ViewDataMonitor monitor;

    GCompMatchData matchData;

    public GCompLivePlaybackViewData()
    { 
    }

    public void Register(System.Action UpdateFunc)
    {
        monitor = new ViewDataMonitor();
        monitor.regAction(UpdateFunc);
    }

    public void Fire()
    {
        monitor.fireUpdate();
    }

    public GCompGroupScore GroupInfoA
    {
        get {
            var detailInfo = GCompHolderVisitor.GetDetailInfoSyn();
            // Index 0 is side A and index 1 is side B, so GroupScores needs at least two entries.
            return detailInfo.GroupScores[0];
        }
    }

    public GCompGroupScore GroupInfoB
    {
        get
        {
            var detailInfo = GCompHolderVisitor.GetDetailInfoSyn();
            return detailInfo.GroupScores[1];
        }
    }


    public GCompPersonalRecord MvpInfo
    {
        get
        {
            var detailInfo = GCompHolderVisitor.GetDetailInfoSyn();
            if (detailInfo.Mvp == null)
            {
                // When no MVP exists, a default record is returned instead of null.
                return GCompUtil.GetDefaulMvp();
            }

            return detailInfo.Mvp;
        }
    }

    public List<GCompFightingRecord> MsgList
    {
        get { return GCompFightingRecordHolder.Instance.GetMatchMsg(matchData.MatchId); }
    }

    public GCompMatchData MatchData
    {
        get { return matchData; }
        set { matchData = value; }
    }
}
