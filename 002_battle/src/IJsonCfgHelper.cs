/*
 * Gives each derived helper one lazily created shared instance and a string-keyed table of U rows
 * filled from JSON. ReLoad converts every top-level JSON entry to U, merges it into the table and
 * calls the Init hook. It then drops its own and the caller's reference to the JSON. GetCfg,
 * GetAllCfg and Contains read only the table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public abstract class IJsonCfgHelper<T, U> where T : new() where U: class,new()
{
	protected Dictionary<String, U> cfgDictionary = new Dictionary<string, U>();
	private static T m_Instance = default(T);
	private List<U> m_list;
	private JsonData m_Dictionary;
	public static T instance
	{
		get
		{
			if(m_Instance == null)
			{
				m_Instance = null == default(T) ? Activator.CreateInstance<T>() : default(T);
			}
			return m_Instance;            
		}
	}
	protected IJsonCfgHelper()
	{
		
	}

	public void ReLoad(ref JsonData jsonData)
	{
		m_Dictionary = jsonData;
		
		if(null == m_Dictionary)
		{
		}
		else
		{
			foreach(string key in ((IDictionary)m_Dictionary).Keys)
			{
				U cfg = JsonUtil.ToObject<U>(m_Dictionary[key]);
				
				if(cfgDictionary.ContainsKey(key))
				{
					// A reload overwrites rows whose key appears again, and rows whose key is
					// absent from the new data stay in place.
					cfgDictionary[key] = cfg;
				}
				else		
				{
					cfgDictionary.Add(key, cfg);
				}
			}          
		}
		 
		Init();
		m_Dictionary = null;
		// The JSON is passed by ref so the caller's variable is nulled too, and the consumed data
		// is not reused after loading.
		jsonData = null;
	}

	protected virtual void Init()
	{
		
	}

	public U GetCfg(string key)
	{
		// Null, empty and unknown keys all return null instead of throwing.
		if(String.IsNullOrEmpty(key) || (!cfgDictionary.ContainsKey(key)))
		{
			return default(U);
		}
		return cfgDictionary[key];
	}
	
	public List<U> GetAllCfg()
	{
		return cfgDictionary.Values.ToList();
	}

	public bool Contains(string key)
	{
		if(cfgDictionary.ContainsKey(key))
		{
			return true;
		}
		return false;
	}
}
