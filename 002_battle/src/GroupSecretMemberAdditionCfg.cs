/// <summary>
/// Config row pairing a member count with an addition value. GroupSecretMemberAdditionCfgHelper
/// looks rows up by count.
/// </summary>
public class GroupSecretMemberAdditionCfg
{
    #region config

    int count;
    int addition;

    public GroupSecretMemberAdditionCfg()
    { 
    }

    public int Count
    {
        get { return count; }
    }

    public int Addition
    {
        get { return addition; }
    }
    #endregion
}
