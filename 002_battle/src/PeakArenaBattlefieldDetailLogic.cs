/*
 * Opens the detail view of one arena battle record. If Lua defines a Show override, the call goes
 * there instead. Otherwise the record's details are requested from the server, stored in the
 * shared view data, and the view is opened with InitViewEvent, which binds the view to that data
 * and pushes it once.
 */
using PeakArena;
using PeakArenaService;
using System.Collections.Generic;
using UnityEngine;

public class PeakArenaBattlefieldDetailLogic
{
    private PeakArenaBattlefieldDetailViewData m_ViewData = new PeakArenaBattlefieldDetailViewData();

    public static PeakArenaBattlefieldDetailLogic Instance()
    {
        return SingletonPool.Get<PeakArenaBattlefieldDetailLogic>();
    }

    public static void Show(uint recordId, bool success)
    {
        // The Lua override is checked first and returns early, so the C# path below runs only when
        // no such function exists.
        if (CSharpFunctionToLua.Check("PeakArenaBattlefieldDetailLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("PeakArenaBattlefieldDetailLogic", "Show", recordId, success);
            return;
        }

        PeakArenaDataMgr.NetMsg_PeakArena.SendGetBattlefieldDetail(recordId, (msg) =>
        {
            // The view data is set before the view is shown, so the first Fire already sends this
            // record.
            Instance().SetViewData(recordId, msg.challengeRecords, success);
            PeakArenaBattlefieldDetailView.Show(Instance().InitViewEvent);
        });
    }

    private void InitViewEvent(PeakArenaBattlefieldDetailView view)
    {
        // The Unity object check skips a null or destroyed view.
        if (view)
        {
            m_ViewData.Register(view.UpdateView);
            m_ViewData.Fire();
        }
    }

    private void SetViewData(uint recordId, List<PeakArenaDetailRecord> details, bool success)
    {
        m_ViewData.SetViewData(recordId, details, success);
    }
}
