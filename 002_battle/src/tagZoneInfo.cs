using UnityEngine;

public class tagZoneInfo
{
    /// <summary>
    /// The ID is stored as an int here, unlike the string IDs in the other zone classes.
    /// </summary>
    public int zoneId;
    public string zoneName;
    public string status;//0火爆 1推荐 2流畅 3维护 4新服
    public string serverIp;
    /// <summary>
    /// The port is stored as a string.
    /// </summary>
    public string port;
    public int recommand; //0不推荐 1推荐
    public int isOpen;//0是关闭 1开启
    public int color;//0白 1 黄  2 绿 3 紫 4蓝  5 粉 6红
    public string tips;

    public tagZoneInfo()
    {
    }
}
