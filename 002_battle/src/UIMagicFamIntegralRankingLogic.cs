/*
 * Opens the score ranking view. Show either hands the list to a Lua override, or fills the shared
 * view data with the list and UnendingWarLogic.myRanking and then opens the view with
 * InitViewEvent as its activation handler. InitViewEvent wires the hide handler, binds the data to
 * the view's UpdateView and fires it once, so the view draws straight away.
 */
using System.Collections.Generic;
using GameFramework;
using magicSecret;

public class UIMagicFamIntegralRankingLogic
{
    UIMagicFamIntegralRankingViewData m_viewData = new UIMagicFamIntegralRankingViewData();

    public static UIMagicFamIntegralRankingLogic Instance()
    {
        return SingletonPool.Get<UIMagicFamIntegralRankingLogic>();
    }

    public static void Show(List<MSScoreRankItem> infos)
    {
        // When the Lua side provides Show, the C# path is skipped entirely.
        if (CSharpFunctionToLua.Check("UIMagicFamIntegralRankingLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamIntegralRankingLogic", "Show", new object[] { infos });
            return;
        }
        Instance().m_viewData.refreshData(infos, UnendingWarLogic.myRanking);
        UIMagicFamIntegralRankingView.show(Instance().InitViewEvent);
    }

    void InitViewEvent(UIMagicFamIntegralRankingView view)
    {
        if (view)
        {
            view.SetHideEvent(Instance().Hide);
            Instance().m_viewData.Register(view.UpdateView);
            Instance().m_viewData.Fire();
        }
    }

    void Hide(UIMagicFamIntegralRankingView view)
    {
        // CloseView is skipped if the Unity object has already been destroyed.
        if (view)
        {
            UIManager.Instance.CloseView(view);
        }
    }
}
