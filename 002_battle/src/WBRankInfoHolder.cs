/*
 * A singleton wrapper around a single-object sync holder. Syn applies a message and returns the
 * holder's result, and Get returns the current WBRankInfo.
 */
using DataSyn;


public class WBRankInfoHolder
{
    SynDataSingleHolder<WBRankInfo> dataSingleHolder = new SynDataSingleHolder<WBRankInfo>();

    public static WBRankInfoHolder Instance
    {
        get
        {
            return SingletonPool.Get<WBRankInfoHolder>();
        }
    }

    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        return dataSingleHolder.Syn(msgDataSyn);
    }

    public WBRankInfo Get ()
    {
        return dataSingleHolder.get();
    }
}
