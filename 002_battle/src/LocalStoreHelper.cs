/*
 * Stores values in PlayerPrefs separately for each role: every key is prefixed with the main
 * role's UUID, so different roles on one device keep separate values. Values go through typed
 * getters and setters, through Get and Save, which choose a PlayerPrefs slot by the type code, or
 * through the check-time helpers, which store a DateTime as text and compare it with the local
 * clock.
 */
using UnityEngine;
using System;

public static class LocalStoreHelper
{
	//本地数据仓库可能会导致数据永久保存在客户端中，例如切换账号；在登出时把所有数据清空
	static string GetKey(LocalStoreKeys key)
	{
		// The stored key is the UUID, an underscore and the enum name: UUID 42 with a member named
		// A gives "42_A".
		var uuid = NSGameData.GameData.MainRole.UUID;
		return uuid + "_" + key.ToString();
	}

	public static void DeleteKey(LocalStoreKeys key)
	{
		var tkey = GetKey (key);
		PlayerPrefs.DeleteKey (tkey);
	}

	public static void SaveDefaultCheckTime(LocalStoreKeys key)
	{
		// Sets the check time to the next 05:00 local time: at 04:30 that is 05:00 today, while at
		// 05:00 or 14:20 it is 05:00 tomorrow.
		System.DateTime now = System.DateTime.Now; 

		System.DateTime dt = new System.DateTime(now.Year, now.Month, now.Day, 5 , 0 , 0) ;
		if (now.Hour >= 5)
			dt = dt.AddDays(1);

		SaveCheckTime(key, dt) ;
	}

	/// <summary>
	/// True once the local clock reaches the stored time; with no stored key GetCheckTime gives
	/// DateTime.MinValue, so the answer is true.
	/// </summary>
	public static bool IsPassDefaultCheckTime(LocalStoreKeys key)
	{
		System.DateTime dt = GetCheckTime(key);

		System.DateTime dtNow = System.DateTime.Now;

		return dtNow >= dt;
	}

    public static DateTime GetCheckTime(LocalStoreKeys key)
    {
		var tkey = GetKey (key);
        if (PlayerPrefs.HasKey(tkey))
        {
			var str = PlayerPrefs.GetString(tkey);
            // Parses with the current culture, matching dt.ToString() in SaveCheckTime; unreadable
            // text throws FormatException, while the out overload returns false instead.
            return System.Convert.ToDateTime(str);
        }
        // Converting a null string yields DateTime.MinValue.
        return System.Convert.ToDateTime(null);
    }

    public static bool GetCheckTime(LocalStoreKeys key, out DateTime value)
    {
		var tkey = GetKey (key);
        if (PlayerPrefs.HasKey(tkey))
        {
			var str = PlayerPrefs.GetString(tkey);
            return DateTime.TryParse(str, out value);
        }
        value = default(DateTime);
        return false;
    }

    public static void SaveCheckTime(LocalStoreKeys key, DateTime dt)
    {
        SaveStr(key, dt.ToString());
    }

    public static T Get<T>(LocalStoreKeys key)
    {
        // Returns default(T) when the key is missing or the type has no case.
        T val = default(T);
        Get<T>(key, out val);
        return val;
    }

    public static bool Get<T>(LocalStoreKeys key, out T value)
    {
        value = default(T);
        var uuid = NSGameData.GameData.MainRole.UUID;
		var tkey = GetKey (key);
		if (PlayerPrefs.HasKey(tkey))
        {
            var type = typeof(T);
            if (type.IsPrimitive || type == typeof(string))
            {
                var tc = Type.GetTypeCode(type);
                switch (tc)
                {
                    // Save stores bools as text, such as "True", which bool.Parse reads back.
                    case TypeCode.Boolean:
						{
                            var tstr = PlayerPrefs.GetString(tkey);
                            bool bvalue = bool.Parse(tstr);
                            value = (T)((object)bvalue);
                            return true;
						}
                    case TypeCode.Single:
                    case TypeCode.Double:
						{
							// Doubles are saved as floats, so they come back with float precision.
							float fvalue = PlayerPrefs.GetFloat(tkey);
							value = (T)Convert.ChangeType(fvalue, type);
							return true;
						}

                    case TypeCode.Int16:
                    case TypeCode.UInt16:
                    case TypeCode.Int32:
                    case TypeCode.Decimal:
						{
							// Decimals are saved through Convert.ToInt32, which rounds, so 2.7m
							// comes back as 3.
							int ivalue = PlayerPrefs.GetInt(tkey);
							value = (T)Convert.ChangeType(ivalue, type);
							return true;
						}
                    case TypeCode.UInt32:
                    case TypeCode.Int64:
                    case TypeCode.UInt64:
						{
							// Save keeps these as text, since an int cannot hold them.
							value = (T)Convert.ChangeType(PlayerPrefs.GetString(tkey), type);
							return true;
						}
                    case TypeCode.String:
						{
							value = (T)((object)PlayerPrefs.GetString(tkey));
							return true;
						}


                    default:
                        break;
                }
            }
            var en = value as EncodeObject;
            if (en != null)
            {
				en.decode(PlayerPrefs.GetString(tkey));
                return true;
            }

        }
        return false;
    }

    public static void Save<T>(LocalStoreKeys key, T value)
    {
        var uuid = NSGameData.GameData.MainRole.UUID;
		var tkey = GetKey (key);

        // The EncodeObject check comes first, so an encodable value is stored as its encoded text
        // whatever its type code.
        var en = value as EncodeObject;
        if (en != null)
        {
			PlayerPrefs.SetString(tkey, en.encode());

        }
        else
        {
            var type = typeof(T);
            var tc = Type.GetTypeCode(type);
            switch (tc)
            {
                
                case TypeCode.Single:
                case TypeCode.Double:
                    {
                        // Converting to float narrows a double; 0.1, for example, is stored as the
                        // nearest float.
                        var d = Convert.ToSingle((object)value);
						PlayerPrefs.SetFloat(tkey, d);
						break;
					}
					
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.Decimal:
                    {
                        // Convert.ToInt32 throws OverflowException for decimals outside int range.
                        var d = Convert.ToInt32((object)value);
						PlayerPrefs.SetInt(tkey, d);
						break;
					}

                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                default:
                    // Bools, strings and the integers an int cannot hold (unsigned 32-bit and 64-bit)
                    // are stored as text; a null reference value throws here.
                    var str = value.ToString();
					PlayerPrefs.SetString(tkey, str);
                    break;
            }
        }
    }
    /// <summary>
    /// These raw accessors return the PlayerPrefs defaults for a missing key: an empty string, 0 or
    /// 0f.
    /// </summary>
    public static string GetStr(LocalStoreKeys key)
    {
		var tkey = GetKey (key);
		return PlayerPrefs.GetString(tkey);
    }
    public static int GetInt(LocalStoreKeys key)
    {
		var tkey = GetKey (key);
		return PlayerPrefs.GetInt(tkey);
    }
    public static float GetFloat(LocalStoreKeys key)
    {
		var tkey = GetKey (key);
		return PlayerPrefs.GetFloat(tkey);
    }
    public static void SaveStr(LocalStoreKeys key, string value)
    {
		var tkey = GetKey (key);
		PlayerPrefs.SetString(tkey, value);
    }
    public static void SaveInt(LocalStoreKeys key, int value)
    {
		var tkey = GetKey (key);
		PlayerPrefs.SetInt(tkey, value);
    }
    public static void SaveFloat(LocalStoreKeys key, float value)
    {
		var tkey = GetKey (key);
		PlayerPrefs.SetFloat(tkey, value);
    }
}
