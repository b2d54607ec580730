/*
 * Tracks the entrance id of the last view reported through the Entrance UI event. Instance creates
 * the object lazily on first access, and the constructor registers the handler. The handler casts
 * the argument to ViewID, looks up that view's entrance config, and updates the stored id only
 * when a config exists. Views without a config therefore leave the previous id in place, and the
 * id is 0 before any match.
 */
using System;

using FP;
using UIEventSystem;
using System.Collections.Generic;
 
public class EntranceRecordMgr 
{
    private static EntranceRecordMgr instance = null;
    public static EntranceRecordMgr Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new EntranceRecordMgr();
            }
            return instance;
        }
    }

    private static Stack<ViewID> TrailList = new Stack<ViewID>();

    public int GetEntranceId()
    {
        return currentEntranceId;
    }

    private int currentEntranceId;

    private Action undescribeEntrance;

    public EntranceRecordMgr()
    {
        undescribeEntrance = UIEventMgr.Register(
            EntranceEvent.Entrance.ToString(), (string type, object arg) =>
        {
            ViewID viewId = (ViewID)(int)arg;
            CONFIG_entranceConfig.EntranceCfg adaptor = ICfgHelper<EntranceHelper, CONFIG_entranceConfig.EntranceCfg>.instance.GetEntranceCfgByViewID(viewId);
            if (adaptor != null)
            {
                currentEntranceId = adaptor.entranceId;
            }
        }
        );
    }
}
