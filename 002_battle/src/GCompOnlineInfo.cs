/// <summary>
/// Private user id, name and power fields for an online member.
/// </summary>
public class GCompOnlineInfo
{
    private string userId;
    private string userName;
    private long power;

}
