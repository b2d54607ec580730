/*
 * Works out which fetters the current line-up activates. A private singleton maps each fetter key
 * to the model IDs of the listed roles that belong to it, and it keeps only fetters whose member
 * count reaches the configured requirement. It then answers which active fetters include a given
 * model. SetEmbattleRoles has to run before GetFettersWithModelId, which otherwise reads the
 * previous result or an empty map.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FetterLogic
{
    private Dictionary<string, List<string>> m_FetterRelateDic = new Dictionary<string, List<string>>();

    private FetterLogic()
    {
    }
    private static FetterLogic m_FetterLogic = new FetterLogic();
    public static void SetEmbattleRoles(List<tagRoleData> roleList)
    {
        m_FetterLogic.RelateFetter(roleList);
    }

    public static List<string> GetFettersWithModelId(int modelId)
    {
        return m_FetterLogic.GetFetters(modelId.ToString());
    }

    public void RelateFetter(List<tagRoleData> roleList)
    {
        // When Lua provides RelateFetter, the call is handed over and m_FetterRelateDic is left as
        // it was.
        if(CSharpFunctionToLua.Check("FetterLogic", "RelateFetter"))
        {
            CSharpFunctionToLua.CallLuaFunction("FetterLogic", "RelateFetter", new object[] { roleList });
            return;
        }
        m_FetterRelateDic.Clear();
        Dictionary<string, List<string>> fetterRelateDic = new Dictionary<string, List<string>>();
        for (int i = 0; i < roleList.Count; ++i)
        {
            var roleData = roleList[i];
            var relateFetters = ICfgHelper<FetterRoleCfgHelper, NSfetter.FetterRoleCfg>.instance.GetRoleFetters(roleData.ModelID.ToString());
            if (relateFetters == null)
            {
                continue;
            }

            foreach (var fetter in relateFetters)
            {
                if (!fetterRelateDic.ContainsKey(fetter))
                {
                    fetterRelateDic.Add(fetter, new List<string>());
                }

                // A model that appears twice in roleList is counted twice toward the fetter.
                fetterRelateDic[fetter].Add(roleData.ModelID.ToString());
            }
        }

        FetterSortAndMatchCondition(fetterRelateDic, ref m_FetterRelateDic);
    }

    void FetterSortAndMatchCondition(Dictionary<string, List<string>> srcDic, ref Dictionary<string, List<string>> destDic)
    {
        //根据key排序sortList
        List<KeyValuePair<string, List<string>>> sortList = new List<KeyValuePair<string, List<string>>>();
        foreach (KeyValuePair<string, List<string>> item in srcDic)
        {
            sortList.Add(new KeyValuePair<string, List<string>>(item.Key, item.Value));
        }

        // Keys are compared as integers, and a key that fails to parse counts as 0; for example,
        // "10" sorts after "9", unlike in string order.
        sortList.Sort((s1, s2) =>
        {
            int leftKey = 0;
            int.TryParse(s1.Key, out leftKey);
            int rightKey = 0;
            int.TryParse(s2.Key, out rightKey);
            return leftKey.CompareTo(rightKey);
        });

        //然后排序结果中判断条件满足的加入结果集
        foreach (KeyValuePair<string, List<string>> item in sortList)
        {
            var fetter = ICfgHelper<FetterCfgHelper, NSfetter.FetterCfg>.instance.Get(item.Key);
            if (fetter == null)
            {
                continue;
            }

            // A fetter is kept only if its config exists and it has at least requireNum members;
            // for example, requireNum 3 with two matching roles drops it.
            if (item.Value.Count >= fetter.requireNum)
            {
                if (!destDic.ContainsKey(item.Key))
                {
                    destDic.Add(item.Key, item.Value);
                }
            }
        }
    }

    /// <summary>
    /// Builds a new list of every active fetter whose member list contains modelId; the list is
    /// empty when none match.
    /// </summary>
    public List<string> GetFetters(string modelId)
    {
        List<string> fetters = new List<string>();
        foreach (var item in m_FetterRelateDic)
        {
            if (item.Value.Contains(modelId))
            {
                fetters.Add(item.Key);
            }
        }

        return fetters;
    }
}
