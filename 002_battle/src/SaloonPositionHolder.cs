/*
 * Applies position sync messages to a list holder and turns each change into a SaloonMgr event.
 * Add events carry the SaloonPosition object, while Remove and Move carry only the id. Single-id
 * results are raised before list results, and updated ids come before the list of added ids.
 * GetAll and Get read the synced list directly.
 */
using System.Collections.Generic;
using DataSyn;
public class SaloonPositionHolder
{
    private SynDataListHolder<SaloonPosition> dataListHolder = new SynDataListHolder<SaloonPosition>();

    public static SaloonPositionHolder Instance
    {
        get {return SingletonPool.Get<SaloonPositionHolder>(); }
    }

    public List<SaloonPosition> GetAll()
    {
        return dataListHolder.getItemList();
    }

    public bool Syn(MsgDataSyn msgDataSyn)
    {
        SynDataResult dataSynResult = SynDataResult.NewInstance();
        bool result = dataListHolder.Syn(msgDataSyn, dataSynResult);
        if (dataSynResult.AddId != null)
        {
            //把事件抛出来
            SaloonMgr.Raise(SaloonEventEnum.Add, Get(dataSynResult.AddId));
        }
        if (dataSynResult.RemoveId != null)
        {
            SaloonMgr.Raise(SaloonEventEnum.Remove, dataSynResult.RemoveId);
        }
        if (dataSynResult.UpdateId != null)
        {
            SaloonMgr.Raise(SaloonEventEnum.Move, dataSynResult.UpdateId);
        }
        if(dataSynResult.UpdateIdList.Count > 0)
        {
            foreach(string id in dataSynResult.UpdateIdList)
            {
                SaloonMgr.Raise(SaloonEventEnum.Move, id);
            }
        }
        if (dataSynResult.AddIdList.Count > 0)
        {
            foreach (string id in dataSynResult.AddIdList)
            {
                SaloonMgr.Raise(SaloonEventEnum.Add, Get(id));
            }
        }
        return result;

    }

    /// <summary>
    /// Linear scan; returns null when no position has this id.
    /// </summary>
    public SaloonPosition Get(string id)
    {
        SaloonPosition ret = null;
        List<SaloonPosition> all = dataListHolder.getItemList();
        foreach (SaloonPosition pos in all)
        {
            if (id.Equals(pos.Id))
            {
                ret = pos;
                break;
            }
        }
        return ret;
    }
}
