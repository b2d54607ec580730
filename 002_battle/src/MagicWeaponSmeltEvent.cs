using UnityEngine;


//法宝锻造操作类型
enum MagicWeaponSmeltEvent
{

    SMELT,        //法宝锻造
}
