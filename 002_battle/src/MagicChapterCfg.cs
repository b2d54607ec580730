/// <summary>
///  StagionName = 章节ID_(ChapterName)
/// 格式：
/// StagionName ChapterId DungeonCount tabicon lv data PassBonus
/// 弑灵神殿1_剑红炉之殿	101	6	tabicon1	10	1	1_1p0,1_4p0,1_7p0,1_10p0,1_13p0,1_16p0	10e10,true,pve!10,1_3_5001~;
/// <para>PassBonus : 1000!1_3_5001~;1001!1_3_5002~;1002!1_3_5003~;</para>
/// </summary>
public class MagicChapterCfg
{

    private string stageName;               //章节ID_(ChapterName)
    private int chapterId;                  //章节ID
    private int dungeonCount;               //关数
    private string icon;                    //图标
    private int levelLimit;                 //解锁人物等级
    private string data;                    //该章节关卡配置(竞技场->军团士兵...)
    private string passBonus;               //该章全通之后的buff设置

    public MagicChapterCfg()
    {

    }

    public string StageName
    {
        get { return stageName; }
    }

    public int ChapterId
    {
        get { return chapterId; }
    }

    public int DungeonCount
    {
        get { return dungeonCount; }
    }

    public string Icon
    {
        get { return icon; }
    }

    public int LevelLimit
    {
        get { return levelLimit; }
    }

    public string Data
    {
        get { return data; }
    }

    public string PassBonus
    {
        get { return passBonus; }
    }
}
