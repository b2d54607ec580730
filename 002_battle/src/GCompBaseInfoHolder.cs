/*
 * Caches the synced base competition info in a single-item holder and tells the UI after each sync
 * attempt; GetBaseInfo reads back what the holder stores.
 */
using DataSyn;
using UnityEngine;

/// <summary>
/// 缓存同步的公会战数据
/// </summary>
public class GCompBaseInfoHolder
{
    //保存最新的同步数据
    private SynDataSingleHolder<GCompBaseInfoSyn> holder = new SynDataSingleHolder<GCompBaseInfoSyn>();

    public static GCompBaseInfoHolder Instance 
    {
        get 
        {
            return SingletonPool.Get<GCompBaseInfoHolder>();
        }
    }

	/// <summary>
	/// 同步数据
	/// </summary>
	/// <returns></returns>
	public bool Syn(MsgDataSyn datas)
	{
        bool result = holder.Syn(datas);
        // Raised whether or not the holder accepted the data, so listeners refresh after every
        // sync message.
        UIEventSystem.UIEventMgr.Raise(GCompEvent.BaseInfoChange.ToString(), null);
		return result;
        
	}


    /// <summary>
    /// 获取预筹赛筹赛的基础数据
    /// </summary>
	/// <returns></returns>
    public GCompBaseInfoSyn GetBaseInfo()
    {
        return holder.get();
    }
}
