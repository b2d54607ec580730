/*
 * Holds a zone's id, name and status as strings behind read-write properties; the status codes are
 * listed on the status field's comment.
 */
using UnityEngine;

public class TagZoneCfgBuf
{
    private string zoneId;
    private string zoneName;
    private string zoneStatus;//0火爆 1推荐 2流畅 3维护 4新服

    public TagZoneCfgBuf()
    {
    }

    public string setZoneId
    {
        get { return zoneId; }
        set { zoneId = value; }
    }
    public string setZoneName
    {
        get { return zoneName; }
        set { zoneName = value; }
    }
    public string setZoneStatus
    {
        get { return zoneStatus; }
        set { zoneStatus = value; }
    }

}
