/*
 * A singleton that keeps the latest world boss broadcast and passes it to one listener. Syn
 * updates the stored data, then hands the current value to the listener whether or not the sync
 * reported a change.
 */
using System;


public class WBBroatCastDataHolder
{
    SynDataSingleHolder<WBBroatCastData> dataSingleHolder = new SynDataSingleHolder<WBBroatCastData>();

    public static WBBroatCastDataHolder Instance
    {
        get
        {
            return SingletonPool.Get<WBBroatCastDataHolder>();
        }
    }

    Action<WBBroatCastData> bcAction;//广播注讯页面监听的action

    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        var rt = dataSingleHolder.Syn(msgDataSyn);
        var data = dataSingleHolder.get();
        bcAction?.Invoke(data);
        return rt;
    }

    public void RegisterBC(Action<WBBroatCastData> bcActionP)
    {
        // Replaces any earlier listener. Only one is held at a time.
        bcAction = bcActionP;
    }
}
