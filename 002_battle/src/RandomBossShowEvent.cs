/*
 * Random boss event ids, with RandomBossShow at 0.
 */
using UnityEngine;

public enum RandomBossShowEvent
{
    RandomBossShow = 0
}
