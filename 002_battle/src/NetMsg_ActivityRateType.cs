
/// <summary>
/// Registers ActivityRateTypeItemHolder's wrapped sync function for the K_ACTIVITY_RATE_TYPE sync
/// type.
/// </summary>
public class NetMsg_ActivityRateType
{
    public static void Init()
    {
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.K_ACTIVITY_RATE_TYPE, DataSynHelper.WrapSynFunc<ActivityRateTypeItemHolder>());
    }
}
