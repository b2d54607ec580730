/*
 * Pooled singleton cache of online members built on a SynDataListHolder; sync messages feed it and
 * the UI reads the list back.
 */
using System.Collections.Generic;

public class GCompOnlineMemberHolder
{
    private SynDataListHolder<GCompOnlineMemberSyn> holder = new SynDataListHolder<GCompOnlineMemberSyn>();

    public static GCompOnlineMemberHolder Instance
    {
        get
        {
            return SingletonPool.Get<GCompOnlineMemberHolder>();
        }
    }

    public bool Syn(DataSyn.MsgDataSyn datas)
    { 
        bool result = holder.Syn(datas);
        // The update event is raised after every sync, even when Syn returns false.
        UIEventSystem.UIEventMgr.Raise(GCompEvent.OnlineMemberUpdate.ToString(), null);
        return result;
    }

    /// <summary>
    /// 获取所有在线成员
    /// </summary>
    public List<GCompOnlineMemberSyn> GetOnlineMembers()
    {
        return holder.getItemList();
    }
}
