using BattleTowerServer;

/// <summary>
/// Callback delegates take from zero to five typed arguments, one overload for each argument count.
/// </summary>
public delegate void Callback();

public delegate void Callback<T>(T arg1);

public delegate void Callback<T, U>(T arg1, U arg2);

public delegate void Callback<T, U, V>(T arg1, U arg2, V arg3);

public delegate void Callback<T, U, V, W>(T arg1, U arg2, V arg3, W arg4);

public delegate void Callback<T, U, V, W, X>(T arg1, U arg2, V arg3, W arg4, X arg5);

public enum ArenaTipType
{
    Rank_Max,
    Rank_Up,
    // The tip view reads MaxRank; the arena sets UpPlace for a rank at or behind the best so far
    // and DownPlace for a new best (a lower number).
    MaxRank = Rank_Max,
    UpPlace = Rank_Up,
    DownPlace = Rank_Max
}

public enum EquipItemState
{
    On,                     // 已装备
    Green_CanWear,              // (x)可装备
    Gray_CanWear,               // (✓)可装备
    Green_CanCompose,           //（x）可合成
    Gray_CanCompose,            // (石) 可合成
    NotEnoughCompose,           // 不足合成
    MateAvailable,              // 合成材料可用
    NotEnough,
    None
}
