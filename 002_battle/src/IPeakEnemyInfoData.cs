/// <summary>
/// Provides the enemy's ArenaData for the peak enemy info screen.
/// </summary>
public interface IPeakEnemyInfoData
{
    PeakArenaService.ArenaData GetEnemy { get; }
}
