/*
 * Exposes a pooled shared instance through SingletonPool and holds no state of its own.
 */
using UnityEngine;

public class ActivityRetrieveRewardLogic
{
    public static ActivityRetrieveRewardLogic Instance { get { return SingletonPool.Get<ActivityRetrieveRewardLogic>(); } }
}
