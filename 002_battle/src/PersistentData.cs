using UnityEngine;

/// <summary>
/// Flags and difficulty kept for the player. The bools default to false and the difficulty to 0.
/// </summary>
public class PersistentData
{
    public bool isWatchAdviser;//查看引导

    public bool isWatchAdArticle;//查看广告

    public bool isFirstEnterGame;//是否是第一次进入游戏

    public int currentDifficulty;//当前难度
}
