/*
 * Keeps the latest charge-entrance id. The constructor registers a UI event handler that casts the
 * event argument to int and stores it for GetEntranceId, which returns 0 until the first event.
 */
using System;
using FP;
using UIEventSystem;
 

public class ChargeEntranceRecordMgr 
{
    public static ChargeEntranceRecordMgr Instance { get { return SingletonPool.Get<ChargeEntranceRecordMgr>(); } }

    public ChargeEntranceRecordMgr()
    {
        undescribeEntrance = UIEventMgr.Register(EntranceEvent.ChargeEntrance.ToString(), (string type, object arg) =>
        {
            int id = (int)arg;
            currentEntranceId = id;
        });
    }

    public int GetEntranceId()
    {
        return currentEntranceId;
    }

    private int currentEntranceId;

    private Action undescribeEntrance;
}
