/*
 * Registers the fortune-cat data-sync type with a holder-wrapped sync function.
 */
using UnityEngine;
using DataSyn;

class NetMsg_FortuneCat
{
    public static void Init()
    {
        NetMsg_Data_Syn.AddDataSyn(eSynType.SYN_FORTUNE_CAT, DataSynHelper.WrapSynFunc<FortuneCatHolder>());
    }

}
