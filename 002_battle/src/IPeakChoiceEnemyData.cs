/*
 * Exposes enemy arena entries both as an enumeration and by index.
 */
using System.Collections.Generic;

public interface IPeakChoiceEnemyData
{
    PeakArenaService.ArenaInfo getEnemyByIndex(int i);
    IEnumerable<PeakArenaService.ArenaInfo> Enemies{get;}
}
