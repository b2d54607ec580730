/*
 * Holds one career configuration row and derives typed views from its raw text fields: enum casts,
 * a split percent list, parsed goodDesc pairs and a lazily created atlas. CareerCfgHelper reloads
 * these rows from the path held by ConfigMgr.
 */
using System;
using System.IO;
using UnityEngine;
using FP;

public class CareerCfg
{
    public string id;
    public int career;
    public int sex;
    public string percent;
    public string desc;
    public string goodDesc;
    public string icon;
    public string atlasPath;

    FP.Tuple<string, string>[] parsedGoodDesc;
    /// <summary>
    /// Parses goodDesc once and caches it. Entries split on '_' and each entry at ':' into a pair,
    /// so "a:1_b" gives (a,1) and (b,""), while "a:1:2" keeps (a,1).
    /// </summary>
    public FP.Tuple<string, string>[] GetGoodDesc()
    {
        if (parsedGoodDesc == null)
        {
            var goodDescs = goodDesc.Split('_');
            parsedGoodDesc = new FP.Tuple<string, string>[goodDescs.Length];
            for (int i = 0, max = goodDescs.Length; i < max; ++i)
            {
                var perDesc = goodDescs[i];
                var keyValPair = perDesc.Split(':');
                if (keyValPair.Length == 1)
                {
                    var key = perDesc;
                    var val = string.Empty;
                    parsedGoodDesc[i] = FP.Tuple.Create(key, val);
                }
                else if (keyValPair.Length > 1)
                {
                    var key = keyValPair[0];
                    var val = keyValPair[1];
                    parsedGoodDesc[i] = FP.Tuple.Create(key, val);
                }
                else
                {
                    GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "invalid goodDesc in CareerCfg.csv: {0}", perDesc);
                }
                
            }
        }
        return parsedGoodDesc;
    }
    /// <summary>
    /// Splits percent on '_' on every read, returning a new array each time.
    /// </summary>
    public string[] parcents
    {
        get 
        {
            return percent.Split('_');            
        }
    }

    public eCareerType ecareer
    {
        get
        {
            return (eCareerType) career;
        }
    }

    public eSex esex
    {
        get
        {
            return (eSex)sex;
        }
    }

    UIAtlas _atlas = null;
    /// <summary>
    /// Created from atlasPath on first read and reused while non-null.
    /// </summary>
    public UIAtlas atlas
    {
        get { return null != _atlas ? _atlas : (_atlas = UIAtlasUtil.Create(atlasPath)); }
    }
};

public class CareerCfgHelper : ICfgHelper<CareerCfgHelper,CareerCfg>
{
    /// <summary>
    /// Reloads from the path in ConfigMgr.instance.m_CareerCfg.
    /// </summary>
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_CareerCfg);        
    }
}
