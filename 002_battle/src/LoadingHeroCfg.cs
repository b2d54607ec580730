/// <summary>
/// 用于 LoadingHeroCfg.csv 的映射类
/// </summary>
using UnityEngine;
using System.Collections.Generic;
using LitJson;

#pragma warning disable 0649
public class LoadingHeroCfg
{
	public string key; // 必须字段
	public string heroId;
	public string texture;
	public string name;
	public string gainWay;
	public int weight;
}
#pragma warning restore 0649

/// <summary>
/// LoadingHeroCfg.csv 的Helper类，提供了Get函数,和一个字典 
/// </summary>

public class LoadingHeroCfgHelper
{
	/// <summary>
	/// 本类的对象字典
	/// </summary>	
	public Dictionary<string,LoadingHeroCfg> dic= new Dictionary<string, LoadingHeroCfg> () ;

	private LoadingHeroCfgHelper ()
	{
		// The table loads when the static Instance is created.
		ReLoad();
	}

	/// <summary>
	/// 本类的静态实例，用来直接访问本对象类.
	/// </summary>	
	public static readonly LoadingHeroCfgHelper Instance = new LoadingHeroCfgHelper ();

	/// <summary>
	/// 用key 去得到一个映射对象
	/// </summary>
	/// <returns> 不存在则返回null </returns>
	/// <param name="Id">类型</param>
	public LoadingHeroCfg GetCfg (string Id)
	{
		// An Id not in the table returns null.
		if (dic.ContainsKey (Id)) {
			return dic[Id];			
		} 
		return null;
	}

	/// <summary>
	/// Reloads the cfg.加载配置文件里的数据.
	/// </summary> 
	public   void ReLoad()
	{
		dic=CfgCsvHelper.load<LoadingHeroCfg> (ConfigMgr.instance.m_LoadingHeroCfg);
	}

	/// <summary>
	/// Walks the raw JSON rows in order, keeping a running weight sum, and returns the first row
	/// where the sum reaches weight. For example, weights 5, 3 and 2 with weight 7 give the second
	/// row. A weight above the total returns null, and on every call each row is rebuilt from JSON
	/// rather than taken from dic.
	/// </summary>
	public LoadingHeroCfg RandomHero(int weight)
	{
		JsonData cfg = (JsonData)ConfigMgr.instance.m_LoadingHeroCfg;
		LoadingHeroCfg tempCfg = null;
		int num = 0;
		for (int i = 0; i < cfg.Count; ++i)
		{
			string jsonstr = cfg[i].ToJson ();
			LoadingHeroCfg temp = JsonMapper.ToObject<LoadingHeroCfg> (jsonstr);
			num += temp.weight;
			if (weight <= num)
			{
				tempCfg = temp;
				break;
			}
		}
		return tempCfg;
	}
	/// <summary>
	/// Total of the weights in dic, the upper end of useful weight values for RandomHero.
	/// </summary>
	public int GetWeightSum()
	{
		int num=0;
		foreach(LoadingHeroCfg s in dic.Values)
		{
			num += s.weight;
		}
		return num;
	}
}
