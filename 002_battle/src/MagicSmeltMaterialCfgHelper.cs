/*
 * Smelting material config: each row has an id, an aptitude and a goods string, and
 * GetCfgByAptitude finds a row by aptitude.
 */
using System.Collections.Generic;

public class MagicSmeltMaterial
{
    int id = 0;
    int aptitude;
    string goods;

    public MagicSmeltMaterial()
    {
    }

    public int Id
    {
        get
        {
            return id;
        }
    }

    public int Aptitude
    {
        get
        {
            return aptitude;
        }
    }

    public string Goods
    {
        get
        {
            return goods;
        }
    }
}

public class MagicSmeltMaterialCfgHelper : ICfgHelper<MagicSmeltMaterialCfgHelper, MagicSmeltMaterial>
{
    public MagicSmeltMaterialCfgHelper()
    {

    }

    override public void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_MagicSmeltMaterialCfg);
    }

    public MagicSmeltMaterial GetCfgByAptitude(int aptitude)
    {
        MagicSmeltMaterial config = null;
        List<MagicSmeltMaterial> list = GetAllCfg();
        // Linear scan that returns the first row whose aptitude matches, so a later duplicate is
        // never returned; the result is null when no row matches.
        for(int i = 0;i<list.Count;i++)
        {
            if(list[i].Aptitude == aptitude)
            {
                config = list[i];
                break;
            }
        }
        return config;
    }
}
