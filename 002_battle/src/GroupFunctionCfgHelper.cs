/*
 * Loads the group function table and checks whether a post may use a function, looking the row up
 * by the function type as text.
 */
using groupproto;
using System;
public class GroupFunctionCfgHelper : ICfgHelper<GroupFunctionCfgHelper, GroupFunctionCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_GroupFunctionCfg);
    }

    public GroupFunctionCfg getByKey(int key)
    {
        return instance.GetCfg(key.ToString());
    }

    public bool HasFuncPower(GroupPost post, int functionType)
    {
        GroupFunctionCfg globalCfg = getByKey(functionType);
        // A function with no row is open to every post, and so is one whose PostList is empty.
        if (globalCfg == null) return true;

        string postsStr = globalCfg.PostList;
        if (string.IsNullOrEmpty(postsStr)) return true;

        string[] posts = postsStr.Split(',');

        // Exact text match on the post's integer value, so "1,12" allows posts 1 and 12 but not
        // post 2.
        string result = Array.Find(posts, (string s) => { return string.Equals(s, ((int)post).ToString(), StringComparison.Ordinal); });

        return !string.IsNullOrEmpty(result);
    }

}
