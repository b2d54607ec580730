/*
 * Config row type holding an aptitude value and a float coefficient, both read-only, plus a helper
 * whose ReLoad loads these rows from the aptitude path held by ConfigMgr.
 */
using UnityEngine;
using LitJson;

public class MagicAptitudeFighting
{
    int Aptitude;//资质
    float coefficient;//参数

    public MagicAptitudeFighting()
    {
        
    }

    public float Coefficient
    {
        get
        {
            return coefficient;
        }
    }

    public int Aptitude1
    {
        get
        {
            return Aptitude;
        }
    }
}
public class MagicAptitudeFightingCfgHelper : ICfgHelper<MagicAptitudeFightingCfgHelper, MagicAptitudeFighting>
{
    public MagicAptitudeFightingCfgHelper()
    {
    }

    override public void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_MagicAptitudeFightCfg);
    }
}
