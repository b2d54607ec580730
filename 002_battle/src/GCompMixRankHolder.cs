/*
 * Stores the server-pushed list of total power rankings. After each sync it notifies the prepare
 * scene and asks GroupPrepareViewData to rebuild its mix rank data.
 */
using System.Collections.Generic;
using DataSyn;
using UnityEngine;


public class GCompMixRankHolder
{
    //保存最新的同步数据
    private SynDataListHolder<GCompMixRankSyn> holder = new SynDataListHolder<GCompMixRankSyn>();

    public static GCompMixRankHolder Instance
    {
        get
        {
            return SingletonPool.Get<GCompMixRankHolder>();
        }
    }

    /// <summary>
    /// 同步数据
    /// </summary>
    /// <returns></returns>
    public bool Syn(MsgDataSyn datas)
    {
        bool result = holder.Syn(datas);    
        
        UIEventSystem.UIEventMgr.Raise(GCompEvent.PreprareSceneMixRankDataCome.ToString(), null);
        // Runs after the event is raised, whatever the sync result was.
        GroupPrepareViewData.Instance.ReBuildMixRankData();
        
        return result;
    }

    /// <summary>
    /// 获取服务器推送总战力信息
    /// </summary>
    /// <returns></returns>
    public List<GCompMixRankSyn> GetMixRankList()
    {
        return holder.getItemList();
    }
}
