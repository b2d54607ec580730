/*
 * Holds what the challenge view shows and notifies one callback. Register creates a fresh monitor
 * bound to a callback, refreshData pulls fields from a MagicChapterInfo and from config tables,
 * and Fire pushes this object to the callback. Register must be called before Fire, and
 * registering again replaces the monitor.
 */
using System;
using magicSecret;

public class UIMagicFamDekaronViewData
{
    ViewDataMonitor m_Monitor;
    public MagicChapterInfo currentStageInfo;
    public FabaoBuffCfg fabaoBuff;
    public string chaptername;
    public int stageNum;
    public int chapterNum;
    public int starNum;
    public int todayIntegral;
    public int selectDifficulty = 0;
    public void Register(Action<UIMagicFamDekaronViewData> updateFunc)
    {
        m_Monitor = new ViewDataMonitor();
        m_Monitor.regAction(delegate() { updateFunc(this); });
    }

    public void Fire()
    {
        m_Monitor.fireUpdate();
    }

    public void refreshData(MagicChapterInfo datas)
    {
        if (datas != null)
        {
            currentStageInfo = datas;
            if(datas.SelectableDungeons != null && datas.SelectableDungeons.Count>0)
            {   
                MSDungeonInfo temp = datas.SelectableDungeons[0];
                if (temp != null)
                {
                    // The buff comes from the first dungeon's first MonsterBuff entry, so that
                    // list must not be empty.
                    fabaoBuff = FabaoBuffCfgHelper.instance.getMagicBuffInfo(temp.MonsterBuff[0]);
                }
                // stageNum is the part of the first DungeonKey before '_'; for example, "23_2"
                // gives 23.
                string[] strs = temp.DungeonKey.Split('_');
                int chanpter = int.Parse(strs[0]);
                stageNum = chanpter;
            }
            starNum = datas.StarCount;
        }
        // Chapter name and today's score are keyed by UnendingWarLogic.entryChpterId rather than
        // by datas, so they refresh even when datas is null.
        MagicChapterCfg chapter = MagicChapterCfgCfgHelper.instance.GetCfg(UnendingWarLogic.entryChpterId.ToString());
        if (chapter != null)
        {
            chaptername = chapter.StageName;
            todayIntegral = MagicFamDataHolder.Instance.getFirstData().TodayScore;
        }
    }

    public void refreshStarNum(int num)
    {
        starNum = num;
    }

    public void refreshDifficulty(int diff)
    {
        selectDifficulty = diff;
    }
}
