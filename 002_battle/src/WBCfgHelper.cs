


/*
 * Read-only config rows holding an id, a boss name, start, end and finish time strings, and a copy
 * id. Each row also holds two placement sets: the first has an int position, and the second has a
 * string position, each with a rotation and a scale. The time strings are kept unparsed here.
 * WBCfgHelper.ReLoad loads the rows from ConfigMgr's m_WBCfg path.
 */
#region cfgClass
public class WBCfg
{
	private int id;
    private string startTimeStr;
    private string endTimeStr;
    private string finishTimeStr;
    private int position;
    private int rotation;
    private float scale;
    private int copyId;
    private string position2;
    private int rotation2;
    private float scale2;
    private string bossName;
    public string BossName { get { return bossName; } }
    public int Id { get { return id; } }
    public string StartTimeStr { get { return startTimeStr; } }
    public string EndTimeStr { get { return endTimeStr; } }
    public int Position { get { return position; } }
    public int Rotation { get { return rotation; } }
    public float Scale { get { return scale; } }
    public int CopyId { get { return copyId; } }
    public float Scale2 { get { return scale2; } }
    public string Position2 { get { return position2; } }
    public int Rotation2 { get { return rotation2; } }
    public string FinishTimeStr { get { return finishTimeStr; } }
}
#endregion
#region cfgConfigHelper
public class WBCfgHelper : ICfgHelper<WBCfgHelper,WBCfg>
{
	public override void ReLoad()
	{
		LoadByPath(ConfigMgr.instance.m_WBCfg);
	}
}		
#endregion
