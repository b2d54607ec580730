/*
 * Keeps the latest synced audition record in a single-item sync holder. Syn forwards a server data
 * message into it and GetAuditionSyn returns whatever the holder currently stores; no UI event is
 * raised.
 */
using DataSyn;
using UnityEngine;

/// <summary>
/// 跨服战选拔赛记录holder
/// </summary>
public class GCompAuditionHolder
{
    //保存最新的同步数据
    private SynDataSingleHolder<GCompAuditionSyn> holder = new SynDataSingleHolder<GCompAuditionSyn>();

    public static GCompAuditionHolder Instance
    {
        get
        {
            return SingletonPool.Get<GCompAuditionHolder>();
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
    /// 获取选拔赛记录
    /// </summary>
    /// <returns></returns>
    public GCompAuditionSyn GetAuditionSyn()
    {
        return holder.get();
    }
            
}
