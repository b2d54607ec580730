/// <summary>
/// The server's switch that closes the new-player guide (GuideService.GuideRequestType). Called
/// by GameController.InitNetMsg with the other handlers; the contracts hold no command id or
/// data-sync type for it yet, so there is no handler to register.
/// </summary>
public class NetMsg_NewGuideClosure
{
    public static void Init()
    {
    }
}
