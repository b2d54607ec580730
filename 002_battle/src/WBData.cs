/*
 * World boss state as synced: ids, phase times, current and maximum HP, the HP used for the
 * ranking, and the fight state, which starts as Finish. Only Open can be set from outside. Every
 * other value is read-only.
 */
using DataSyn;
using GameFramework;


public class WBData
{
    string id;
    string wbcfgId;
    long rankBossHP;
    long preStartTime;
    long startTime;
    long endTime;
    long finishTime;

    long curLife;
    long maxLife;
    string monsterCfgId;
    int bossLevel;

    WBState state = WBState.Finish;

    int survivalCount;
    int quickKillCount;

    int version; //本地版本

    LastFightInfo lastFightInfo;

    bool open = false;//是否打开了世界BOSS页面

    public long EndTime => endTime;

    public bool Open { get => open; set => open = value; }

    public LastFightInfo LastFightInfo => lastFightInfo;

    public string Id => id;

    public string WbcfgId => wbcfgId;

    public string MonsterCfgId => monsterCfgId;

    public float HpRate()
    {
        // Float division: curLife 2500 and maxLife 10000 give 0.25, which the battle view uses as
        // the HP slider value.
        return (float)curLife / (float)maxLife;
    }

    public int Version => version;

    public WBState State => state;

    public long RankBossHP => rankBossHP;

    public long MaxLife => maxLife;

    public long CurLife => curLife;

    public long StartTime => startTime;

    public long PreStartTime => preStartTime;

    public long FinishTime => finishTime;
}
