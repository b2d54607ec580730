using UnityEngine;

//法宝锻造操作类型
enum MagicWeaponForgeEvent
{

    Forge,          //法宝锻造
}
