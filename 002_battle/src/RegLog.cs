/*
 * Registration log record that gathers device details, SDK values and the client version and
 * serializes them to a JSON string. init copies values from the PhoneInfoObject returned by
 * LogService.getPhoneInfo, renaming several on the way, and reads the sub-channel and SDK version
 * from SDKMgr and the client version from ResourceUpdateManager. getLogValue then writes the
 * fields under fixed keys. Fields that init does not touch keep their initial values or whatever
 * the setters stored, so values such as sdk_id or statistical reach the JSON only if a caller sets
 * them before getLogValue.
 */
using LitJson;
using Common;

public class RegLog : LogInterface
{
	private string subChannelID;
	private string printTime;
	private string account;
	private string zoneId;
	private long logactiveTime;
	private string carrier;
	private string networkType;
	private string terminalType;
	private string clientVersion;
	private string ip;
	private string imei;
	private string mac;
	private string sdkVersion;
	private string sdk_id;
	private string systemVersion;
	private string cpu;
	private string cpuType;
	private string cpuFrequency;
	private string cpuKernal;
	private string gpuType;
	private string gpuFrequency;
	private string gpuKernal;
	private string ram;
	private string freeRam;
	private string hardRam;
	private string freeHardRam;
	private string sdSize;
	private string freeSdSize;
	private string resolution;
	private string baseband;
	private string kernal;
	private string OpenGL_RENDERER ;
	private string OpenGL_VENDOR;
	private string OpenGL_VERSION;
	private string statistical;

	/// <summary>
	/// logName and topicId have no properties, so every record carries these two constant values.
	/// </summary>
	private string logName = "user_info";
	private string topicId = "model_reg";
	/// <summary>
	/// Starts at 4 and is written as a JSON number; the PlatformType setter can replace it.
	/// </summary>
	private int platformType = 4;
	/// <summary>
	/// Stays empty until init copies BrandName from the phone info.
	/// </summary>
	private string brandName = string.Empty;
	/// <summary>
	/// init does not change this, so records say android unless SystemType is set, whatever
	/// platform supplied the device data.
	/// </summary>
	private string systemType = "android";
	/// <summary>
	/// Has no property, so getLogValue always writes 1 for enoughRam, as a number.
	/// </summary>
	private int enoughRam = 1;
	
	public RegLog()
	{
		
	}

	public string SubChannelID 
	{ 
		set
		{
			this.subChannelID = value;
		}
		 get
		{
			return this.subChannelID;
		}
	}

	public string PrintTime 
	{ 
		set
		{
			this.printTime = value;
		}
		get
		{
			return this.printTime;
		}
	}

	public string Account 
	{ 
		set
		{
			this.account = value;
		}
		get
		{
			return this.account;
		}
	}

	public string ZoneId 
	{ 
		set
		{
			this.zoneId = value;
		}
		get
		{
			return this.zoneId;
		}
	}
	
	public long LogactiveTime 
	{ 
		set
		{
			this.logactiveTime = value;
		}
		get
		{
			return this.logactiveTime;
		}
	}
	
	public int PlatformType
	{
		set
		{
			this.platformType = value;
		}
		get
		{
			return this.platformType;
		}
	}

	public string Carrier 
	{ 
		set
		{
			this.carrier = value;
		}
		get
		{
			return this.carrier;
		}
	}

	public string NetworkType 
	{ 
		set
		{
			this.networkType = value;
		}
		get
		{
			return this.networkType;
		}
	}
	public string BrandName 
	{ 
		set
		{
			this.brandName = value;
		}
		get
		{
			return this.brandName;
		}
	}

	public string TerminalType 
	{ 
		set
		{
			this.terminalType = value;
		}
		get
		{
			return this.terminalType;
		}
	}
	public string ClientVersion 
	{ 
		set
		{
			this.clientVersion = value;
		}
		get
		{
			return this.clientVersion;
		}
	}
	public string Ip 
	{ 
		set
		{
			this.ip = value;
		}
		get
		{
			return this.ip;
		}
	}

	public string Imei 
	{ 
		set
		{
			this.imei = value;
		}
		get
		{
			return this.imei;
		}
	}

	public string Mac 
	{ 
		set
		{
			this.mac = value;
		}
		get
		{
			return this.mac;
		}
	}

