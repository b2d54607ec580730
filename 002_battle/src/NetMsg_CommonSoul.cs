/*
 * Registers the common-soul config holder as the handler for its data-sync type.
 */
using DataSyn;

public class NetMsg_CommonSoul 
{
    public static void Init()
    {
        NetMsg_Data_Syn.AddDataSyn(eSynType.eSyT_CommonSoulConfig, DataSynHelper.WrapSynFunc<CommonSoulConfigHolder>());
    }    
}
