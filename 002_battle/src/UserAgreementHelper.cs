/// <summary>
/// Reloads by running the base reload and then reading userAgreement.csv; GetString returns the row
/// stored under the key "1", the only one it asks for.
/// </summary>
public class UserAgreementHelper : ICfgHelper<UserAgreementHelper, UserAgreement>
{
    public UserAgreementHelper():base()
    {

    }

    public override void ReLoad()
    {
        base.ReLoad();
        string _file = "Assets/Config/userAgreement/userAgreement.csv";
        LoadByPath(_file, null);
    }

    public UserAgreement GetString()
    {
        UserAgreement _strInfo = GetCfg("1");

        return _strInfo;
    }
}
