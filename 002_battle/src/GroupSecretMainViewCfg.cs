using System;

/// <summary>
/// Plain config row for the main group-secret view: an icon with its atlas, a name and a
/// background, all read-only.
/// </summary>
public class GroupSecretMainViewCfg
{
    #region config
    String icon;
    String atlas;
    String name;
    String bg;

    public GroupSecretMainViewCfg()
    {
    }

    public String Icon
    {
        get { return icon; }
    }
    public String Atlas
    {
        get { return atlas; }
    }
    public String Bg
    {
       get { return bg; }
    }
    public String Name
    {
        get { return name; }
    }
    #endregion
}
