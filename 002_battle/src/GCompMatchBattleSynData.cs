/// <summary>
/// 对战数据
/// </summary>
class GCompMatchBattleSynData : SynItem
{
    public GCompMatchBattleSynData()
    {

    }

    /// <summary>
    /// Returns an empty string, so every instance reports the same Id.
    /// </summary>
    public string Id
    {
        get
        {
            return "";
        }
    }

    /// <summary>
    /// 获取自己的队伍信息
    /// </summary>
    /// <returns></returns>
    public GCompTeamSyn GetMyTeam()
    {
        return this.myTeam;
    }
    /// <summary>
    /// 获取对方的队伍信息
    /// </summary>
    /// <returns></returns>
    public GCompTeamSyn GetEnemyTeam()
    {
        return this.enemyTeam;
    }
    /// <summary>
    /// No constructor or setter here assigns the two teams; GetMyTeam and GetEnemyTeam return the
    /// stored fields directly.
    /// </summary>
    private GCompTeamSyn myTeam;
    private GCompTeamSyn enemyTeam;
}
