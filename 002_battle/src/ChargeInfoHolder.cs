/*
 * Provides one shared ChargeInfo source. A lazily created holder wraps a sync holder and passes
 * the version request, the current-value request and incoming sync messages straight to it.
 */
using UnityEngine;
using DataSyn;

public class ChargeInfoHolder
{
    private static ChargeInfoHolder _instance;

    public static ChargeInfoHolder Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ChargeInfoHolder();
            }
            return _instance;
        }
    }

    private SynDataSingleHolder<ChargeInfo> dataSingleHolder = new SynDataSingleHolder<ChargeInfo>();
    public int getVersion()
    {
        return dataSingleHolder.getVersion();
    }
    public ChargeInfo get()
    {
        return dataSingleHolder.get();
    }

    public bool Syn(MsgDataSyn msgDataSyn)
    {
        // Returns the wrapped holder's answer for this message unchanged.
        bool result = dataSingleHolder.Syn(msgDataSyn);
        return result;
    }
}
