/*
 * Read-only permission row mapping a group post to a group function with a privilege label. Its
 * private fields have no setters here, so only the helper's loader fills them.
 */
using System;
using groupproto;


public class GroupAuthorityCfg
{
    private int index;
    private string privilege;
    private GroupPost posType;
    private GroupFunction authority;

    public int Index{get {return index;}}
    public GroupPost PosType{get {return posType;}}
    public GroupFunction Authority{get {return authority;}}
    public string Privilege { get { return privilege; } }
}


public class GroupAuthorityCfgHelper : ICfgHelper<GroupAuthorityCfgHelper, GroupAuthorityCfg>
{
    public override void ReLoad()
    {
        // Reloads from the path held on ConfigMgr.instance, passing null as the second argument.
        LoadByPath(ConfigMgr.instance.m_GroupAuthorityCfg, null);
    }

    /// <summary>
    /// Writes every loaded row to the Unity console.
    /// </summary>
    public void getAll()
    {
        foreach (GroupAuthorityCfg cfg in cfgDictionary.Values)
        {
            UnityEngine.Debug.Log(cfg);
        }

        return;
    }
}
