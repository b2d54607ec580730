using System.Collections.Generic;

/// <summary>
/// One chapter on the map, covering the stage range from startLevelId to endLevelId.
/// </summary>
public class WorldMapCfg
{
    /// <summary>
    /// 章节ID
    /// </summary>
    public int id;

    /// <summary>
    /// 章节名称
    /// </summary>
    public string name;

    /// <summary>
    /// 章节类型。 取值为1 或 2 or 3
    /// </summary>
    public int levelType;

    /// <summary>
    /// 章节编号
    /// </summary>
    public int level;

    /// <summary>
    /// 章节描述
    /// </summary>
    public string description;

    /// <summary>
    /// 起始关卡ID
    /// </summary>
    public int startLevelId;

    /// <summary>
    /// 结束关卡 ID
    /// </summary>
    public int endLevelId;

    /// <summary>
    /// 关卡图片的文件名
    /// </summary>
    public string levelPicture;

    /// <summary>
    /// 奖励获得方式。0-击败领取 1-钻石开启
    /// </summary>
    public string rewardGain;

    /// <summary>
    /// 事件组
    /// </summary>
    public int group;

    /// <summary>
    /// 击破小怪额外奖励数量
    /// </summary>
    public int rewardNumber;

    /// <summary>
    /// 奖励星级要求等级，初步以1-3星标注
    /// </summary>
    public string rewardStar;

	/// <summary>
	/// 天神宝箱ID
	/// </summary>
	public int godBoxID;

    /// <summary>
    /// 章节对应配置
    /// </summary>
    public int chapterRewardCfgId;

    /// <summary>
    /// 战役简介
    /// </summary>
    public string desc;

    /// <summary>
    /// 战役简介2
    /// </summary>
    public string desc2;

    /// <summary>
    /// 里面每一项是CopyCfg
    /// </summary>
    public List<CopyCfg> list = new List<CopyCfg>();

	/// <summary>
	/// 对应击破领取奖励
	/// </summary>
	public List<string> listReward = new List<string>();

	/// <summary>
	/// 对应星星领取奖励
	/// </summary>
	public List<int> rewardStarList = new List<int>();
}
