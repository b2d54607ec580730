/*
 * Unlock data: the unlock list with its count, the highest unlock, the top locked priority, and a
 * GameObject paired with the config whose effect is shown.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public interface IUnlockFuncData
{
    IEnumerable<CONFIG_FuncUnlock.UnlockCfg> unlockList { get;}
    int unlockListCount { get;}
    CONFIG_FuncUnlock.UnlockCfg HighestUnlock { get; }
    CONFIG_FuncUnlock.UnlockCfg lockHighestPriority { get; }
    FP.Tuple<GameObject, CONFIG_FuncUnlock.UnlockCfg> ShowUnlockEffect { get; }
}
