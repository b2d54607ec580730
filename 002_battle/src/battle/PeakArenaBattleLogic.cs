/*
 * Keeps the top-bar info given to SetBatteViewData in a static field and applies it each time
 * ShowView opens the peak arena view; if the setter has not run, UpdateView receives null.
 */
using UnityEngine;
using LuaInterface;

namespace battle
{
    public class PeakArenaBattleLogic
    {
        private static IPeakBattleTopBarInfo _viewInfo;

        public static PeakArenaBattleView ShowView()
        {
            PeakArenaBattleView battleView = PeakArenaBattleView.ShowView();
            battleView.UpdateView(_viewInfo);
            return battleView;
        }

        public static void SetBatteViewData(IPeakBattleTopBarInfo info)
        {
            _viewInfo = info;
        }
    }
}
