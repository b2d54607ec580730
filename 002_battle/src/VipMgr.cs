/*
 * A lazily created singleton that holds privilege values keyed by ePrivilegeDef.
 * InitPrivilegeTable merges a dictionary into the table, overwriting keys it contains and keeping
 * the rest. GetPrivilege returns 0 for a type that is absent. GetMaxPrivilege ignores the table
 * and reads the config value for the main role's current VIP level.
 */
using System.Collections;
using System.Collections.Generic;


using GameFramework;

public class VipMgr
{
    private static VipMgr m_Instance = null;
    public static VipMgr instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new VipMgr();
            }

            return m_Instance;
        }
    }

    public Hashtable m_Privilege = new Hashtable();

    public void InitPrivilegeTable(Dictionary<ePrivilegeDef, int> dic)
    {
        foreach (KeyValuePair<ePrivilegeDef,int> item in dic)
        {
            m_Privilege[item.Key] = item.Value;
        }
    }
    
    public int GetPrivilege(ePrivilegeDef type)
    {
        object item = (object)m_Privilege[type];
        int num = 0;
        if (item != null)
        {
            // The unboxing cast assumes that every stored value is an int, as InitPrivilegeTable
            // writes.
            num = (int)item;
        }
        return num;
    }

    // 获取配置表特权目前的最高数值
    public int GetMaxPrivilege(ePrivilegeDef type)
    {
        int vip = NSGameData.GameData.MainRole.Vip;
        return VipCfgHelper.Instance.GetPrivilege(vip, type);
    }
}
