using UnityEngine;

/// <summary>
/// 每场个人赛结果、个人赛获取积分配置项（对应配置项：GroupCompetitionPersonalScore）
/// </summary>
public class GCompPersonalScoreCfg
{
	private int continueWin;//连胜场次数

	private int personalScore;//个人赛获得的积分

	private int groupScore;//团体赛获得的积分

	/// <summary>
	/// 连胜场次数
	/// </summary>
	public int ContinueWin
	{
        get { return continueWin; }
    }

	/// <summary>
	/// 个人赛获得的积分
	/// </summary>
	public int PersonalScore
	{
        get { return personalScore; }
    }

	/// <summary>
	/// 团体赛获得的积分
	/// </summary>
	public int GroupScore
	{
        get { return groupScore; }
    }

}
