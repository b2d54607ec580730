using LitJson;
using UnityEngine;

/// <summary>
/// Data kept on the device between runs (accounts, settings, saved teams), over PlayerPrefs.
/// Objects are kept as JSON text; a key never set reads as the default.
/// </summary>
public class LocalDataMgr
{
    public static readonly LocalDataMgr instance = new LocalDataMgr();

    public static int GetInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public string GetString(string key)
    {
        return PlayerPrefs.GetString(key, string.Empty);
    }

    public void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public T GetObject<T>(string key)
    {
        string json = PlayerPrefs.GetString(key, string.Empty);
        if (string.IsNullOrEmpty(json))
        {
            return default(T);
        }
        return JsonMapper.ToObject<T>(json);
    }

    public void SetObject<T>(string key, T value)
    {
        PlayerPrefs.SetString(key, JsonMapper.ToJson(value));
    }
}
