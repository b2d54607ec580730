/*
 * Pairs an item ID with an item count.
 */
using UnityEngine;

public interface IFightUpAdvanceData
{
    int ItemId { get; }

    int ItemCount { get; }
}
