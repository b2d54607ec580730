using System;

/// <summary>
/// Config row mapping a view type number to the prefab name, class name, icon and background used
/// for that view. All values are read-only.
/// </summary>
public class GroupSecretViewTypeCfg
{
    #region config

    int viewType;
    String icon;
    String prefabName;
    String className;
    String bg;

    public GroupSecretViewTypeCfg()
    {
    }

    public int ViewType
    {
        get { return viewType; }
    }

    public String Icon
    {
        get { return icon; }
    }

    public String ClassName
    {
        get { return className; }
    }

    public String PrefabName
    {
        get { return prefabName; }
    }

    public String Bg
    {
        get { return bg; }
    }
    #endregion
}
