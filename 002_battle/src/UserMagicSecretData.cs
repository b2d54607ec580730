/*
 * Holds the player's synced record as a SynItem, with every field read-only. Id returns userId, so
 * the user id doubles as the item id. MagicFamDataHolder uses the first record: getTotalIntegral
 * combines HistoryScore with TodayScore, and MagicFamChapterDataHolder parses MaxStageID to decide
 * which chapters are open.
 */
using System.Collections.Generic;

/// <summary>
/// 历练伏魔录数据--数据存储在游戏服务器-发布时候不需要做版本变换
/// </summary>
public class UserMagicSecretData : SynItem
{
    
    string userId;
    string secretArmy;
    int historyScore;
    int todayScore;
    /// <summary>
    /// This starts as an empty list, while the string fields start null.
    /// </summary>
    List<int> gotScoreReward = new List<int>();
    int secretGold;
    long recentScoreTime;

    /// <summary>
    /// A null value makes AdjustChapterOpen return Challage for any chapter that has a record.
    /// </summary>
    string maxStageID;
    string currentDungeonID;

    public UserMagicSecretData() {

    }

    public string UserId
    {
       get { return userId; }
    }

    public string SecretArmy
    {
        get { return secretArmy; }
    }

    public int HistoryScore
    {
        get { return historyScore; }
    }

    public int TodayScore
    {
        get { return todayScore; }
    }

    public List<int> GotScoreReward
    {
        get { return gotScoreReward; }
    }

    public int SecretGold
    {
        get { return secretGold; }
    }

    public long RecentScoreTime
    {
        get { return recentScoreTime; }
    }
    public string MaxStageID
    {
        get { return maxStageID; }
    }
    public string CurrentDungeonID
    {
        get { return currentDungeonID; }
    }

    public string Id
    {
        get { return userId; }
    }

}
