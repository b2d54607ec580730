
/// <summary>
/// Registers ActivityRedEnvelopeItemHolder's wrapped sync function for the K_ACTIVITY_RED_ENVELOPE
/// sync type.
/// </summary>
public class NetMsg_ActivityRedEnvelopeType
{

    public static void Init()
    {
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.K_ACTIVITY_RED_ENVELOPE, DataSynHelper.WrapSynFunc<ActivityRedEnvelopeItemHolder>());
    }
}
