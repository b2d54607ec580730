/*
 * Registers ActivityLimitHeroTypeItemHolder's wrapped sync function for the K_ACTIVITY_GENERAL
 * sync type.
 */
using UnityEngine;
using DataSyn;

public class NetMsg_ActivityGeneral
{
    public static void Init()
    {
        NetMsg_Data_Syn.AddDataSyn(eSynType.K_ACTIVITY_GENERAL, DataSynHelper.WrapSynFunc<ActivityLimitHeroTypeItemHolder>());
    }
}
