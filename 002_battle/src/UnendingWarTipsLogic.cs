/*
 * Opens the endless-war tips view, or defers to a Lua override when one is registered. The view is
 * filled with the player's current ranking and the reward for that ranking from the score-rank
 * config. Its hide event closes it through UIManager.
 */
using UnityEngine;
using GameFramework;

public class UnendingWarTipsLogic  {
    
    public UnendingWarTipsLogic() { }

    public static UnendingWarTipsLogic Instance() 
    {
        return SingletonPool.Get<UnendingWarTipsLogic>();
    }

    // 显示
    public static void show() 
    {
        if (CSharpFunctionToLua.Check("UnendingWarTipsLogic", "show"))
        {
            CSharpFunctionToLua.CallLuaFunction("UnendingWarTipsLogic", "show", new object[0]);
            return;
        }
        UIUnendingWarTipsView tips = UIUnendingWarTipsView.Show(Instance().InitViewEvent);
        // myRanking must already be set by the endless-war logic, because the reward lookup uses
        // the same value.
        tips.ShowRuleView(UnendingWarLogic.myRanking, ICfgHelper<MagicScoreRankCfgHelper, MagicScoreRankCfg>.instance.getCurrentReward(UnendingWarLogic.myRanking));
    }

	// 初始化界面事件
	private void InitViewEvent(UIUnendingWarTipsView view) {
		if (view) {
			view.SetHideEvent(Instance().Hide);
        }
    }

	// 关闭
	private void Hide(UIUnendingWarTipsView view) {		
		if (view) {
			UIManager.Instance.CloseView(view, null);
		}
	}
}
