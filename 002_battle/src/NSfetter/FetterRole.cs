using System;
using System.Collections.Generic;
using UnityEngine;

namespace NSfetter
{
    /// <summary>
    /// Maps a character model id to a comma-separated list of bond ids.
    /// </summary>
    public class FetterRoleCfg
    {
        public readonly int modelId;
        public readonly string fetters;

        public FetterRoleCfg() {}
    }
}

public class FetterRoleCfgHelper : ICfgHelper<FetterRoleCfgHelper, NSfetter.FetterRoleCfg>
{
    Dictionary<string,List<string>> m_RoleFetterDic = new Dictionary<string, List<string>>();    // key:roleTemplateId  value:羁绊列表
    /// <summary>
    /// Cache from a bond id to the model ids that carry it. An empty list means the lookup was
    /// already done and nothing was found.
    /// </summary>
    Dictionary<string,List<string>> m_BuffIdFetterDic = new Dictionary<string, List<string>>();    // key:N53 value:modelID lIst

    // --------------------------------------dataOperator-----------------------------------------
    public FetterRoleCfgHelper() { }

    /// <summary>
    /// The role-to-bond map has to be rebuilt after the reload, or it keeps serving the old data.
    /// </summary>
    public override void ReLoad ()
    {
        LoadByPath(ConfigMgr.instance.m_FetterRoleCfg);
        // The bond-to-model cache is not cleared here, so entries cached before a reload can still
        // be served.
        getAllFetterDic();
    }
    
    void getAllFetterDic()
    {
        List<NSfetter.FetterRoleCfg> list = GetAllCfg();
        foreach (NSfetter.FetterRoleCfg data in list)
        {
            // Split does no trimming, so "a, b" yields " b". An empty fetters field is left out
            // of the map.
            if(data.fetters.Equals(string.Empty))
            {
                m_RoleFetterDic.Remove(data.modelId.ToString());
                continue;
            }
            List<string> fetters = new List<string>(data.fetters.Split(','));
            m_RoleFetterDic[data.modelId.ToString()] = fetters;
        }
    }

    // 获取N53这个buff 被那个modeler使用了
    public List<string> getBuffModers(string buffid)
    {
        // A cached miss returns an empty list here, as the first miss does.
        if(m_BuffIdFetterDic.ContainsKey(buffid))
            return m_BuffIdFetterDic[buffid];
    
        List<string> retlist = new List<string>();
        foreach(var val in m_RoleFetterDic)
        {
            if(val.Value.IndexOf(buffid) != -1)
            {
                retlist.Add(val.Key);
            }
        }
        m_BuffIdFetterDic.Add(buffid, retlist);
        return retlist;
    }

    // --------------------------------------utils-----------------------------------------
    // 通过templateId获取角色模型配置
    public NSfetter.FetterRoleCfg Get(string templateId)
    {
       return GetCfg(templateId);
    }

    // 获取角色有多个羁绊
    public List<string> GetRoleFetters(string templateId)
    {
        // Returns null for an unknown id or for an empty fetters field. Otherwise the list comes
        // from the cache or is parsed and then cached.
        var cfg = Get(templateId);
        if(cfg == null)
            return null;
        if(m_RoleFetterDic.ContainsKey(templateId))
            return m_RoleFetterDic[templateId];
        if(cfg.fetters.Equals(string.Empty))
            return null;
        List<string> fetters = new List<string>(cfg.fetters.Split(','));
        m_RoleFetterDic.Add(templateId, fetters);
        return fetters;
    }
}
