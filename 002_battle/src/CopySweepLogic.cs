/*
 * Static front for the sweep result view, backed by one shared instance. Each public entry first
 * asks CSharpFunctionToLua whether a Lua function of that name exists; if so, it forwards the
 * arguments there and returns without running the C# body. Otherwise the sweep results, keyed by
 * int, are flattened into a list and shown through CopySweepView. ShowNext is passed as the view's
 * callback, so a result stored by AddSweepData is shown next. Init hooks logout to clear
 * CopySweepItemInfo, and the special item info is parsed from a string and read back through a
 * getter.
 */
using System.Collections.Generic;
using System;
using GameFramework;
using UnityEngine;
using UIEventSystem;
using NSGameData;
using battle;
using LitJson;

public class CopySweepLogic {
    private CopySweepView m_CopySweepView;
    /// <summary>
    /// Pending sweep results keyed by level id; AddSweepData keeps at most one entry and ShowNext
    /// consumes it.
    /// </summary>
    private Dictionary<int, Dictionary<int, List<TagItemInfo>>> m_SweepDataChche;

    private ESpecialItemInfo eSpecialItemInfo = new ESpecialItemInfo();

    /// <summary>
    /// The single instance that every static entry works on.
    /// </summary>
    private static CopySweepLogic m_CopySweepLogic = new CopySweepLogic();
    public static void Init()
    {
        if (CSharpFunctionToLua.Check("CopySweepLogic", "Init"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopySweepLogic", "Init", new object[0]);
            return;
        }
        string eventName = Main.GameMainEvent.OnLogout.ToString();
        // On logout the sweep item and needed count are reset so they do not carry into the next
        // login.
        UIEventMgr.Register(eventName, (string typ, object arg) => 
        {
            CopySweepItemInfo.Clear();
        });
    }

    public static void ShowView(Dictionary<int, List<TagItemInfo>> sweepDic, int levelId)
    {
        if (CSharpFunctionToLua.Check("CopySweepLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopySweepLogic", "ShowView", new object[] { sweepDic, levelId });
            return;
        }
        m_CopySweepLogic.InitView(sweepDic, levelId, false);
    }

    public static void ShowViewReSweep(Dictionary<int, List<TagItemInfo>> sweepDic, int levelId)
    {
        if (CSharpFunctionToLua.Check("CopySweepLogic", "ShowViewReSweep"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopySweepLogic", "ShowViewReSweep", new object[] { sweepDic, levelId });
            return;
        }
        m_CopySweepLogic.InitView(sweepDic, levelId, true);
    }

    public void InitView(Dictionary<int, List<TagItemInfo>> sweepDic, int levelId, bool clear)
    {
        if (CSharpFunctionToLua.Check("CopySweepLogic", "InitView"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopySweepLogic", "InitView", new object[] { sweepDic, levelId, clear });
            return;
        }

        List<List<TagItemInfo>> lstSweep = new List<List<TagItemInfo>>();
        // Results are taken in the dictionary's enumeration order; their int keys are dropped.
        foreach (KeyValuePair<int, List<TagItemInfo>> kv in sweepDic)
        {
            lstSweep.Add(kv.Value);
        }

        // Item id and shortfall are read from CopySweepItemInfo when the view opens, and ShowNext
        // is handed over as the view's callback.
        m_CopySweepView = CopySweepView.Show(ShowNext, CopySweepItemInfo.ItemID, CopySweepItemInfo.NeedItemNum, levelId, lstSweep);
        m_CopySweepView.ShowSweepList(lstSweep, levelId, 0,true);
    }

    public static void AddSweepData(Dictionary<int, List<TagItemInfo>> sweepDic, int levelId)
    {
        if (CSharpFunctionToLua.Check("CopySweepLogic", "AddSweepData"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopySweepLogic", "AddSweepData", new object[] { sweepDic, levelId });
            return;
        }
        if (m_CopySweepLogic.m_SweepDataChche == null)
        {
            m_CopySweepLogic.m_SweepDataChche = new Dictionary<int, Dictionary<int, List<TagItemInfo>>>();
        }
        // Clearing first means a new call replaces any result not yet shown instead of queueing
        // behind it.
        m_CopySweepLogic.m_SweepDataChche.Clear();
        m_CopySweepLogic.m_SweepDataChche.Add(levelId, sweepDic);
    }

    void ShowNext()
    {
        // Nothing is shown when no result is pending.
        if (m_SweepDataChche == null || m_SweepDataChche.Count <= 0)
            return;
        int idx = 0;
        // Takes only the first key and shows it; removal happens after the loop so the dictionary
        // is not changed while being enumerated.
        foreach (int z in m_SweepDataChche.Keys)
        {
            idx = z;
            InitView(m_SweepDataChche[z], z, false);
            break;
        }
        m_SweepDataChche.Remove(idx);
    }

    public static void SetESpecialItemInfo(string eSpecialItem)
    {
        if (CSharpFunctionToLua.Check("CopySweepLogic", "SetESpecialItemInfo"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopySweepLogic", "SetESpecialItemInfo", new object[] { eSpecialItem });
            return;
        }
        // Replaces the stored info with the object that DataSynHelper.ToNoOptObj parses from the
        // string.
        m_CopySweepLogic.eSpecialItemInfo = DataSynHelper.ToNoOptObj<ESpecialItemInfo>(eSpecialItem);
    }

    public static ESpecialItemInfo GetESpecialItemInfo()
    {
        // The Lua check here uses the CopyLevelDetailsLogic name; without that override, the info
        // last set by SetESpecialItemInfo, or the default made at construction, is returned.
        if (CSharpFunctionToLua.Check("CopyLevelDetailsLogic", "GetESpecialItemInfo"))
        {
            object result = CSharpFunctionToLua.CallLuaFunction("CopyLevelDetailsLogic", "GetESpecialItemInfo", new object[0]);
            return (ESpecialItemInfo)CSharpFunctionToLua.ConvertReturnValue(result, "ESpecialItemInfo");
        }
        return m_CopySweepLogic.eSpecialItemInfo;
    }
}
