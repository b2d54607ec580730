/*
 * Loads the fabao buff table and finds rows by an int key turned into a string. A miss logs an
 * error and returns null.
 */
using UnityEngine;

public class FabaoBuffCfgHelper : ICfgHelper<FabaoBuffCfgHelper, FabaoBuffCfg> {

    public FabaoBuffCfgHelper() : base() {

    }

    public override void ReLoad() {

        LoadByPath(ConfigMgr.instance.m_fabaoBuffCfg);
    }

    public FabaoBuffCfg getMagicBuffInfo(int key) {

        // The lookup key is the decimal text of key, for example 7 becomes "7".
        FabaoBuffCfg buff = GetCfg(key.ToString());
        if (buff != null) {
            return buff;
        }
        GameDebug.LogError("fabaoBuff表获取不到key为" + key + "的数据！！！！！");
        return null;
    }
}
