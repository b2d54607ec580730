/**
 * 手机信息采集类 
 * 
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// iOS device information gathered through native calls, each wrapped so a failure gives a default.
/// </summary>
public class PhoneInfo : MonoBehaviour,PhoneInfoInterface
{
	private static PhoneInfo _instance;
	/// <summary>
	/// Private constructor; the instance is made by AddComponent on a new GameObject.
	/// </summary>
	private PhoneInfo()
	{
			
	}
	public static PhoneInfo Instance
	{
		get 
        {
            if (_instance == null)
            {
                // Creates a GameObject named "PhoneInfo" on first access; this has to happen on
                // the main thread.
                _instance = new GameObject("PhoneInfo").AddComponent<PhoneInfo>();
            }
            return _instance;
        }
	}

    /// <summary>
	/// 获取设备的IP地址
	/// </summary>
	/// <returns>The phone device IP adress.</returns>
	public string GetPhoneDeviceIPAdress()
	{
		try
		{
			return GetIp();
		}
		catch (Exception)
		{
		}
		// Returned when the native call throws.
		return "0.0.0.0";
	}

	#region Device part
	/// <summary>
	/// 获取Mac地址
	/// </summary>
	public string GetMacAddress()
	{
		return string.Empty;
	}

	/// <summary>
	/// 获取运营商
	/// </summary>
	public string GetCarrier()
	{
		try
		{
            string temp = Carrier();
            // Carrier names are matched against config texts 77 and 78; anything else, including
            // an unknown carrier, is reported as "cmcc".
            if (temp.IndexOf(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("77").Text) != -1)
                temp = "cucc";
            else if (temp.IndexOf(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("78").Text) != -1)
                temp = "ctcc";
            else
                temp = "cmcc";
            return temp;
		}
		catch (Exception)
		{
		}
		// Reached only if the native call or the config lookup throws.
		return string.Empty;
	}



	/// <summary>
	/// 获取机型名称
	/// </summary>
	/// <returns>The current device model.</returns>
	public string GetCurrentDeviceModel()
	{
		try
		{
			return DeviceModel();
		}
		catch (Exception)
		{
		}
		return string.Empty;
	}

	/// <summary>
	/// 获取网络类别
	/// </summary>
	/// <returns>The net type.</returns>
	public string GetNetType()
	{
		try
		{
			return getNetworkType();
		}
		catch (Exception)
		{
		}
		return string.Empty;
	}

	/// <summary>
	/// 获取CPU类型
	/// </summary>
	/// <returns>The cpu version.</returns>
	public string GetCpuVersion()
	{
		return string.Empty;
	}

	/// <summary>
	/// 获取CPU频率
	/// </summary>
	/// <returns>The cpu frequence.</returns>
	public string GetCpuFrequence()
	{
		try
		{
			return getCpuFreq();
		}
		catch (Exception)
		{
		}
		return string.Empty;
	}

	/// <summary>
	/// 获取Imei信息
	/// </summary>
	/// <returns>The imei.</returns>
	public string GetImei()
	{
		try
		{
			return getimei();
		}
		catch (Exception)
		{
		}
		return string.Empty;
	}

	/// <summary>
	/// 获取Sd卡大小
	/// </summary>
	/// <returns>The sd size.</returns>
	public string GetSdSize()
	{
		return "0";
	}

	/// <summary>
	/// 获取Rom总大小
	/// </summary>
	/// <returns>The rom total size.</returns>
	public string GetRomTotalSize()
	{
		try
		{
			return getTotalDiskSize();
		}
		catch (Exception)
		{
		}
		return string.Empty;
	}

	/// <summary>
	/// 获取Rom可用大小
	/// </summary>
	/// <returns>The available rom memroy.</returns>
	public string GetAvailableRomMemroy()
	{
		try
		{
			return getAvailableDiskSize();
		}
		catch (Exception)
		{
		}
		return string.Empty;
	}

	/// <summary>
	/// 获取SDCard可用大小
	/// </summary>
	/// <returns>The available sdcard memory.</returns>
	public string GetAvailableSDCardMemory()
	{
		return "0";
	}

	/// <summary>
	/// 获取屏幕分辨率
	/// </summary>
	/// <returns>The resolution.</returns>
	public string GetResolution()
	{
		try
		{
			return getResolution();
		}
		catch (Exception)
		{
		}
		return string.Empty;
	}

	/// <summary>
	/// 获取Cpu核数
	/// </summary>
	/// <returns>The num cores.</returns>
	public string GetNumCores()
	{
		return string.Empty;
	}

	/// <summary>
	/// 获取设备品牌
	/// </summary>
	/// <returns>The name of the brand.</returns>
	public string GetBrandName()
	{
		// Always reports this brand on this platform.
		return "IPhone";
	}

	/// <summary>
	/// 获取内存总大小
	/// </summary>
	/// <returns>The total memory size.</returns>
	public string GetTotalMemorySize()
	{
        // Reads from DeviceInfo rather than the native memory calls below.
        return DeviceInfo.TotalMemorySize;
	}

	/// <summary>
	/// 获取CPU 
	/// </summary>
	/// <returns>The CPU.</returns>
	public string GetCPU()
	{
		return string.Empty;
	}

	/// <summary>
	/// 获取GPU类型
	/// </summary>
	/// <returns>The GPU type.</returns>
	public string GetGPUType()
	{
		return string.Empty;
	}

	/// <summary>
	/// 获取GPU频率
	/// </summary>
	/// <returns>The GPU freq.</returns>
	public string GetGPUFreq()
	{
		return string.Empty;
	}

	/// <summary>
	/// 获取GPU核数
	/// </summary>
	/// <returns>The GPU core number.</returns>
	public string GetGPUCoreNum()
	{
		return string.Empty;
	}


	/// <summary>
	/// 渲染器
	/// </summary>
	/// <returns>The open GL_ renderer.</returns>
	public string GetOpenGL_Renderer()
	{
		return string.Empty;
	}

	/// <summary>
	/// 供应商信息
	/// </summary>
	/// <returns>The open GL_ vendor.</returns>
	public string GetOpenGL_Vendor()
	{
		return string.Empty;
	}

	/// <summary>
	/// 版本
	/// </summary>
	/// <returns>The open GL_ version.</returns>
	public string GetOpenGL_Version()
	{
		return string.Empty;
	}

	/// <summary>
	/// Linux核心版本
	/// </summary>
	/// <returns>The linux core_ ver.</returns>
	public string GetLinuxCore_Ver()
	{
		return string.Empty;
	}

	/// <summary>
	/// 获取可用内存
	/// </summary>
	public string GetAvailMemory()
	{
		try
		{
			return getAvailableMemorySize();
		}
		catch (Exception)
		{
		}
		return string.Empty;
	}

	/// <summary>
	/// 获取手机基带信息
	/// </summary>
	/// <returns>The base band.</returns>
	public string GetBaseBand()
	{
		return string.Empty;
	}
    /// <summary>
    /// 浏览器跳转
    /// </summary>
    public void BrowserLinkValue(string url) { BrowserLink(url); }
    public string GetCrashInfo()
    {
        return string.Empty;
    }
    #region Iphone crash log

    /// <summary>
    /// 移除crash文件
    /// </summary>
    public void RemoveCrashInfoFile() 
    {
    }
    /// <summary>
    /// 获取系统的版本名称
    /// </summary>
    public string GetSystemVersion()
    {
        return string.Empty;
    }
    #endregion
    #region Iphone Interface
    /// <summary>
    /// "__Internal" binds to native code linked into the iOS app, so these calls only resolve on a
    /// device build.
    /// </summary>
    [DllImport("__Internal")]
    public static extern string GetIp();

    [DllImport("__Internal")]
    public static extern string Carrier();

    [DllImport("__Internal")]
    public static extern string DeviceModel();

    [DllImport("__Internal")]
    public static extern string Mac();

    [DllImport("__Internal")]
    public static extern string getCpuFreq();

    [DllImport("__Internal")]
    public static extern string getResolution();

    [DllImport("__Internal")]
    public static extern string getTotalMemoryBytes();

    [DllImport("__Internal")]
    public static extern string getCurrentApplicationUseMemory();

    [DllImport("__Internal")]
    public static extern string getimei();

    [DllImport("__Internal")]
    public static extern string getNetworkType();

    [DllImport("__Internal")]
    public static extern string getAvailableDiskSize();

    [DllImport("__Internal")]
    public static extern string getTotalDiskSize();

    [DllImport("__Internal")]
    public static extern string getTotalMemorySize();

    [DllImport("__Internal")]
    public static extern string getAvailableMemorySize();
    #region 浏览器跳转
    [DllImport("__Internal")]
    public static extern void BrowserLink(string url);

    #endregion
    #region Iphone crash log
    [DllImport("__Internal")]
    public static extern string getCrashInfo();
    [DllImport("__Internal")]
    public static extern void removeCrashInfoFile();
    [DllImport("__Internal")]
    public static extern string getSystemVersion();
    #endregion
    #endregion
    #endregion
}
