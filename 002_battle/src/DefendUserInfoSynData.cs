using System;

/// <summary>
/// Wraps one defending opponent: its Index (the only settable value), whether it has been beaten,
/// and its team data.
/// </summary>
public class DefendUserInfoSynData
{
    int index;
    bool isBeat;
    DefendTeamInfoSynData teamInfo;

    public DefendUserInfoSynData()
    {
    }

    public int Index
    {
        get { return index; }
        set { this.index = value; }
    }

    public bool IsBeat
    {
        get { return isBeat; }
    }

    public DefendTeamInfoSynData TeamInfo
    {
        get { return teamInfo; }
    }
}
