/*
 * Opens the team battle fight view and fills it with the current data from
 * TeamBattleBattleViewData. Each step first checks for a Lua function of the same name. ShowView
 * calls that function and then still runs its own code, while SetBatteViewData calls Lua instead
 * of storing the data.
 */
using UnityEngine;

namespace battle
{
    public class TeamBattleFightLogic
    {
        private static TeamBattleBattleViewData _viewInfo;

        public static TeamBattleFightView ShowView()
        {
            if (CSharpFunctionToLua.Check("TeamBattleFightLogic", "ShowView"))
                CSharpFunctionToLua.CallLuaFunction("TeamBattleFightLogic", "ShowView", new System.Object[0]);
            TeamBattleFightView battleView = TeamBattleFightView.ShowView();
            SetBatteViewData(TeamBattleBattleViewData.Instance().GetCurData());
            battleView.UpdateView(_viewInfo);
            return battleView;
        }

        public static void SetBatteViewData(TeamBattleBattleViewData info)
        {
            // When Lua handles this, _viewInfo keeps its previous value, null at first, and
            // ShowView passes that to UpdateView.
            if (CSharpFunctionToLua.Check("TeamBattleFightLogic", "SetBatteViewData"))
                CSharpFunctionToLua.CallLuaFunction("TeamBattleFightLogic", "SetBatteViewData", new System.Object[] { info });
            else
            _viewInfo = info;
        }
    }
}
