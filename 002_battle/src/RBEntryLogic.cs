/*
 * Opens the entry popup for a found random boss. A click closes it and sends the entry request,
 * and the request's first callback shows RBMainLogic's view. CheckAndShowEntryView shows the popup
 * for a pending found boss. Each public path defers to Lua when CSharpFunctionToLua.Check returns
 * true.
 */
using UnityEngine;

public class RBEntryLogic
{
    private RBEntryViewData m_ViewData = new RBEntryViewData();

    public RBEntryLogic()
    {}

    public static RBEntryLogic Instance()
    {
        return SingletonPool.Get<RBEntryLogic>();
    }

    public static void Show(string bossCfgId)
    {
        if (!CSharpFunctionToLua.Check("RBEntryLogic", "Show"))
        {
            Instance().SetViewData(bossCfgId);
            RBEntryView.show(Instance().InitViewEvent);
        }
        else
        {
            CSharpFunctionToLua.CallLuaFunction("RBEntryLogic", "Show", bossCfgId);
        }
    }

    private void InitViewEvent(RBEntryView view)
    {
        if (view)
        {
            view.SetEntryEvent(ClickViewEvent);
            view.SetHideViewEvent(OnHideViewEvent);
            m_ViewData.Register(view.UpdateView);
            m_ViewData.Fire();
        }
    }

    private void ClickViewEvent()
    {
        (GameFramework.UIManager.Instance as GameFramework.ViewManager).CloseView(ViewID.RBEntryView);
        // The popup is closed before the request is sent, so it is gone whatever the reply; no
        // second callback is passed.
        NetMsg_RandomBoss.SendEntryView(()=>{
            RBMainLogic.Show();
        },null);
    }

    private void OnHideViewEvent()
    {
        (GameFramework.UIManager.Instance as GameFramework.ViewManager).CloseView(ViewID.RBEntryView);
    }

    private void SetViewData(string bossCfgId)
    {
        RandomBossCfg cfgData =  RandomBossCfgHelper.instance.GetCfgByKey(bossCfgId);
        Monster m = battle.MonsterCfgMgr.Instance.GetById(cfgData.Id);
        m_ViewData.SetViewData(cfgData, m);
    }

    public static void CheckAndShowEntryView()
    {
        if (!CSharpFunctionToLua.Check("RBEntryLogic", "CheckAndShowEntryView"))
        {
            if (null != RBModuleFindBossData.Instance().BossModelId)
            {
                // The work waits until the end of the frame. The pending boss ID is cleared right
                // after Show, so one find raises the popup only once.
                MultiTasks.AsynUITask.ScheduleOnceEndFrame(() =>
                {
                    Show(RBModuleFindBossData.Instance().BossModelId);
                    RBModuleFindBossData.Instance().ClearFindBossData();
                }); 
            }
        }
        else
        { 
            CSharpFunctionToLua.CallLuaFunction("RBEntryLogic", "CheckAndShowEntryView"); 
        }
    }

}
