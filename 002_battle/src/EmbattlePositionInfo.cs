/*
 * Holds the hero positions stored under one key and finds a hero's position by id.
 */
using System.Collections.Generic;

/// <summary>
/// 英雄出战位置信息类
/// </summary>
public class EmbattlePositionInfo
{
    private string key;
    private List<EmbattleHeroPosition> pos;

    public EmbattlePositionInfo()
    {
        pos = new List<EmbattleHeroPosition>();
    }

    /// <summary>
    /// 主角、副本
    /// </summary>
    public string Key
    {
        get { return key; }
    }

    /// <summary>
    /// 位置信息
    /// </summary>
    public List<EmbattleHeroPosition> PosList
    {
        get { return pos; }
    }

    /// <summary>
    /// 得到英雄位置
    /// </summary>
    public int GetHeroPosition(string heroId)
    {
        if (pos == null || pos.Count <= 0)
        {
            return -1;
        }
        for (int i = 0, n = pos.Count; i < n; i++)
        {
            EmbattleHeroPosition tmpPosition = pos[i];
            if (tmpPosition == null)
            {
                continue;
            }
            if (tmpPosition.HeroId.Equals(heroId))
            {
                return tmpPosition.Pos;
            }
        }
        return -1;
    }
}
