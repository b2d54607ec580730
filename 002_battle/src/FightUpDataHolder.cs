/*
 * Keeps the single synced growth record in a pooled singleton and broadcasts it after each
 * successful sync.
 */
using UIEventSystem;

public class FightUpDataHolder
{
    public static FightUpDataHolder Instance
    {
        get { return SingletonPool.Get<FightUpDataHolder>(); }
    }

    private SynDataSingleHolder<FSUserFightingGrowthData> dataSingleHolder = new SynDataSingleHolder<FSUserFightingGrowthData>();

    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        bool result = dataSingleHolder.Syn(msgDataSyn);

        // Listeners hear only successful syncs and get the current record as the event argument; a
        // failed sync just returns false.
        if (result)
            UIEventMgr.Raise(FightUpEvent.dataChanged.ToString(), Get());

        return result;
    }

    public FSUserFightingGrowthData Get()
    {
        return dataSingleHolder.get();
    }

    public enum FightUpEvent
    {
        /// <summary>
        /// The member's name string is used as the event key.
        /// </summary>
        dataChanged
    }
}
