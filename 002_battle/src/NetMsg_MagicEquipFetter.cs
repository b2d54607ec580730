
/*
 * Init links MagicEquipFetters data sync to MagicEquipFetterDataHolder and forwards
 * ADVENTURER_MAGICEQUIP_FETTER messages to FetterActiveLogic.Instance.
 */
using UnityEngine;

//收到激活信息
public class NetMsg_MagicEquipFetter
{
    public static void Init()
    {
        //同步羁绊信息
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.MagicEquipFetters, DataSynHelper.WrapSynFunc<MagicEquipFetterDataHolder>());
        //注册消息
        MessageMonitor.AddMessageEvent((int)MagicEquipFetterService.ADVENTURER_MAGICEQUIP_FETTER, (i, datas) => FetterActiveLogic.Instance.ReceActiveDataFromeServer(i, datas));
    }

}
