/*
 * Opens the fortune battle result view from a static entry point unless a Lua override under this
 * class and method name takes over. Otherwise the shared instance wires hurt-statistics and
 * continue callbacks, each of which can also be overridden in Lua, and fills the view from the
 * result data.
 */
using UnityEngine;
using battle;
public class FortuneBattleResultLogic  {

    private FortuneBattleResultView _View;

    private static FortuneBattleResultLogic _logic = new FortuneBattleResultLogic();

    public static void ShowView( battle.FortuneResultData data )
    {
		
		if(CSharpFunctionToLua.Check("FortuneBattleResultLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("FortuneBattleResultLogic", "ShowView", data);
			return;
		}
        // There is no one-second guard as in the copy flow, so each call reopens and refills the
        // view.
        _logic.InitView(data);
    }


    private void InitView(battle.FortuneResultData data)
    {
        _View = FortuneBattleResultView.Show();
        _View.SetHurtValueCallback(DefaultHurtValueCallback);
        _View.SetContinueCallback(DefaultContinueCallback);
        _View.UpdateView(data);
    }

    public void DefaultHurtValueCallback()
    {
		
		if(CSharpFunctionToLua.Check("FortuneBattleResultLogic", "DefaultHurtValueCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("FortuneBattleResultLogic", "DefaultHurtValueCallback");
			return;
		}
        HurtInfoLogic.ShowView();
    }


    public void DefaultContinueCallback()
    {
		
		if(CSharpFunctionToLua.Check("FortuneBattleResultLogic", "DefaultContinueCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("FortuneBattleResultLogic", "DefaultContinueCallback");
			return;
		}
        // Returns to the main scene with no follow-up; the view's wrapper then clears the battle
        // data.
        MainCityOpenWindow.BackMainSceen(null);
    }
}
