/*
 * Loads the group base settings and turns their encoded strings into lookup arrays. ReLoad must
 * run before the other methods: it caches the row keyed "1", splits the apply-level list and then
 * builds validateTupleArr. GetNextValidateType and GetNextLevel both find the current entry and
 * move one step through getNextIndex with wrap-around, so the configured order defines the cycle.
 * HasManagerFunc, GetGroupMailCD and DefaultIcon read the same cached row and fall back to false,
 * 0 or an empty string when no row is loaded.
 */
using groupproto;
using System;

public class GroupBaseCfgHelper : ICfgHelper<GroupBaseCfgHelper, GroupBaseCfg>
{
    /// <summary>
    /// Static, so the row from the most recent ReLoad is shared by every instance of the helper.
    /// </summary>
    static GroupBaseCfg groupBaseCfg;
    string[] applyLevelArr;
    FP.Tuple<GroupValidateType, string>[] validateTupleArr;

    public GroupBaseCfg getBaseCfg()
    {
        return groupBaseCfg;
    }

    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_GroupBaseCfg);
        groupBaseCfg = GetCfg("1");

        // Example: "1,10,20" gives the entries "1", "10" and "20".
        applyLevelArr = groupBaseCfg.GroupApplyLevelLimit.Split(',');

        // Must come after groupBaseCfg is set, because it reads GroupValidateTypeInfo from that
        // row.
        initValidateInfo();
    }

    void initValidateInfo()
    {
        string validateInfo = groupBaseCfg.GroupValidateTypeInfo;
        FP.Tuple<string, string>[] validatePairArr = validateInfo.SplitToTupleArr(';', '_');
        validateTupleArr = new FP.Tuple<GroupValidateType, string>[validatePairArr.Length];
        // Walks from the last pair to the first, but each result slot uses the same index as its
        // source pair, so the configured order is kept.
        for (int i = validatePairArr.Length; i > 0; i--)
        {
            FP.Tuple<string, string> validatePair = validatePairArr[i - 1];
            int validateType = 1;

            // On a failed parse TryParse writes 0 into validateType, so the starting value of 1 is
            // lost. For example, a pair "x_Open" is stored as type 0.
            int.TryParse(validatePair.p1, out validateType);
            FP.Tuple<GroupValidateType, string> validateTuple = new FP.Tuple<GroupValidateType, string>((GroupValidateType)validateType, validatePair.p2);

            validateTupleArr[i - 1] = validateTuple;
        }
    }

    public GroupBaseCfg GetByKey(string key)
    {
        return GetCfg(key);
    }

    public string DefaultIcon
    {
        get
        {
            if (groupBaseCfg != null)
            {
                return groupBaseCfg.DefaultIconId;
            }
            return string.Empty;
        }
    }

    public string GetValidateStr(GroupValidateType validateType)
    {
        // Returns an empty string before ReLoad has built the array, and also when no pair has the
        // requested type.
        if (validateTupleArr == null) return string.Empty;

        FP.Tuple<GroupValidateType, string> validateTuple = validateTupleArr.Find((FP.Tuple<GroupValidateType, string> t) => { return t.p1 == validateType; });
        if (validateTuple != null)
        {
            return validateTuple.p2;
        }
        return string.Empty;
    }

    /// <summary>
    /// Example with configured types A, B and C: rising from C returns A, and falling from A
    /// returns C. A type that is not in the list counts as position 0.
    /// </summary>
    public GroupValidateType GetNextValidateType(GroupValidateType currentType, bool isRise)
    {
        int currentIndex = getValidateTypeIndex(currentType);
        int nextIndex = getNextIndex(isRise, validateTupleArr.Length, currentIndex);

        return validateTupleArr[nextIndex].p1;
    }

    /// <summary>
    /// Returns the position of the first entry with the given type, or 0 when none matches.
    /// </summary>
    int getValidateTypeIndex(GroupValidateType type)
    {
        int index = 0;
        if (validateTupleArr != null || validateTupleArr.Length > 0)
        {
            for (int i = 0; i < validateTupleArr.Length; i++)
            {
                FP.Tuple<GroupValidateType, string> validateTuple = validateTupleArr[i];
                if (validateTuple.p1 == type)
                {
                    index = i;
                    break;
                }
            }
        }
        return index;
    }

    /// <summary>
    /// Wraps in both directions. With totalLength 3, rising from 2 gives 0 and falling from 0 gives
    /// 2.
    /// </summary>
    int getNextIndex(bool isRise, int totalLength, int currentIndex)
    {
        int nextIndex = 0;
        if (isRise)
        {
            nextIndex = currentIndex + 1;
            if (nextIndex > (totalLength - 1))
            {
                nextIndex = 0;
            }
        }
        else
        {
            nextIndex = currentIndex - 1;
            if (nextIndex < 0)
            {
                nextIndex = totalLength - 1;
            }
        }

        return nextIndex;
    }

    /// <summary>
    /// 获得下一个限制等级
    /// </summary>
    /// <param name="levStr">当前的等级 </param>
    /// <param name="isRise">是否增加</param>
    /// <returns></returns>
    public string GetNextLevel(string levStr, bool isRise)
    {
        // Matching is exact and ordinal. An unmatched levStr counts as index 0, so with "1,10,20"
        // and levStr "15", rising returns "10".
        if (applyLevelArr == null) return string.Empty;
        int currentLevel = 0;
        for (int i = 0; i < applyLevelArr.Length; i++)
        {
            if (string.Equals(applyLevelArr[i], levStr, StringComparison.Ordinal))
            {
                currentLevel = i;
                break;
            }
        }

        int nextIndex = getNextIndex(isRise, applyLevelArr.Length, currentLevel);
        return applyLevelArr[nextIndex];
    }

    public bool HasManagerFunc(GroupPost post)
    {
        if (groupBaseCfg == null) return false;
        string managerFuncPost = groupBaseCfg.ManagerFunPost;
        if (string.IsNullOrEmpty(managerFuncPost)) return false;

        // The post is compared as the text of its integer value. With "1,2", post 2 matches but
        // post 12 does not.
        string[] managerFuncPosts = managerFuncPost.Split(',');
        string result = Array.Find(managerFuncPosts, (string s) => { return string.Equals(s, ((int)post).ToString(), StringComparison.Ordinal); });

        return !string.IsNullOrEmpty(result);
    }

    public int GetGroupMailCD()
    {
        // 0 when no row is loaded.
        if (groupBaseCfg == null) return 0;
        return groupBaseCfg.GroupEmailCoolingTime;
    }
}
