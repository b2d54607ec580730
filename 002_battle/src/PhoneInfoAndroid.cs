/*
 * Answers most device-information queries on Android by calling a Java helper through Unity's JNI
 * bridge. Each getter looks up the Java class by name, fetches its shared object through the
 * static getSingleton method, and calls one no-argument method that returns a string. The wrappers
 * are disposed as soon as the value comes back, so nothing is cached and every call pays for a
 * fresh lookup. A few values come from UnityEngine.SystemInfo instead, and two GPU queries return
 * empty strings. The single component is created on first Instance access and kept across scene
 * loads.
 */
using UnityEngine;
/// <summary>
/// Implements PhoneInfoInterface so PhoneInfoObject.initPhoneInfo reads the same set of values on
/// every platform; PhoneInfoFactory returns this type only when Application.platform is Android.
/// </summary>
public class PhoneInfoAndroid :MonoBehaviour, PhoneInfoInterface
{
	/// <summary>
	/// Holds the one component Instance creates; Unity's overloaded null check makes it read as
	/// null again if its GameObject is destroyed, which makes Instance build a new one.
	/// </summary>
	private static PhoneInfoAndroid _instance;
	
	/// <summary>
	/// Private so code cannot build the component with new; the component is created through
	/// AddComponent, as Instance does.
	/// </summary>
	private PhoneInfoAndroid()
	{
		
	}
	/// <summary>
	/// The first access creates the component and later ones return the stored one.
	/// </summary>
	public static PhoneInfoAndroid Instance
	{
		get
		{
			if(_instance == null)
			{
				// Creates a GameObject named PhoneInfoAndroid and attaches this component to it,
				// the only place an instance comes into being.
				_instance = new GameObject("PhoneInfoAndroid").AddComponent<PhoneInfoAndroid>();
				// Keeps the object alive across scene loads, so later Instance calls return the
				// same component instead of building another.
				GameObject.DontDestroyOnLoad(_instance);
			}
			return _instance;
		}
	}
	
