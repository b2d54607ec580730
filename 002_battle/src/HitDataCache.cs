using battle;
using UnityEngine;

/// <summary>
/// 缓存一部分释放技能 过程中的数据 给击飞脚本使用
/// </summary>
public class HitDataCache : MonoBehaviour
{

    public Character source;
    public CONFIG_battle.skillEffect skillEffect;
}
