/// <summary>
/// Single event value raised when group data updates.
/// </summary>
public enum GroupDataEvent
{
    GROUP_DATA_UPDATE
}
