/*
 * Pooled singleton cache of betting data per match, filled by sync messages and searched by match
 * id.
 */
using System;
using UnityEngine;
using DataSyn;
using System.Resources;

public class GCompSelfGuessItemHolder
{
    public SynDataListHolder<GCompGuessBaseInfoSyn> holder = new SynDataListHolder<GCompGuessBaseInfoSyn>();

    public static GCompSelfGuessItemHolder Instance
    {
        get
        {
            return SingletonPool.Get<GCompSelfGuessItemHolder>();
        }
    }

    public bool Syn(MsgDataSyn datas)
    {
        return holder.Syn(datas);
    }

    public GCompGuessBaseInfoSyn GetMyGuessBaseInfo(int matchId)
    { 
        // A linear scan returns the first entry whose MatchId equals matchId, or null if no entry
        // matches.
        for(int i = 0; i < holder.getItemList().Count; i++)
        {
            GCompGuessBaseInfoSyn temp = holder.getItemList()[i];
            if (temp.MatchId.Equals(matchId))
                return temp;
        }
        return null;
    }
}
