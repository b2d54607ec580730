/// <summary>
/// Head info for the player and the enemy, plus a battle number.
/// </summary>
public interface IPeakBattleTopBarInfo
{
    IRoleHeadInfo PlayerSelf { get; }
    IRoleHeadInfo PlayerEnemy { get; }
    int ShowBattleNum { get; }
}
