/*
 * Stores the latest synced detail info of the competing guilds in a single-item holder. Syn
 * forwards server messages to it and GetDetailInfoSyn returns the stored object. Unlike the base
 * info and match holders, no UI event is raised after syncing.
 */
using DataSyn;
using UnityEngine;


    /// <summary>
    /// 赛事公会详细信息
    /// </summary>
    public class GCompDetailInfoHolder
    {
        //保存最新的同步数据
        private SynDataSingleHolder<GCompDetailInfoSyn> holder = new SynDataSingleHolder<GCompDetailInfoSyn>();

        public static GCompDetailInfoHolder Instance
        {
            get
            {
                return SingletonPool.Get<GCompDetailInfoHolder>();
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
        /// 获取赛事公会详细信息
        /// </summary>
        /// <returns></returns>
        public GCompDetailInfoSyn GetDetailInfoSyn()
        {
            return holder.get();
        }
    }
