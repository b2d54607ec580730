/*
 * Static helpers that parse inlay config strings and answer slot-open and attribute queries.
 */
using System.Collections.Generic;

public class InlayMgr
{
    /// <summary>
    /// Splits on '_' and parses each part, so "3_15_40" gives [3, 15, 40].
    /// </summary>
    public static List<int> getValueToList(string st)
    {
        List<int> list = new List<int>();
        var values = st.Split('_');
        foreach (var value in values)
        {
            int valueInt = int.Parse(value);
            list.Add(valueInt);
        }
        return list;
    }


    //是否开启
    public static bool IsOpen(int roleId, int index, int lv)
    {
        // A missing config gives an open level of 0, so any lv of 0 or more counts as open.
        if (lv >= getOpenLv(roleId, index))
        {
            return true;
        }
        return false;
    }

    //获取开启等级
    public static int getOpenLv(int roleId, int index)
    {

        InlayCfg cfg = ICfgHelper<InlayCfgHelper, InlayCfg>.instance.GetConfig(roleId);
        if (cfg == null)
        {
            return 0;
        }

        // openLv holds comma-separated levels indexed by slot: for "1,10,20", index 2 gives 20.
        return int.Parse(cfg.openLv.Split(',')[index]);

    }
    //取对应宝石属性值文本描述
    public static string getAttrValueDes(int gemId)
    {
        var attrList = ItemCfgHelper.instance.GetAttrListById(gemId);
        if (attrList == null || attrList.Count <= 0)
        {
            return string.Empty;
        }

        return attrList[0];
    }
}
