/*
 * Holds the list of guessable matches synced from the server. Syn feeds data messages into a list
 * holder. GetCurrentGuessList returns that list, and GetGurrentGuessByMatchId searches it for one
 * match.
 */
using System;
using System.Collections.Generic;
using DataSyn;
using UnityEngine;


    /// <summary>
    /// 竞猜赛程holder
    /// </summary>
    public class GCompCanGuessItemHoder
    {
        /// <summary>
        /// 竞猜赛程数据(不包含防守公会的下注信息)
        /// </summary>
        public SynDataListHolder<GCompGuessBaseInfoSyn> holder = new SynDataListHolder<GCompGuessBaseInfoSyn>();

        public static GCompCanGuessItemHoder Instance
        {
            get
            {
                return SingletonPool.Get<GCompCanGuessItemHoder>();
            }
        }
        /// <summary>
        /// 同步数据
        /// </summary>
        /// <returns></returns>
        public bool Syn(MsgDataSyn datas)
        {
            return holder.Syn(datas);
        }


        /// <summary>
        /// 获取所有竞猜赛程
        /// </summary>
        /// <returns></returns>
        public List<GCompGuessBaseInfoSyn> GetCurrentGuessList()
        {
            return holder.getItemList();
        }

        /// <summary>
        /// 获取当前的竞猜
        /// </summary>
        /// <returns></returns>
        public GCompGuessBaseInfoSyn GetGurrentGuessByMatchId(int matchId)
        {
            // Linear scan that returns the first entry whose MatchId equals matchId. When several
            // entries share an id only the first is returned, and null comes back when none match
            // or the list is empty.
            List<GCompGuessBaseInfoSyn> currentGuessSynList = holder.getItemList();
            for (int i = 0; i < currentGuessSynList.Count; i++)
            {
                GCompGuessBaseInfoSyn info = currentGuessSynList[i];
                if (info.MatchId.Equals(matchId))
                {
                    return info;
                }
            }
            return null;
        }
    }
