/*
 * Singleton holder for the list of active random bosses, updated by sync messages. Every Syn
 * raises RandomBossShow, whether or not anything changed: true when at least one boss remains,
 * false otherwise. GetIconShowState gives the same answer on demand.
 */
using System.Collections.Generic;
using UnityEngine;
using UIEventSystem;

//随机boss 数据
//该数据表示的是随机boss的状态 。比如是否存在随机boss，当前存在的有多少个，是谁发布的数据等 
public class RandomBossDataHolder
{
    private SynDataListHolder<RandomBossData> dataListHolder = new SynDataListHolder<RandomBossData>();

    public static RandomBossDataHolder Instance
    {
        get { return SingletonPool.Get<RandomBossDataHolder>(); }
    }

    public int GetVersion()
    {
        return dataListHolder.getVersion();
    }

    public List<RandomBossData> getList()
    {
        return dataListHolder.getItemList();
    }

    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        // isNew is only passed back to the caller; the show event is raised whatever its value.
        bool isNew = dataListHolder.Syn(msgDataSyn);
        //这里只是引导boss数据变化成功的地方，具体的当数据修改后上层数据的展示，都不在这里处理。
        //所以这里不做清除引导数据的处理。
        List<RandomBossData> datalist = getList();
        GameDebug.Log(string.Format("boss数量变化，变化后为 {0}...", datalist != null ? datalist.Count : 0));
        if(datalist == null || datalist.Count == 0)
        {
            UIEventMgr.Raise(RandomBossShowEvent.RandomBossShow.ToString(), false); 
        }
        else
        {
            UIEventMgr.Raise(RandomBossShowEvent.RandomBossShow.ToString(), true);
        }
        return isNew;
    }

    public bool GetIconShowState()
    {
        List<RandomBossData> datalist = getList();
        if (datalist == null || datalist.Count == 0)
        {
            return false;
        }
        return true;
    }
}
