using UnityEngine;

/// <summary>
/// Reward kind. The values are explicit, with Normal = 0 and Perfect = 1, so declaration order does
/// not change them.
/// </summary>
public enum RetrieveRewardType
{
    Perfect = 1,    //完美收益 
    Normal = 0,     //正常收益
}
