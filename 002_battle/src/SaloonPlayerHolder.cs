/*
 * Mirrors the synced player list into an id-keyed map for Get lookups. Syn first applies the
 * message to the list holder. It then copies each added or updated id from the list into the map
 * and writes null for a removed id. When the result says ReplaceAll, it clears the map and
 * rebuilds it from the whole list. Get returns null both for unknown ids and for removed ones.
 */
using System.Collections.Generic;

public class SaloonPlayerHolder
{
    private SynDataListHolder<SaloonPlayer> dataListHolder = new SynDataListHolder<SaloonPlayer>();
    private Dictionary<string, SaloonPlayer> splayerMap = new Dictionary<string, SaloonPlayer>();

    public static SaloonPlayerHolder Instance
    {
        get
        {
            return SingletonPool.Get<SaloonPlayerHolder>();
        }
    }
    
    public SaloonPlayer Get(string userId)
    {
        if (this.splayerMap.ContainsKey(userId))
        {
            return this.splayerMap[userId];
        }
        return null;
    }

    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        SynDataResult dataSynResult = SynDataResult.NewInstance();
        bool result = dataListHolder.Syn(msgDataSyn, dataSynResult);
        if (dataSynResult.AddId != null)
        {
            // getFromOri scans the list, so an id missing from it is stored as null.
            this.splayerMap[dataSynResult.AddId] = this.getFromOri(dataSynResult.AddId);
        }
        if (dataSynResult.RemoveId != null)
        {
            // The key stays with a null value, so Get treats it like an unknown id.
            this.splayerMap[dataSynResult.RemoveId] = null;
        }
        if (dataSynResult.UpdateId != null)
        {
            this.splayerMap[dataSynResult.UpdateId] = this.getFromOri(dataSynResult.UpdateId);
        }
        if (dataSynResult.UpdateIdList.Count > 0)
        {
            foreach (string id in dataSynResult.UpdateIdList)
            {
                this.splayerMap[id] = this.getFromOri(id);
            }
        }
        if (dataSynResult.AddIdList.Count > 0)
        {
            foreach (string id in dataSynResult.AddIdList)
            {
                this.splayerMap[id] = this.getFromOri(id);
            }
        }
        //直接替换数据
        if (dataSynResult.ReplaceAll)
        {
            List<SaloonPlayer> all = dataListHolder.getItemList();
            this.splayerMap.Clear();
            foreach (SaloonPlayer splayer in all)
            {
                this.splayerMap[splayer.Id] = this.getFromOri(splayer.Id);
            }
        }
        return result;
    }
    
    /// <summary>
    /// Linear search of the synced list; returns the first item whose Id equals id, or null.
    /// </summary>
    private SaloonPlayer getFromOri(string id)
    {
        SaloonPlayer ret = null;
        List<SaloonPlayer> all = dataListHolder.getItemList();
        
        foreach (SaloonPlayer ply in all)
        {
            if (id.Equals(ply.Id))
            {
                ret = ply;
                break;
            }
        }
        return ret;
    }
}
