using UnityEngine;

/// <summary>
/// Picks which PhoneInfoInterface implementation the log pipeline uses.
/// </summary>
public class PhoneInfoFactory
{
	public PhoneInfoFactory()
	{
	}
	
	/// <summary>
	/// Eagerly initialised, so the null check in getInstance only matters if this field is later
	/// cleared.
	/// </summary>
	private static PhoneInfoFactory instance = new PhoneInfoFactory();
	
	public static PhoneInfoFactory getInstance()
	{
		if (instance == null)
		{
			instance = new PhoneInfoFactory();	
		}
		return instance;
	}
	
	/// <summary>
	/// Chooses by platform: the Android implementation on Android, the iOS one on iPhone, else the
	/// non-device one. Which implementation this returns decides whether the JNI calls run.
	/// </summary>
	public PhoneInfoInterface GetPhoneInfoInstance()
	{
		PhoneInfoInterface instance;
		
		if (Application.platform == RuntimePlatform.Android) instance = PhoneInfoAndroid.Instance;
		else if (Application.platform == RuntimePlatform.IPhonePlayer) instance = PhoneInfo.Instance;
		else instance = PhoneInfoDefault.Instance;
		
		return instance;
	}
}
