/*
 * Pooled singleton cache of the player's own bets, filled by sync messages; each entry resolves
 * its match through GCompSelfGuessItemHolder.
 */
using System.Collections.Generic;
using UnityEngine;
using DataSyn;
using System.Resources;

public class GCompSelfGuessTotalInfoHolder
{
    public SynDataListHolder<GCompGuessTotalInfoSyn> holder = new SynDataListHolder<GCompGuessTotalInfoSyn>();

    public static GCompSelfGuessTotalInfoHolder Instance
    {
        get
        {
            return SingletonPool.Get<GCompSelfGuessTotalInfoHolder>();
        }
    }

    public bool Syn(MsgDataSyn datas)
    {
        return holder.Syn(datas);
    }

    /// <summary>
    /// 获取自己已经压注的对局
    /// </summary>
    /// <returns></returns>
    public List<GCompGuessTotalInfoSyn> GetMyselftGuessList()
    {
        // Whatever getItemList returns is passed straight through.
        return holder.getItemList();
    }
}
