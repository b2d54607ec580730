/*
 * A singleton wrapper around a single-object sync holder for the player's WBUserData. Syn applies
 * a message and returns its result, Get gives the current data and GetVersion the holder's
 * version.
 */
using DataSyn;


public class WBUserDataHolder
{
    SynDataSingleHolder<WBUserData> dataSingleHolder = new SynDataSingleHolder<WBUserData>();

    public static WBUserDataHolder Instance
    {
        get
        {
            return SingletonPool.Get<WBUserDataHolder>();
        }
    }

    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        return dataSingleHolder.Syn(msgDataSyn);
    }

    public WBUserData Get()
    {
        return dataSingleHolder.get();
    }

    public int GetVersion()
    {
        return dataSingleHolder.getVersion();
    }
}
