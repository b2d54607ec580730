/*
 * Keeps one shared set of device details, gathered through the platform provider, for use by
 * registration logs. initPhoneInfo asks PhoneInfoFactory for the provider that matches
 * Application.platform and copies each query result into a private field; the properties only read
 * or overwrite those stored strings and never query the device themselves. Until initPhoneInfo
 * runs every field is null, and each later call re-queries the provider and replaces the collected
 * fields. The iOS version and the UDID are filled only through their setters.
 */
using LitJson;
using UnityEngine;
using LitJson;

/// <summary>
/// Reached through Instance; the private constructor makes that the only way to obtain one.
/// </summary>
public class PhoneInfoObject
{
	/// <summary>
	/// 手机唯一标识
	/// </summary>
	private string imei;
	/// <summary>
	/// 手机IP
	/// </summary>
	private string ip;
	/// <summary>
	/// 手机MAC
	/// </summary>
	private string mac;
	/// <summary>
	/// 运营商
	/// </summary>
	private string carrier;
	/// <summary>
	/// 机型
	/// </summary>
	private string deviceModel;
	/// <summary>
	/// 手机iOS版本
	/// </summary>
	private string iosverion;
	/// <summary>
	/// 网络类型
	/// </summary>
	private string netType;
	/// <summary>
	/// 系统版本
	/// </summary>
	private string systemVersion;
	/// <summary>
	/// cpu 版本信息
	/// </summary>
	private string cpuVersion;
	/// <summary>
	/// cpu频率
	/// </summary>
	private string cpuFrequence;
	/// <summary>
	/// SD卡大小
	/// </summary>
	private string sdSize;
	/// <summary>
	/// ROM总大小
	/// </summary>
	private string romSize;
	/// <summary>
	/// SD卡剩余大小
	/// </summary>
	private string availableSDSize;
	/// <summary>
	/// ROM剩余大小
	/// </summary>
	private string availableRomSize;
	/// <summary>
	/// 手机屏幕分辨率
	/// </summary>
	private string resolution;
	/// <summary>
	/// cpu 核数
	/// </summary>
	private string numCores;
	/// <summary>
	/// 品牌
	/// </summary>
	private string brandName;
	/// <summary>
	/// Filled from GetCPU; RegLog reports it as cpuType.
	/// </summary>
	private string cpu;
	private string gpuType;
	private string gpuFreq;
	private string gpuCoreNum;
	private string openGL_Renderer;
	private string openGL_Vendor;
	private string openGL_Version;
	/// <summary>
	/// Filled from GetLinuxCore_Ver and sent by RegLog as kernal.
	/// </summary>
	private string linuxCore_Ver;
	private string availMemory;
	/// <summary>
	/// Taken from GetTotalMemorySize, which on Android is SystemInfo's megabyte count as text and
	/// on the default provider an empty string.
	/// </summary>
	private string totalMemory;
	private string baseband;
	/// <summary>
	/// initPhoneInfo does not write this; only the UDID setter does, so it stays null until a
	/// caller sets it.
	/// </summary>
	private string udid;
	

	
	/// <summary>
	/// Built on first Instance access and never reset, so the collected data lasts as long as this
	/// static field does.
	/// </summary>
	private static PhoneInfoObject _instance;
	
	private PhoneInfoObject()
	{
		
	}
	
	public string Imei
	{
		get
		{
			return imei;
		}
		set
		{
			imei = value;
		}
	}

	public string Ip
	{
		get
		{
			return ip;
		}
		set
		{
			ip = value;
		}
	}
	
	public string Mac
	{
		get
		{
			return mac;
		}
		set
		{
			mac = value;
		}
	}
	
	public string Carrier
	{
		get
		{
			return carrier;
		}
		set
		{
			carrier = value;
		}
	}
	
	public string DeviceModel
	{
		get
		{
			return deviceModel;
		}
		set
		{
			deviceModel = value;
		}
	}
	
	/// <summary>
	/// initPhoneInfo never writes this either, so it holds whatever a caller last assigned, or
	/// null.
	/// </summary>
	public string Iosverion
	{
		get
		{
			return iosverion;
		}
		set
		{
			iosverion = value;
		}
	}
	
	public string NetType
	{
		get
		{
			return netType;
		}
		set
		{
			netType = value;
		}
	}
	
	public string SystemVersion
	{
		get
		{
			return systemVersion;
		}
		set
		{
			systemVersion = value;
		}
	}
	
	public string CpuVersion
	{
		get
		{
			return cpuVersion;
		}
		set
		{
			cpuVersion = value;
		}
	}
	
	public string CpuFrequence
	{
		get
		{
			return cpuFrequence;
		}
		set
		{
			cpuFrequence = value;
		}
	}
	
