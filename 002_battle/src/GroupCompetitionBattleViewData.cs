/*
 * Declares a MonoBehaviour whose Start and Update do nothing, and a plain holder that pairs an Id
 * with each side's ArmyHeroSimple and player name.
 */
using UnityEngine;
using battle;

public class GroupCompetitionBattleViewData : MonoBehaviour {

    void Start() { }

    void Update() { }
}

#region 顶部头像结构
class GroupCompetitionTopHeadInfo
{
    public int Id { get; set; }
    public ArmyHeroSimple MyHeroInfo { get; set; }
    public ArmyHeroSimple EnemyHeroInfo { get; set; }
    public string MyPlayerName { get; set; }
    public string EnemyPlayerName { get; set; }
}
#endregion
