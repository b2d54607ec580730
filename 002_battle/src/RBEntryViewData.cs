/*
 * Holds the boss config and monster config for the entry popup and pushes them to the one
 * registered view on Fire. Register replaces any earlier listener and must come before Fire.
 */
using System;

public class RBEntryViewData
{
    private ViewDataMonitor m_Monitor;
    private RandomBossCfg bossCfgData;
    private Monster bossMonsterCfg;

    public RandomBossCfg BossCfgData
    {
        get
        {
            return bossCfgData;
        }
    }
    public Monster BossMonsterCfg
    {
        get{
            return bossMonsterCfg;
        }
    }
    public void Register(System.Action<RBEntryViewData> updateFunc)
    {
        m_Monitor = new ViewDataMonitor();
        m_Monitor.regAction(()=>{
            updateFunc(this);
        });
    }

    public void Fire()
    {
        m_Monitor.fireUpdate();
    }

    public void  SetViewData(RandomBossCfg bossCfg, Monster monsterCfg)
    {
        this.bossCfgData = bossCfg;
        this.bossMonsterCfg = monsterCfg;
    }
}
