/*
 * Lazily created single instance that keeps the synced list of group log entries. Syn passes each
 * server sync message to a SynDataListHolder, and getList returns the list that this holder keeps.
 * The field is named dataSingleHolder, but it is a list holder.
 */
using System.Collections.Generic;

public class GroupLogDataHolder
{
    private static GroupLogDataHolder _instance;
    private SynDataListHolder<GroupLogData> dataSingleHolder = new SynDataListHolder<GroupLogData>();

    public static GroupLogDataHolder Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GroupLogDataHolder();
            }
            return _instance;
        }
    }

    public List<GroupLogData> getList()
    {
        return dataSingleHolder.getItemList();
    }
    
    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        bool result = dataSingleHolder.Syn(msgDataSyn);

        return result;
    }
}
