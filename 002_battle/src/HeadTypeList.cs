using System.Collections.Generic;

/// <summary>
/// One group of the player's head pictures or head frames (TableSettingData): the names in it.
/// </summary>
public class HeadTypeList
{
    public List<string> DataList;
}
