/// <summary>
/// VIP messages. GameController.InitNetMsg calls Init with the other handlers: the role's VIP data
/// (its privileges and the VIP gifts taken) comes as a data sync into VipDataHolder.
/// </summary>
public class NetMsg_Vip
{
    public static void Init()
    {
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.VipData, VipDataHolder.Instance.SynData);
    }
}
