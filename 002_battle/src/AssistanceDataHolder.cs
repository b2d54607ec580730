/*
 * Keeps the synced assistant data and a shared stream of assistant event-ID lists that the
 * assistant UI reads. Syn stores incoming server data and publishes its event list on the stream.
 * Init must run before the event hooks work: it registers UI-event handlers so that logout
 * publishes an empty list, while battle finish and sweep finish clear AssistantMgr's ignore list
 * and fire the stream again.
 */
using System;
using System.Collections.Generic;
using CONFIG_Assistant;
using DataSyn;
using FRP;
using UIEventSystem;
using UIMainView;

public class AssistanceDataHolder
{
    private static AssistanceDataHolder _ins = null;

    public static AssistanceDataHolder Instance
    {
        get
        {
            if (_ins == null)
            {
                _ins = new AssistanceDataHolder();
            }
            return _ins;
        }
    }

    private SynDataSingleHolder<AssistantData> dataSingleHolder = new SynDataSingleHolder<AssistantData>();

    /// <summary>
    /// Static, so every instance and AssistantMgr share one stream; AssistantMgr samples its latest
    /// list to pick the next suggestion.
    /// </summary>
    static EventStream<List<Assistant.EventID>> idStream = EventStream<List<Assistant.EventID>>.Create();

    public static void Init()
    {
        var targetName = Main.GameMainEvent.OnLogout.ToString();
        UIEventMgr.Register(targetName, ResetIDStreamFire);

        var targetName1 = battle.BattleEvent.FINISH.ToString();
        UIEventMgr.Register(targetName1,
                            (arg1, arg2) =>
                            {
                                UIMainView.AssistantMgr.ResetIgnoreEvents();
                                idStream.Fire();
                            });

        var targetName2 = CopySweepView.CopySweepViewEnum.sweepFinish.ToString();
        UIEventMgr.Register(targetName2,
                            (arg1, arg2) =>
                            {
                                UIMainView.AssistantMgr.ResetIgnoreEvents();
                                idStream.Fire();
                            });
    }

    public static IEventStream<List<Assistant.EventID>> IDStream
    {
        get { return idStream; }
    }

    /// <summary>
    /// The name check means only the logout event clears anything here. Publishing an empty list
    /// makes AssistantMgr report Invaild until new data arrives.
    /// </summary>
    private static void ResetIDStreamFire(string arg1, object arg2)
    {
        if (arg1.Equals(Main.GameMainEvent.OnLogout.ToString()))
        {
            idStream.Fire(new List<Assistant.EventID>());
            UIMainView.AssistantMgr.ResetIgnoreEvents();
        }
    }

    public static void refresh()
    {
        idStream.Fire();
    }

    public AssistantData get()
    {
        return dataSingleHolder.get();
    }

    /// <summary>
    /// Returns the holder's own sync result. When data is present after the sync, CheckInvalid runs
    /// first and then its eventID list is published, so subscribers see the checked list.
    /// </summary>
    public bool Syn(MsgDataSyn msgDataSyn)
    {
        var hasData = dataSingleHolder.Syn(msgDataSyn);
        var asData = get();
        if (asData != null)
        {
            asData.CheckInvalid();
            idStream.Fire(asData.eventID);
        }
        return hasData;
    }
}
