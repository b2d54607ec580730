/*
 * Plain record pairing a slot position and VIP requirement with its realm data, which stays null
 * until the slot is searched.
 */
using UnityEngine;
using NSGameData;

public class SecretBaseInfoDetail
{
    //当前的秘境信息
    public SecretBaseInfoSynData secretData;

    //当前的vip开启等级
    public int vipOpenLevel;

    //当前的位置数据
    public int curPos;

    //构造函数
    public SecretBaseInfoDetail(SecretBaseInfoSynData data, int vipLevel, int pos)
    {
        this.curPos = pos;
        this.secretData = data;
        this.vipOpenLevel = vipLevel;
    }


}