	public string SdkVersion 
	{ 
		set
		{
			this.sdkVersion = value;
		}
		get
		{
			return this.sdkVersion;
		}
	}

	public string Sdk_id 
	{ 
		set
		{
			this.sdk_id = value;
		}
		get
		{
			return this.sdk_id;
		}
	}

	public string SystemVersion 
	{ 
		set
		{
			this.systemVersion = value;
		}
		get
		{
			return this.systemVersion;
		}
	}

	public string SystemType 
	{ 
		set
		{
			this.systemType = value;
		}
		get
		{
			return this.systemType;
		}
	}

	public string Cpu 
	{ 
		set
		{
			this.cpu = value;
		}
		get
		{
			return this.cpu;
		}
	}

	public string CpuType 
	{ 
		set
		{
			this.cpuType = value;
		}
		get
		{
			return this.cpuType;
		}
	}

	public string CpuFrequency 
	{ 
		set
		{
			this.cpuFrequency = value;
		}
		get
		{
			return this.cpuFrequency;
		}
	}

	public string CpuKernal 
	{ 
		set
		{
			this.cpuKernal = value;
		}
		get
		{
			return this.cpuKernal;
		}
	}

	public string GpuType 
	{ 
		set
		{
			this.gpuType = value;
		}
		get
		{
			return this.gpuType;
		}
	}

	public string GpuFrequency 
	{ 
		set
		{
			this.gpuFrequency = value;
		}
		get
		{
			return this.gpuFrequency;
		}
	}

	public string GpuKernal 
	{ 
		set
		{
			this.gpuKernal = value;
		}
		get
		{
			return this.gpuKernal;
		}
	}

	public string Ram 
	{ 
		set
		{
			this.ram = value;
		}
		get
		{
			return this.ram;
		}
	}

	public string FreeRam 
	{ 
		set
		{
			this.freeRam = value;
		}
		get
		{
			return this.freeRam;
		}
	}

	public string HardRam 
	{ 
		set
		{
			this.hardRam = value;
		}
		get
		{
			return this.hardRam;
		}
	}

	public string FreeHardRam 
	{ 
		set
		{
			this.freeHardRam = value;
		}
		get
		{
			return this.freeHardRam;
		}
	}

	public string SdSize 
	{ 
		set
		{
			this.sdSize = value;
		}
		get
		{
			return this.sdSize;
		}
	}

	public string FreeSdSize 
	{ 
		set
		{
			this.freeSdSize = value;
		}
		get
		{
			return this.freeSdSize;
		}
	}

	public string Resolution 
	{ 
		set
		{
			this.resolution = value;
		}
		get
		{
			return this.resolution;
		}
	}

	public string Baseband 
	{ 
		set
		{
			this.baseband = value;
		}
		get
		{
			return this.baseband;
		}
	}

	public string Kernal 
	{ 
		set
		{
			this.kernal = value;
		}
		get
		{
			return this.kernal;
		}
	}

	 
	/// <summary>
	/// These three property names end in 1 because C# does not let a property share its name with
	/// the OpenGL fields declared above.
	/// </summary>
	public string OpenGL_RENDERER1 
	{ 
		 set
			{
				this.OpenGL_RENDERER = value;
			}
			get
			{
				return this.OpenGL_RENDERER;
			}
	}
	 

	public string OpenGL_VENDOR1 
	{ 
	 set
		{
			this.OpenGL_VENDOR = value;
		}
		get
		{
			return this.OpenGL_VENDOR;
		}
    }

	public string OpenGL_VERSION1 
	{ 
	     set
		{
			this.OpenGL_VERSION = value;
		}
		get
		{
			return this.OpenGL_VERSION;
		}
	}

	
	public string Statistical 
	{ 
		set
		{
			this.statistical = value;
		}
		get
		{
			return this.statistical;
		}
	}
	
