/*
 * Opens the tower screen, or refreshes it with new tower data when it is already showing. The view
 * is kept in a static field so coin refreshes can reach it.
 */
using UnityEngine;
using GameFramework;
using NSGameData;
using TowerService;

public class TowerViewLogic
{
    public static UITowerView view;
    public static void Show(TagTowerData towerData, UIActiveEvent activeEvent = null)
    {
        // When the screen is already showing, the static view field is used directly, so an
        // earlier Show must have set it.
        if (UIManager.Instance.IsOnShowing(ViewID.UITowerView))
        {
            view.reFreshView(towerData);
        }
        else
        {
            view = UITowerView.Show(towerData, ShowView);
            if (view)
            {
                view.CheckSweepAction(false);
            }

        }

    }

    static void ShowView(View baseView = null)
    {
        // The show callback stores the view and fills its towerData from TowerMgr's stored data
        // rather than from the towerData argument.
        view = baseView as UITowerView;
        if (view != null)
        {
            view.towerData = TowerMgr.instance.getTowerData();
        }
    }

    /// <summary>
    /// 刷新塔币数量
    /// </summary>
    public static void refreshTowerCoin()
    {

        if (view != null)
        {
            view.refreshTowerCoin();
        }

    }

}
