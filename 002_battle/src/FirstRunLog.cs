/*
 * Builds a first-run device report. init copies hardware, OS, network and version details from
 * LogService.getPhoneInfo and the version config into private fields. getLogValue stamps the
 * current time, joins those fields and some fixed values into one pipe-separated line, and wraps
 * it in a one-element JSON array with a headers object. The public properties read and write the
 * same fields, so values set through them after init replace what init collected. Fields init
 * leaves unset, such as statistical and adLinked, go out as empty text, and enoughRam goes out as
 * 0.
 */
using System;
using System.Net.Sockets;
using UnityEngine;
using LitJson;

/// <summary>
/// 使用push服务器上报安装首次统计
/// </summary>
public class FirstRunLog: LogInterface
	{
		/// <summary>
		/// 上报日志时间
		/// </summary>
		private string printTime;

		private string zoneId;

		/// <summary>
		/// Fixed values written into the body: logName as the second field and topicId as the
		/// fifth.
		/// </summary>
		private string logName = "user_info";

		private string topicId = "model_open";
		/// <summary>
		/// 　登录回包时服务器回调的时间
		/// </summary>
		private long logactiveTime;
		/// <summary>
		/// 1 android 2 ios 4android_market 5android_91 6android_360 7android_sina 8i_appstore 9i_tongbu 
		/// 10i_pp 11android_baidu 12i_kuaiyong 13android_xiaomi 14android_mumayi 15android_uc 16ios_xiaomi
		/// </summary>
		private int platformType = 4;
		/// <summary>
		/// 运营商信息
		/// </summary>
		private string carrier;
		/// <summary>
		/// 网络类型
		/// </summary>
		private string networkType;

		/// <summary>
		/// Starts as empty text rather than null; init replaces it with the phone's brand name.
		/// </summary>
		private string brandName = string.Empty;

		private string terminalType;

		private string clientVersion;

		private string ip;

		private string imei;

		private string mac;

		private string sdkVersion;

		private string sdk_id;

		private string systemVersion;

		/// <summary>
		/// No property and no step of init changes systemType, so every body carries this value.
		/// </summary>
		private string systemType = "android";

		private string cpu;

		private string cpuType;

		private string cpuFrequency;

		private string cpuKernal;
		/// <summary>
		/// 显卡类型
		/// </summary>
		private string gpuType;

		private string gpuFrequency;
		/// <summary>
		/// 显卡核数
		/// </summary>
		private string gpuKernal;

		private string ram;

		private string freeRam;
		/// <summary>
		/// 运存是否足够
		/// </summary>
		private int enoughRam;

		private string hardRam;

		private string freeHardRam;
		/// <summary>
		/// sd卡总空间
		/// </summary>
		private string sdSize;
		/// <summary>
		/// sd剩余空间
		/// </summary>
		private string freeSdSize;

		private string resolution;

		private string baseband;

		private string kernal;

		/// <summary>
		/// The matching properties carry a trailing 1 because a property can't share its field's
		/// name.
		/// </summary>
		private string OpenGL_RENDERER;

		private string OpenGL_VENDOR;

		private string OpenGL_VERSION;
		/// <summary>
		/// 归因机型
		/// </summary>
		private string statistical;

		private string adLinked;

		private string baseVersion;

		/// <summary>
		/// Each property here only reads or writes its backing field, with no checks.
		/// </summary>
		public string PrintTime
			{
			get
				{
				return this.printTime;
				}
			set
				{
				this.printTime = value;
				}
			}

		public string ZoneId
			{
			get
				{
				return this.zoneId;
				}
			set
				{
				this.zoneId = value;
				}
			}

		public long LogactiveTime
			{
			get
				{
				return this.logactiveTime;
				}
			set
				{
				this.logactiveTime = value;
				}
			}

		public string Carrier
			{
			get
				{
				return this.carrier;
				}
			set
				{
				this.carrier = value;
				}
			}

		public string NetworkType
			{
			get
				{
				return this.networkType;
				}
			set
				{
				this.networkType = value;
				}
			}

		public string BrandName
			{
			get
				{
				return this.brandName;
				}
			set
				{
				this.brandName = value;
				}
			}

		public string TerminalType
			{
			get
				{
				return this.terminalType;
				}
			set
				{
				this.terminalType = value;
				}
			}

		public string ClientVersion
			{
			get
				{
				return this.clientVersion;
				}
			set
				{
				this.clientVersion = value;
				}
			}

		public string Ip
			{
			get
				{
				return this.ip;
				}
			set
				{
				this.ip = value;
				}
			}

		public string Imei
			{
			get
				{
				return this.imei;
				}
			set
				{
				this.imei = value;
				}
			}

		public string Mac
			{
			get
				{
				return this.mac;
				}
			set
				{
				this.mac = value;
				}
			}

		public string SdkVersion
			{
			get
				{
				return this.sdkVersion;
				}
			set
				{
				this.sdkVersion = value;
				}
			}

		public string Sdk_id
			{
			get
				{
				return this.sdk_id;
				}
			set
				{
				this.sdk_id = value;
				}
			}

		public string SystemVersion
			{
			get
				{
				return this.systemVersion;
				}
			set
				{
				this.systemVersion = value;
				}
			}

		public string Cpu
			{
			get
				{
				return this.cpu;
				}
			set
				{
				this.cpu = value;
				}
			}

		public string CpuType
			{
			get
				{
				return this.cpuType;
				}
			set
				{
				this.cpuType = value;
				}
			}

		public string CpuFrequency
			{
			get
				{
				return this.cpuFrequency;
				}
			set
				{
				this.cpuFrequency = value;
				}
			}

		public string CpuKernal
			{
			get
				{
				return this.cpuKernal;
				}
			set
				{
				this.cpuKernal = value;
				}
			}

		public string GpuType
			{
			get
				{
				return this.gpuType;
				}
			set
				{
				this.gpuType = value;
				}
			}

		public string GpuFrequency
			{
			get
				{
				return this.gpuFrequency;
				}
			set
				{
				this.gpuFrequency = value;
				}
			}

		public string GpuKernal
			{
			get
				{
				return this.gpuKernal;
				}
			set
				{
				this.gpuKernal = value;
				}
			}

		public string Ram
			{
			get
				{
				return this.ram;
				}
			set
				{
				this.ram = value;
				}
			}

		public string FreeRam
			{
			get
				{
				return this.freeRam;
				}
			set
				{
				this.freeRam = value;
				}
			}

		public string HardRam
			{
			get
				{
				return this.hardRam;
				}
			set
				{
				this.hardRam = value;
				}
			}

		public string FreeHardRam
			{
			get
				{
				return this.freeHardRam;
				}
			set
				{
				this.freeHardRam = value;
				}
			}

		public string SdSize
			{
			get
				{
				return this.sdSize;
				}
			set
				{
				this.sdSize = value;
				}
			}

		public string FreeSdSize
			{
			get
				{
				return this.freeSdSize;
				}
			set
				{
				this.freeSdSize = value;
				}
			}

		public string Resolution
			{
			get
				{
				return this.resolution;
				}
			set
				{
				this.resolution = value;
				}
			}

		public string Baseband
			{
			get
				{
				return this.baseband;
				}
			set
				{
				this.baseband = value;
				}
			}

		public string Kernal
			{
			get
				{
				return this.kernal;
				}
			set
				{
				this.kernal = value;
				}
			}

		public string OpenGL_RENDERER1
			{
			get
				{
				return this.OpenGL_RENDERER;
				}
			set
				{
				this.OpenGL_RENDERER = value;
				}
			}

		public string OpenGL_VENDOR1
			{
			get
				{
				return this.OpenGL_VENDOR;
				}
			set
				{
				this.OpenGL_VENDOR = value;
				}
			}

		public string OpenGL_VERSION1
			{
			get
				{
				return this.OpenGL_VERSION;
				}
			set
				{
				this.OpenGL_VERSION = value;
				}
			}

		public string Statistical
			{
			get
				{
				return this.statistical;
				}
			set
				{
				this.statistical = value;
				}
			}

		public string AdLinked
			{
			get
				{
				return this.adLinked;
				}
			set
				{
				this.adLinked = value;
				}
			}

		public string BaseVersion
			{
			get
				{
				return this.baseVersion;
				}
			set
				{
				this.baseVersion = value;
				}
			}

		/// <summary>
		/// Must run before getLogValue, or the device fields stay null and are written as empty
		/// text. Values are copied as given, without the LogService.parseString step that
		/// ExceptionLog.init applies.
		/// </summary>
		public void init()
			{
			PhoneInfoObject phoneInfoObject = LogService.getPhoneInfo();
			this.imei = phoneInfoObject.Imei;
			this.ip = phoneInfoObject.Ip;
			this.mac = phoneInfoObject.Mac;
			this.carrier = phoneInfoObject.Carrier;

			this.terminalType = phoneInfoObject.DeviceModel;
			this.sdSize = phoneInfoObject.SdSize;
			this.freeSdSize = phoneInfoObject.AvailableSDSize;
			this.freeHardRam = phoneInfoObject.AvailableRomSize;
			this.hardRam = phoneInfoObject.RomSize;
			this.networkType = phoneInfoObject.NetType;
			this.systemVersion = phoneInfoObject.SystemVersion;
			// The names differ from the phone-info names: cpu takes CpuVersion while cpuType takes
			// Cpu, cpuKernal takes NumCores, and kernal takes LinuxCore_Ver.
			this.cpu = phoneInfoObject.CpuVersion;
			this.cpuFrequency = phoneInfoObject.CpuFrequence;
			this.resolution = phoneInfoObject.Resolution;

			this.brandName = phoneInfoObject.BrandName;
			this.cpuKernal = phoneInfoObject.NumCores;
			// zoneId is fixed to "0" and appears twice in the body.
			this.zoneId = "0";
			this.clientVersion = ResourceUpdateManager.Instance.GetVersionInfo();
			this.cpuType = phoneInfoObject.Cpu;
			this.gpuType = phoneInfoObject.GpuType;
			this.gpuFrequency = phoneInfoObject.GpuFreq;
			this.gpuKernal = phoneInfoObject.GpuCoreNum;
			this.OpenGL_RENDERER = phoneInfoObject.OpenGL_Renderer;
			this.OpenGL_VENDOR = phoneInfoObject.OpenGL_Vendor;

			this.OpenGL_VERSION = phoneInfoObject.OpenGL_Version;

			this.kernal = phoneInfoObject.LinuxCore_Ver;
			this.ram = phoneInfoObject.TotalMemory;
			this.freeRam = phoneInfoObject.AvailMemory;
			this.baseband = phoneInfoObject.Baseband;

			CONFIG_VersionInfo.VersionInfo versionCfg = VersionInfoHelper.GetVersionInfoCfg();
			// baseVersion joins main, sub and third with dots and appends patch after an
			// underscore, e.g. 1, 2, 3 and 45 give 1.2.3_45.
			this.baseVersion = versionCfg.main + "." + versionCfg.sub + "." + versionCfg.third + "_" + versionCfg.patch;
			}

		public string getLogValue()
			{
			// Refreshed on each call, so the body carries the build time and overrides any value
			// set through PrintTime, unlike ExceptionLog, where init fixes the time.
			printTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			// Field order is fixed by position. printTime and zoneId each appear twice. The runs
			// of pipes leave four empty fields after the second zoneId and one after platformType,
			// and platformType and enoughRam are written as numbers.
			string body = printTime + "|" + logName + "|" + zoneId + "|" + printTime + "|" + topicId + "|" + zoneId + "|||||" + platformType + "||" + carrier + "|" + networkType + "|" + brandName + "|" + terminalType + "|" + clientVersion + "|" + ip + "|" + imei + "|" + mac + "|" + sdkVersion + "|" + sdk_id + "|" + systemVersion + "|" + systemType + "|" + cpu + "|" + cpuType + "|" + cpuFrequency + "|" + cpuKernal + "|" + gpuType
					 + "|" + gpuFrequency + "|" + gpuKernal + "|" + ram + "|" + freeRam + "|" + enoughRam + "|" + hardRam + "|" + freeHardRam + "|" + sdSize + "|" + freeSdSize + "|" + resolution
					 + "|" + baseband + "|" + kernal + "|" + OpenGL_RENDERER
					 + "|" + OpenGL_VENDOR + "|" + OpenGL_VERSION + "|" + statistical + "|" + adLinked
					 + "|" + baseVersion;

			// The envelope is headers {versions, project} plus body. versions is read again from
			// ResourceUpdateManager rather than taken from clientVersion, so the two can differ if
			// the version changes after init.
			JsonData httpgate = new JsonData();
			JsonData headers = new JsonData();
			headers["versions"] = ResourceUpdateManager.Instance.GetVersionInfo();
			headers["project"] = "dzfs";

			httpgate["headers"] = headers;
			httpgate["body"] = body;

			JsonData[] bodyArray = new JsonData[1];
			bodyArray.SetValue(httpgate, 0);
			// Unlike ExceptionLog.getLogValue, the result is returned without being written to the
			// debug log.
			string logString = JsonMapper.ToJson(bodyArray);
			return logString;
			}
	}