	//获取本机IP
	public string GetPhoneDeviceIPAdress()
	{
		// The class name string must match the Java helper in the Android build; the using blocks
		// release the JNI references for the class and its singleton after each call, whether the
		// call returns or throws.
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.miviren.phoneInfo.PhoneInfo"))
		{
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.CallStatic<AndroidJavaObject>("getSingleton"))
			{
				// The Java method name is passed as a string and is not checked at compile time,
				// so it must stay identical to the name on the Java side.
				return obj_Activity.Call<string>("getPhoneIP");
			}
		}
	}
	
	public string GetMacAddress()
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.miviren.phoneInfo.PhoneInfo"))
		{
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.CallStatic<AndroidJavaObject>("getSingleton"))
			{
				return obj_Activity.Call<string>("getPhoneMac");
			}
		}
	}
	
	public string GetCarrier()
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.miviren.phoneInfo.PhoneInfo"))
		{
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.CallStatic<AndroidJavaObject>("getSingleton"))
			{
				return obj_Activity.Call<string>("getCarrier");
			}
		}
	}
	
	public string GetCurrentDeviceModel()
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.miviren.phoneInfo.PhoneInfo"))
		{
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.CallStatic<AndroidJavaObject>("getSingleton"))
			{
				return obj_Activity.Call<string>("getPhoneModel");
			}
		}
	}
	
	public string GetNetType()
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.miviren.phoneInfo.PhoneInfo"))
		{
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.CallStatic<AndroidJavaObject>("getSingleton"))
			{
				return obj_Activity.Call<string>("getNetType");
			}
		}
	}
	
	public string GetSystemVersion()
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.miviren.phoneInfo.PhoneInfo"))
		{
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.CallStatic<AndroidJavaObject>("getSingleton"))
			{
				return obj_Activity.Call<string>("getSystemVersion");
			}
		}
	}
	
	/// <summary>
	/// PhoneInfoObject stores this as cpuVersion, and RegLog sends that value under the key cpu.
	/// </summary>
	public string GetCpuVersion()
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.miviren.phoneInfo.PhoneInfo"))
		{
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.CallStatic<AndroidJavaObject>("getSingleton"))
			{
				return obj_Activity.Call<string>("getCpuVersion");
			}
		}
	}
	
	public string GetCpuFrequence()
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.miviren.phoneInfo.PhoneInfo"))
		{
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.CallStatic<AndroidJavaObject>("getSingleton"))
			{
				return obj_Activity.Call<string>("getCpuFreq");
			}
		}
	}
	
	public string GetImei()
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.miviren.phoneInfo.PhoneInfo"))
		{
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.CallStatic<AndroidJavaObject>("getSingleton"))
			{
				return obj_Activity.Call<string>("getPhoneIMEI");
			}
		}
	}
	
	public string GetSdSize()
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.miviren.phoneInfo.PhoneInfo"))
		{
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.CallStatic<AndroidJavaObject>("getSingleton"))
			{
				return obj_Activity.Call<string>("getTotalSDCardMemory");
			}
		}
	}
	
	public string GetRomTotalSize()
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.miviren.phoneInfo.PhoneInfo"))
		{
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.CallStatic<AndroidJavaObject>("getSingleton"))
			{
				return obj_Activity.Call<string>("getTotalInternalMemorySize");
			}
		}
	}
	
	public string GetAvailableRomMemroy()
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.miviren.phoneInfo.PhoneInfo"))
		{
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.CallStatic<AndroidJavaObject>("getSingleton"))
			{
				// The string is spelled exactly like this C# method's name; it must equal the Java
				// method's name character for character, or the lookup fails.
				return obj_Activity.Call<string>("getAvailableRomMemroy");
			}
		}
	}
	
	public string GetAvailableSDCardMemory()
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.miviren.phoneInfo.PhoneInfo"))
		{
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.CallStatic<AndroidJavaObject>("getSingleton"))
			{
				return obj_Activity.Call<string>("getAvailableSDCardMemory");
			}
		}
	}
	
	public string GetResolution()
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.miviren.phoneInfo.PhoneInfo"))
		{
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.CallStatic<AndroidJavaObject>("getSingleton"))
			{
				return obj_Activity.Call<string>("getResolution");
			}
		}
	}
	
	/// <summary>
	/// Returned as text, not a number; RegLog forwards it unchanged as cpuKernal.
	/// </summary>
	public string GetNumCores()
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.miviren.phoneInfo.PhoneInfo"))
		{
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.CallStatic<AndroidJavaObject>("getSingleton"))
			{
				return obj_Activity.Call<string>("getNumCores");
			}
		}
	}
	
	public string GetBrandName()
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.miviren.phoneInfo.PhoneInfo"))
		{
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.CallStatic<AndroidJavaObject>("getSingleton"))
			{
				return obj_Activity.Call<string>("getBrandName");
			}
		}
	}
	
	/// <summary>
	/// Reads Unity's SystemInfo.systemMemorySize, an int in megabytes, instead of the Java helper
	/// and turns it into text; a device reporting 3912 MB yields "3912".
	/// </summary>
	public string GetTotalMemorySize()
	{
		return UnityEngine.SystemInfo.systemMemorySize.ToString();
	}
	
	/// <summary>
	/// Stored as PhoneInfoObject.cpu and sent by RegLog under the key cpuType.
	/// </summary>
	public string GetCPU()
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.miviren.phoneInfo.PhoneInfo"))
		{
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.CallStatic<AndroidJavaObject>("getSingleton"))
			{
				return obj_Activity.Call<string>("getCpu");
			}
		}
	}
	
	/// <summary>
	/// Returns the same SystemInfo.graphicsDeviceName as GetOpenGL_Renderer, so the gpuType and
	/// OpenGL_RENDERER entries of a registration log carry equal values.
	/// </summary>
	public string GetGPUType()
	{
		return UnityEngine.SystemInfo.graphicsDeviceName;
		
	}
	
	/// <summary>
	/// No source is queried; the empty string flows through PhoneInfoObject.gpuFreq into RegLog's
	/// gpuFrequency.
	/// </summary>
	public string GetGPUFreq()
	{
		return string.Empty;
	}
	
	/// <summary>
	/// Also empty, ending up as gpuKernal in the registration log.
	/// </summary>
	public string GetGPUCoreNum()
	{
		return string.Empty;
	}
	
	public string GetOpenGL_Renderer()
	{
		return UnityEngine.SystemInfo.graphicsDeviceName;
	}
	
	public string GetOpenGL_Vendor()
	{
		return UnityEngine.SystemInfo.graphicsDeviceVendor;
	}
	
	public string GetOpenGL_Version()
	{
		return UnityEngine.SystemInfo.graphicsDeviceVersion;
	}
	
	/// <summary>
	/// RegLog copies this value into its kernal field.
	/// </summary>
	public string GetLinuxCore_Ver()
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.miviren.phoneInfo.PhoneInfo"))
		{
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.CallStatic<AndroidJavaObject>("getSingleton"))
			{
				return obj_Activity.Call<string>("getLinuxCore_Ver");
			}
		}
	}
	
	/// <summary>
	/// Free memory comes from the Java helper while total memory comes from SystemInfo, so each
	/// figure is in whatever unit its own source reports.
	/// </summary>
	public string GetAvailMemory()
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.miviren.phoneInfo.PhoneInfo"))
		{
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.CallStatic<AndroidJavaObject>("getSingleton"))
			{
				return obj_Activity.Call<string>("getAvailMemory");
			}
		}
	}
	
	public string GetBaseBand()
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.miviren.phoneInfo.PhoneInfo"))
		{
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.CallStatic<AndroidJavaObject>("getSingleton"))
			{
				return obj_Activity.Call<string>("getBaseBand");
			}
		}
	}
}
