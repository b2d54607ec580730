/*
 * Holds one formation of a given type as a list of position entries, each looked up by its key.
 */
using System.Collections.Generic;

/// <summary>
/// 战斗阵法信息
/// </summary>
internal class EmbattleInfo
{
    private int type;
    private List<EmbattlePositionInfo> posInfo;

    public EmbattleInfo()
    {
        posInfo = new List<EmbattlePositionInfo>();
    }

    /// <summary>
    /// 阵法类型
    /// </summary>
    public int Type
    {
        get { return type; }
    }

    /// <summary>
    /// Scans linearly, skips null entries and returns the first entry whose Key equals the given
    /// key. Returns null when the list is null or empty, or when no entry matches.
    /// </summary>
    public EmbattlePositionInfo GetEmbattlePositionInfo(string key)
    {
        if (posInfo == null || posInfo.Count <= 0)
        {
            return null;
        }

        for (int i = 0, n = posInfo.Count; i < n; i++)
        {
            EmbattlePositionInfo tmpPosInfo = posInfo[i];
            if (tmpPosInfo == null)
            {
                continue;
            }
            if (tmpPosInfo.Key.Equals(key))
            {
                return tmpPosInfo;
            }
        }

        return null;
    }
}
