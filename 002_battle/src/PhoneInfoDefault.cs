using UnityEngine;

public class PhoneInfoDefault : MonoBehaviour, PhoneInfoInterface
{
	private static PhoneInfoDefault _instance;
	
	/// <summary>
	/// Private to block new; Instance creates the component through AddComponent.
	/// </summary>
	private PhoneInfoDefault()
	{
		
	}
	
	public static PhoneInfoDefault Instance
	{
		get
		{
			// This object is not marked DontDestroyOnLoad, so a scene load destroys it and the
			// next Instance call sees Unity's null and builds a new one.
			if(_instance == null)
			{
				_instance = new GameObject("PhoneInfoDefault").AddComponent<PhoneInfoDefault>();
			}
			return _instance;
		}
	}
	
	public string GetPhoneDeviceIPAdress()
	{
		return "0.0.0.0";
	}
	
	public string GetMacAddress()
	{
		return "0.0.0.0";	
	}
	
	public string GetCarrier()
	{
		return "China Mobile";	
	}
	
	public string GetCurrentDeviceModel()
	{
		return "Computer Phone";
	}
	
	public string GetNetType()
	{
		return string.Empty;
	}
	
	public string GetSystemVersion()
	{
		return string.Empty;
	}
	
	public string GetCpuVersion()
	{
		return string.Empty;
	}
	
	public string GetCpuFrequence()
	{
		
		return string.Empty;
	}
	
	public string GetImei()
	{
		return string.Empty;
	}
	
	public string GetSdSize()
	{
		return string.Empty;
	}
	
	public string GetRomTotalSize()
	{
		return string.Empty;
	}
	
	public string GetAvailableRomMemroy()
	{
		return string.Empty;
	}
	
	public string GetAvailableSDCardMemory()
	{
		return string.Empty;
	}
	
	public string GetResolution()
	{
		return string.Empty;
	}
	
	public string GetNumCores()
	{
		return string.Empty;
	}
	
	public string GetBrandName()
	{
		return string.Empty;
	}
	
	public string GetTotalMemorySize()
	{
		return string.Empty;
	}
	
	public string GetCPU()
	{
		return string.Empty;
	}
	
	public string GetGPUType()
	{
		return string.Empty;
	}
	
	public string GetGPUFreq()
	{
		return string.Empty;
	}
	
	public string GetGPUCoreNum()
	{
		return string.Empty;
	}
	
	public string GetOpenGL_Renderer()
	{
		return string.Empty;
	}
	
	public string GetOpenGL_Vendor()
	{
		return string.Empty;
	}
	
	public string GetOpenGL_Version()
	{
		return string.Empty;
	}
	
	public string GetLinuxCore_Ver()
	{
		return string.Empty;
	}
	
	public string GetAvailMemory()
	{
		return string.Empty;
	}
	
	public string GetBaseBand()
	{
		return string.Empty;
	}
}
