/*
 * Base for JSON-backed configs: GetCfg looks up Id in a LitJson object and maps that entry to T by
 * serializing it back to JSON text and parsing that with JsonMapper. A missing Id logs the
 * instance and the id and returns null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public abstract class IConfig 
{
    
	public IConfig()
	{
	}

    virtual public void ReLoad()
    {
    }

    public bool IsContains(string Id, JsonData jsonCfg)
    {
        IDictionary tmp = (IDictionary)jsonCfg;
        return tmp.Contains(Id);
    }

    public object GetCfg<T>(string Id, JsonData jsonCfg)
    {
        if (!IsContains(Id, jsonCfg))
        {
            UnityEngine.Debug.LogError(this + " error id:" + Id);
            return null;
        }
        var configData = jsonCfg[Id].ToJson();
        return JsonMapper.ToObject<T>(configData);
    }
}
