/*
 * Looks up buff-bonus rows in the table loaded by ReLoad, whose path comes from ConfigMgr. Both
 * lookups scan the whole row list from GetAllCfg in a straight line. getBuff matches on BuffId and
 * returns a single row. getListBuff matches on Id and returns every row it hits.
 */
using System.Collections.Generic;


/// <summary>
/// 勋章，狩魔录里面的buff加成数据
/// 表名:buff_bouns_20161221.csv
/// </summary>
public class BuffBounsCfgHelper : ICfgHelper<BuffBounsCfgHelper, BuffBonusCfg> {

    public BuffBounsCfgHelper() : base() {

    }

    public override void ReLoad() {
        LoadByPath(ConfigMgr.instance.m_buffBounsCfg);
    }

    /// <summary>
    /// 根据buffid来找到这个buff数据
    /// </summary>
    public BuffBonusCfg getBuff(int buffid) {
        List<BuffBonusCfg> list = GetAllCfg();
        for (int i = 0; i < list.Count; ++i) {
            BuffBonusCfg data = list[i];
            // The first row in table order wins, so a later row with the same BuffId is never
            // returned.
            if (data.BuffId == buffid) {
                return data;
            }
        }
        // A miss is logged and returns null, so callers have to check the result.
        GameDebug.LogError("buffBouns表获取不到buff" + buffid + "的数据！！！！！");
        return null;
    }

    /// <summary>
    /// 根据id列表来获取相应buff数据
    /// </summary>
    public List<BuffBonusCfg> getListBuff(List<int> ids) {
        List<BuffBonusCfg> list = GetAllCfg();
        List<BuffBonusCfg> resultList = new List<BuffBonusCfg>();
        for (int i = 0; i < list.Count; ++i) {
            BuffBonusCfg data = list[i];
            // Each row is tested against every requested id, so results come back in table order,
            // not in ids order. A repeated id adds the row once per repeat: ids [5, 5] gives row 5
            // twice. Ids with no row are silently dropped.
            for (int j = 0; j < ids.Count; ++j) {
                if (ids[j] == data.Id) {
                    resultList.Add(data);
                }
            }
        }
        return resultList;
    }







}
