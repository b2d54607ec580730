/*
 * Opens the arena battle record list. Unless Lua overrides Show, it fetches the records from the
 * server, sorts them, stores them in the shared view data, and opens the view with InitViewEvent,
 * which registers the view's UpdateView and fires it once.
 */
using PeakArena;
using PeakArenaService;
using System;
using System.Collections.Generic;

public class PeakArenaBattlefieldLogic
{
    private PeakArenaBattlefieldViewData m_ViewData = new PeakArenaBattlefieldViewData();

    public static PeakArenaBattlefieldLogic Instance()
    {
        return SingletonPool.Get<PeakArenaBattlefieldLogic>();
    }

    public static void Show()
    {
        if (CSharpFunctionToLua.Check("PeakArenaBattlefieldLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("PeakArenaBattlefieldLogic", "Show");
            return;
        }

        PeakArenaDataMgr.NetMsg_PeakArena.SendGetBattlefield((MsgArenaResponse data) =>
        {
            // Comparing r2 to r1 sorts newest first, so a record with time 200 comes before one
            // with time 100.
            data.listRecord.Sort((r1, r2) =>
            {
                return r2.time.CompareTo(r1.time);
            });

            Instance().SetViewData(data.listRecord);

            PeakArenaBattlefieldView.Show(Instance().InitViewEvent);
        });
    }

    private void InitViewEvent(PeakArenaBattlefieldView view)
    {
        // A null or destroyed view is skipped and nothing is registered.
        if (view)
        {
            m_ViewData.Register(view.UpdateView);
            m_ViewData.Fire();
        }
    }

    private void SetViewData(List<ArenaRecord> records)
    {
        m_ViewData.SetViewData(records);
    }
}
