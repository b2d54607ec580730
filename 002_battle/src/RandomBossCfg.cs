using UnityEngine;

/// <summary>
/// Random boss settings read from config; reward fields are raw strings.
/// </summary>
public class RandomBossCfg 
{
    private string levelID;
    private string id;
    private int crusadeNum;
    private string battleReward;
    private string findReward;
    private string killReward;
    private int existTime;
    private string findDes;
    /// <summary>
    /// Exposed only through Playerlevel1.
    /// </summary>
    private string Playerlevel;
    public string Playerlevel1 { get { return Playerlevel; } }
	/// <summary>
	/// 副本ID
	/// </summary>
    public string LevelID { get { return levelID; } }
	/// <summary>
	/// id
	/// </summary>
    public string Id { get { return id; } }
	/// <summary>
	/// 出征次数
	/// </summary>
    public int CrusadeNum { get { return crusadeNum; } }
	/// <summary>
	/// 战斗奖励
	/// </summary>
    public string BattleReward { get { return battleReward; } }
	/// <summary>
	/// 发现奖励
	/// </summary>
    public string FindReward { get { return findReward; } }
	/// <summary>
	/// 击杀奖励
	/// </summary>
    public string KillReward { get { return killReward; } }
	/// <summary>
	/// 持续时间（秒）
	/// </summary>
    public int ExistTime { get { return existTime; } }
    /// <summary>
    /// Text shown when the boss is found.
    /// </summary>
    public string FindDes { get { return findDes; } }
}
