/// <summary>
/// VIP messages. GameController.InitNetMsg calls Init with the other handlers; the VIP data the
/// server sends (Vip.MsgVipResponse, Vip.VIPGiftNotify) has no command id or data-sync type in the
/// contracts yet, so there is no handler to register.
/// </summary>
public class NetMsg_Vip
{
    public static void Init()
    {
    }
}
