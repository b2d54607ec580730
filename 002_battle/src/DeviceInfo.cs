/*
 * Collects device facts and screen sizing in static state. The info properties read Unity's
 * SystemInfo directly, while InitDeviceInfo, which must run before the static screen fields hold
 * anything, records the real screen size, sets the display area to the fixed design size at origin
 * 0,0 and sorts the aspect ratio into an eScreenScale band.
 */
using System;
using UnityEngine;

public class DeviceInfo
{
    public enum eScreenScale
    {
        UnSupport = 0x0,
        Scale_16v9,     //16:9
        Scale_16v10,    //16:10
        Scale_3v2,      //3:2
        Scale_4v3       //4:3
        
    }

    public const int DesignScreenWidth = 1138;
    public const int DesignScreenHeight = 640;
    public const eScreenScale DesignScreenScale = eScreenScale.Scale_16v9;
    public const int TopBarHeight = 35;

    public static eScreenScale LocalScreenScale;
    public static int DisplayScreenWidth;
    public static int DisplayScreenHeight;
    public static int DispayStartX;
    public static int DispayStartY;

    public static int LocalScreenWidth;
    public static int LocalScreenHeight;

    public DeviceInfo()
    {

    }

    public static string CpuType
    {
        get
        {
            return SystemInfo.processorType;
        }
    }

    public static string DeviceModel
    {
        get
        {
            return SystemInfo.deviceModel;
        }
    }

    /// <summary>
    /// Unlike the other properties this one is per instance, so reading it needs a DeviceInfo
    /// object.
    /// </summary>
    public DeviceType DeviceType
    {
        get
        {
            return SystemInfo.deviceType;
        }
    }

    public static string DeviceName
    {
        get
        {
            return SystemInfo.deviceName;
        }
    }
    public static string TotalMemorySize
    {
        get
        {
            return SystemInfo.systemMemorySize.ToString();
        } 
    }

    public static string UDID
    {
        get
        {
            return SystemInfo.deviceUniqueIdentifier;
        }
    }

    public static void InitDeviceInfo()
    {
        LocalScreenWidth = Screen.width;
        LocalScreenHeight = Screen.height;

        //自动缩放，显示全部内容。可能导致显示内容变型。
        DisplayScreenHeight = DesignScreenHeight;
        DisplayScreenWidth = DesignScreenWidth;
        DispayStartY = 0;
        DispayStartX = 0;

        // The ratio is rounded to two places first: 1920x1080 gives 1.78 (16v9), 2048x1536 gives
        // 1.33 (4v3), 1280x800 gives 1.60 (16v10) and 960x640 gives 1.50 (3v2).
        float localScreenRatio = (float)Math.Round((float)Screen.width / (float)Screen.height, 2, MidpointRounding.AwayFromZero);
        if (localScreenRatio < 1.34f)
        {
            LocalScreenScale = eScreenScale.Scale_4v3;
        }
        else if (localScreenRatio <= 1.5f)
        {
            LocalScreenScale = eScreenScale.Scale_3v2;
        }
        else if (localScreenRatio >= 1.6f && localScreenRatio < 1.7f)
        {
            LocalScreenScale = eScreenScale.Scale_16v10;
        }
        else if(localScreenRatio >= 1.7f && localScreenRatio < 1.8f)
        {
            LocalScreenScale = eScreenScale.Scale_16v9;
        }
    }

	public static void DisablePortrait()
	{
	}
	
	public static void EnabelPortrait()
	{
	}
}
