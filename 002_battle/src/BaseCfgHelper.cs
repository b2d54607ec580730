/*
 * Base for config helpers that read entries by string id out of a LitJson object, with each
 * subclass supplying its own ReLoad.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public abstract class BaseCfgHelper
{
    public const string ZERO = "0";
    public const char SPLIT = ',';

    public abstract void ReLoad();

    protected BaseCfgHelper ()
	{
	}

    public bool IsContains(string Id, JsonData jsonCfg)
    {
        System.Collections.IDictionary iDictionaryCfg = jsonCfg as System.Collections.IDictionary;
        return iDictionaryCfg.Contains(Id);
    }

    public object GetCfg<T>(string Id, JsonData jsonCfg)
    {
        if (false == this.IsContains(Id, jsonCfg))
        {
            // A missing id logs an error naming this helper and returns null instead of throwing.
            UnityEngine.Debug.LogError(this + " error id:" + Id);
            return null;
        }

        // The entry is written back to JSON text and mapped to T. The result is typed object, so
        // callers cast it.
        string jsonStrCfg = jsonCfg[Id].ToJson();
        return LitJson.JsonMapper.ToObject<T>(jsonStrCfg);
    }
    
}
