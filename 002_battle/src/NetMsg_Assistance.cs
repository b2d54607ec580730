
/// <summary>
/// Registers AssistanceDataHolder.Instance.Syn directly, not wrapped by DataSynHelper, for the
/// ASSISTANCE sync type. The singleton is read when Init runs.
/// </summary>
public class NetMsg_Assistance
{
    public static void Init()
    {
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.ASSISTANCE, AssistanceDataHolder.Instance.Syn);
    }
}
