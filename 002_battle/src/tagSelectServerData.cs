/*
 * Plain fields for a chosen server, plus its zone record.
 */
using UnityEngine;

public class tagSelectServerData
{
    public string serverId;
    public string serverNum;
    public string serverName;
    public string serverStatus;
    public tagZoneInfo zoneInfo;
}
