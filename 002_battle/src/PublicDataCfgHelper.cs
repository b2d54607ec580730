/*
 * Looks up PublicDataCfg rows by int id, passing the id's decimal text to GetCfg. It returns the
 * row, its int value, or its string value.
 */
using UnityEngine;

public class PublicDataCfgHelper : ICfgHelper<PublicDataCfgHelper, PublicDataCfg>
{
    /// <summary>
    /// Row ids of the table under the names some callers use; the values are PublicData's.
    /// </summary>
    public enum ePublicDataType
    {
        AngelArrayLevel = PublicData.ANGEL_ARRAY_HERO_LEVEL,
    }

    public override void ReLoad()
    {
        // Reloads the table from the path held in ConfigMgr.instance.m_PublicDataCfg.
        this.LoadByPath(ConfigMgr.instance.m_PublicDataCfg, null);
    }

    public PublicDataCfg GetConfig(int id)
    {
        return this.GetCfg(id.ToString());
    }

    /// <summary>
    /// A missing row returns 0, the same as a row whose value is 0.
    /// </summary>
    public int GetPublicDataValueById(int id)
    {
        var data = this.GetConfig(id);
        if (data != null)
        {
            return data.value;
        }

        return 0;
    }

    /// <summary>
    /// A missing row gives null.
    /// </summary>
    public string GetPublicStrValueById(int id)
    {
        string result;

        var data = this.GetConfig(id);
        result = data != null ? data.strValue : null;

        return result;
    }
}
