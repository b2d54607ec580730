/*
 * Shows the outcome of a world boss fight. Show stores the end type and plays a matching battle
 * tip; every type except BeKilled waits 2 seconds before the result panel opens. Update binds the
 * panel's buttons and fills it. The stored endType later decides where the Next button leads: the
 * ready screen after the activity ends, time runs out or the player is killed, and the main city
 * scene after either kind of boss kill.
 */
using GameFramework;
using UnityEngine;

public class WBFightEndLogic
{
    private WBFightEndType endType;

    private WBFightEndLogic()
    {
    }
    
    static WBFightEndLogic instance = new WBFightEndLogic();
    public static WBFightEndLogic Instance
    {
        get { return instance; }
    }

    public void Show(WBFightEndType type, string roleName)
    {
        endType = type;
        float delay = 0f;
        switch (type)
        {
            case WBFightEndType.ActivityOver:
                delay = 2f;
                UIBattleTips.ShowActiveEnd(delay);
                break;
            case WBFightEndType.BattleTimeUp:
                delay = 2f;
                UIBattleTips.ShowTimeUp(delay);
                break;
            case WBFightEndType.BeKilled:
                break;
            case WBFightEndType.KillBoss:
                delay = 2f;
                UIBattleTips.ShowFinalBlow(delay);
                break;
            case WBFightEndType.OtherKillBoss:
                delay = 2f;
                UIBattleTips.ShowKilled(delay, getBossName(), roleName);
                break;
        }
        if(delay <= 0)
        {
            // Both branches pass the singleton's Update, which binds the buttons before the panel
            // fills itself.
            WBFightEndView.ShowView(instance.Update);
        }
        else
        {
            TimerManager.Instance.CallDelay(delay,()=> 
            {
                WBFightEndView.ShowView(instance.Update);
            });
        }
    }

    void Update(WBFightEndView view)
    {
        view.SetBtnNextEvt(OnNextBtnCallback);
        view.SetBtnBattleDataEvt(() => 
        {
            // Auto-fight is cancelled before the damage statistics open.
            WBBattleReadyViewLogic.Instance.CancelAutoFight();
            HurtInfoLogic.ShowView();
        });
        view.UpdateView();
    }

    void OnNextBtnCallback()
    {
        // The battle-end event is raised before leaving, whichever way the result goes.
        UIEventSystem.UIEventMgr.Raise(battle.BattleEnums.eBattleStatus.BattleEnd.ToString());
        if(endType == WBFightEndType.ActivityOver || endType == WBFightEndType.BattleTimeUp || endType == WBFightEndType.BeKilled)
        {
            WBMainViewLogic.CheckAndEnterFightReadyView();
        }
        else
        {
            InterLayer.LoadSceneLogic.Show("MainCitynew", true);
        }
    }

    /// <summary>
    /// Falls back to text "1057" unless the boss data, the monster config and the boss config all
    /// exist; the monster config is only checked, and the name comes from WBCfg.
    /// </summary>
    string getBossName()
    {
        var bossName = CodeChineseHelper.instance.GetCfg("1057").Text;
        var data = WBDataHolder.Instance.Get();
        if(data == null) return bossName;
        var bossCfg = battle.MonsterCfgMgr.Instance.GetById(data.MonsterCfgId);
        if (bossCfg == null) return bossName;
        var cfg = WBCfgHelper.instance.GetCfg(data.WbcfgId);
        if (cfg == null) return bossName;
        bossName = cfg.BossName;
        return bossName;
    }
}
