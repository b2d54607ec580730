/*
 * Loads the equipment-attach table from ConfigMgr's path on ReLoad and fetches rows by integer id,
 * turned into the string key.
 */
using ConfigHelper;
using LumenWorks.Framework.IO.Csv;


public class RoleEquipAttachCfgHelper : ICfgHelper<RoleEquipAttachCfgHelper, RoleEquipAttachCfg>
{
    public RoleEquipAttachCfgHelper()
	{
	}

    public override void ReLoad()
    {
        base.LoadByPath(ConfigMgr.instance.m_RoleEquipAttachCfg);
    }
    
    
    public RoleEquipAttachCfg GetConfig(int id)
    {
        return GetCfg(id.ToString());
    }
}
