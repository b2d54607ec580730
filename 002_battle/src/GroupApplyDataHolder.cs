/// <summary>
/// Lazily created single instance that keeps the synced list of group applicants as GroupMemberData
/// entries. Syn hands each server sync message to a SynDataListHolder, and getVersion and getList
/// read back whatever that holder currently stores.
/// </summary>
public class GroupApplyDataHolder
{
    private static GroupApplyDataHolder _instance;
    private SynDataListHolder<GroupMemberData> dataListHolder = new SynDataListHolder<GroupMemberData>();

    public static GroupApplyDataHolder Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GroupApplyDataHolder();
            }
            return _instance;
        }
    }

    public int getVersion()
    {
        return dataListHolder.getVersion();
    }

    public System.Collections.Generic.List<GroupMemberData> getList()
    {
        return dataListHolder.getItemList();
    }


    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        bool result = dataListHolder.Syn(msgDataSyn);
        return result;
    }
}