	/// <summary>
	/// Takes a snapshot: later changes to the phone info are not seen until init runs again, and
	/// any of its fields that are still null are copied as null.
	/// </summary>
	public void init()
	{
			PhoneInfoObject pio = LogService.getPhoneInfo();

			imei = pio.Imei;
			ip = pio.Ip;
			mac = pio.Mac;
			carrier = pio.Carrier;
			// The device model is stored as terminalType.
			terminalType = pio.DeviceModel;
			imei = pio.Imei;
			sdSize = pio.SdSize;
			freeSdSize = pio.AvailableSDSize;
			// ROM sizes go to the hardRam fields: available ROM to freeHardRam, total ROM to
			// hardRam.
			freeHardRam = pio.AvailableRomSize;
			hardRam = pio.RomSize;
			networkType = pio.NetType;
			systemVersion = pio.SystemVersion;
			// The CPU version string goes to cpu, while the separate Cpu value goes to cpuType
			// further down.
			cpu = pio.CpuVersion;
			cpuFrequency = pio.CpuFrequence;
			// ToString turns the sub-channel id into text, so it reaches the JSON as a string.
			subChannelID = SDKMgr.GetInstance().SubChannelId.ToString();
			// The version is read here and again in getLogValue, where this stored copy is the one
			// written last.
			clientVersion =  ResourceUpdateManager.Instance.GetVersionInfo();
			sdkVersion = SDKMgr.GetInstance().Version;			

			resolution = pio.Resolution;
			brandName = pio.BrandName;
			// The core count is sent as cpuKernal.
			cpuKernal = pio.NumCores;
			cpuType = pio.Cpu;
			gpuType = pio.GpuType;
			gpuFrequency = pio.GpuFreq;
			gpuKernal = pio.GpuCoreNum;
			OpenGL_RENDERER = pio.OpenGL_Renderer;
			OpenGL_VENDOR = pio.OpenGL_Vendor;
			OpenGL_VERSION = pio.OpenGL_Version;

			// The kernel version goes to kernal, total memory to ram and available memory to
			// freeRam.
			kernal = pio.LinuxCore_Ver;
			ram = pio.TotalMemory;
			freeRam = pio.AvailMemory;	
			baseband = pio.Baseband;
	}


	/// <summary>
	/// Builds a new JSON object on each call, so repeated calls reflect the current field values;
	/// the two int fields become JSON numbers and the rest strings, and JsonMapper.ToJson turns the
	/// object into the returned text.
	/// </summary>
	public string getLogValue()
	{
		JsonData jd = new JsonData();

		// gameName is the same fixed string in every record.
		jd["gameName"] = "dzfs";
		// Assigning an existing key on a LitJson object replaces its value, so the write of
		// this.clientVersion below is the one that stays, whatever that field holds.
		jd["clientVersion"] =  ResourceUpdateManager.Instance.GetVersionInfo();
		jd["subChannelId"] = subChannelID;
		jd["logName"] = this.logName;
		jd["topicId"] = this.topicId;
		jd["carrier"] = this.carrier;
		jd["networkType"] = this.networkType;
		jd["brandName"] = this.brandName;
		jd["terminalType"] = this.terminalType;
		jd["clientVersion"] = this.clientVersion;
		jd["platformType"] = this.platformType;
		jd["ip"] = this.ip;
		jd["imei"] = this.imei;
		jd["mac"] = this.mac;
		jd["sdkVersion"] = this.sdkVersion;
		jd["sdk_id"] = this.sdk_id;
		jd["systemVersion"] = this.systemVersion;
		jd["systemType"] = this.systemType;
		jd["cpu"] = this.cpu;
		jd["cpuType"] = this.cpuType;
		jd["cpuFrequency"] = this.cpuFrequency;
		jd["cpuKernal"] = this.cpuKernal;
		jd["gpuType"] = this.gpuType;
		jd["gpuFrequency"] = this.gpuFrequency;
		jd["gpuKernal"] = this.gpuKernal;
		jd["ram"] = this.ram;
		jd["freeRam"] = this.freeRam;
		jd["enoughRam"] = this.enoughRam;
		jd["hardRam"] = this.hardRam;
		jd["freeHardRam"] = this.freeHardRam;
		jd["sdSize"] = this.sdSize;
		jd["freeSdSize"] = this.freeSdSize;
		jd["resolution"] = this.resolution;
		jd["baseband"] = this.baseband;
		jd["kernal"] = this.kernal;
		jd["OpenGL_RENDERER"] = this.OpenGL_RENDERER;
		jd["OpenGL_VENDOR"] = this.OpenGL_VENDOR;
		jd["OpenGL_VERSION"] = this.OpenGL_VERSION;
		jd["statistical"] = this.statistical;

		return JsonMapper.ToJson(jd);

	}
}
