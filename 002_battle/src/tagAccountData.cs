/// <summary>
/// Holds the account's login fields as strings, kept on GameController.AccountData.
/// </summary>
public class tagAccountData
{
    public string accountId;
    public string password;
    public string userId;
    public string oid;
    public string sid;
    public string token;
    public string channelId;
    public string pub;
}
