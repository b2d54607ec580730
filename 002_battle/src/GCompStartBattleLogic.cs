/*
 * Singleton taken from SingletonPool whose ShowView opens the start-battle view. If
 * CSharpFunctionToLua.Check reports a handler for this class and method, that handler runs
 * instead.
 */
using GameFramework;

public class GCompStartBattleLogic
{
    static GCompStartBattleLogic logic = SingletonPool.Get<GCompStartBattleLogic>();

    public static GCompStartBattleLogic Instance
    {
        get
        {
            return logic;
        }
    }
     
    public void ShowView()
    {
        if (CSharpFunctionToLua.Check("GCompStartBattleLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompStartBattleLogic", "ShowView");
            return ;
        }

        GameFramework.UIManager.Instance.ShowView<UIGCompStartBattleView>(ViewID.GCompStartBattleView); 
    }

}