	public string SdSize
	{
		get
		{
			return sdSize;
		}
		set
		{
			sdSize = value;
		}
	}
	
	public string RomSize
	{
		get
		{
			return romSize;
		}
		set
		{
			romSize = value;
		}
	}
	
	public string AvailableSDSize
	{
		get
		{
			return availableSDSize;
		}
		set
		{
			availableSDSize = value;
		}
	}
	
	public string AvailableRomSize
	{
		get
		{
			return availableRomSize;
		}
		set
		{
			availableRomSize = value;
		}
	}
	
	public string Resolution
	{
		get
		{
			return resolution;
		}
		set
		{
			resolution = value;
		}
	}
	
	public string NumCores
	{
		get
		{
			return numCores;
		}
		set
		{
			numCores = value;
		}
	}
	
	public string BrandName
	{
		get
		{
			return brandName;
		}
		set
		{
			brandName = value;
		}
	}
	
	public string Cpu
	{
		get
		{
			return cpu;
		}
		set
		{
			cpu = value;
		}
	}
	
	public string GpuType
	{
		get
		{
			return gpuType;
		}
		set
		{
			gpuType = value;
		}
	}
	
	public string GpuFreq
	{
		get
		{
			return gpuFreq;
		}
		set
		{
			gpuFreq = value;
		}
	}
	
	public string GpuCoreNum
	{
		get
		{
			return gpuCoreNum;
		}
		set
		{
			gpuCoreNum = value;
		}
	}
	
	public string OpenGL_Renderer
	{
		get
		{
			return openGL_Renderer;
		}
		set
		{
			openGL_Renderer = value;
		}
	}
	
	public string OpenGL_Vendor
	{
		get
		{
			return openGL_Vendor;
		}
		set
		{
			openGL_Vendor = value;
		}
	}
	
	public string OpenGL_Version
	{
		get
		{
			return openGL_Version;
		}
		set
		{
			openGL_Version = value;
		}
	}
	
	public string LinuxCore_Ver
	{
		get
		{
			return linuxCore_Ver;
		}
		set
		{
			linuxCore_Ver = value;
		}
	}
	
	public string AvailMemory
	{
		get
		{
			return availMemory;
		}
		set
		{
			availMemory = value;
		}
	}
	
	public string TotalMemory
	{
		get
		{
			return totalMemory;
		}
		set
		{
			totalMemory = value;
		}
	}
	
	public string Baseband
	{
		get
		{
			return baseband;
		}
		set
		{
			baseband = value;
		}
	}
	
	public string UDID
	{
		get
		{
			return udid;
		}
		set
		{
			udid = value;
		}
	}
	
	public static PhoneInfoObject Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = new PhoneInfoObject();	
			}
			return _instance;
		}
	}
	
	/// <summary>
	/// Must run before the getters hold device data. Every value is a string, and an empty string
	/// means the provider had no answer, as the default provider gives for most fields. With the
	/// Android provider this makes twenty Java helper queries, each with its own class lookup and
	/// getSingleton call.
	/// </summary>
	public void initPhoneInfo()
	{
		// The provider is chosen again on each call, but on Android Instance returns the stored
		// component, so no new GameObject appears after the first call.
		PhoneInfoInterface pi = PhoneInfoFactory.getInstance().GetPhoneInfoInstance();
		
		ip = pi.GetPhoneDeviceIPAdress();	
		mac = pi.GetMacAddress();
		carrier = pi.GetCarrier();
		deviceModel = pi.GetCurrentDeviceModel();
		imei = pi.GetImei();
		systemVersion = pi.GetSystemVersion();
		
		cpu = pi.GetCPU();
		cpuFrequence = pi.GetCpuFrequence();
		cpuVersion = pi.GetCpuVersion();
		
		sdSize = pi.GetSdSize();
		romSize = pi.GetRomTotalSize();
		availableRomSize = pi.GetAvailableRomMemroy();
		availableSDSize = pi.GetAvailableSDCardMemory();
		netType = pi.GetNetType();
		resolution = pi.GetResolution();
		numCores = pi.GetNumCores();
		brandName = pi.GetBrandName();

		gpuType = pi.GetGPUType();
		gpuFreq = pi.GetGPUFreq();
		gpuCoreNum = pi.GetGPUCoreNum();
		openGL_Renderer = pi.GetOpenGL_Renderer();
		openGL_Vendor = pi.GetOpenGL_Vendor();
		openGL_Version = pi.GetOpenGL_Version();
		availMemory = pi.GetAvailMemory();
		totalMemory = pi.GetTotalMemorySize();
		linuxCore_Ver = pi.GetLinuxCore_Ver();
		baseband = pi.GetBaseBand();

	}
}
