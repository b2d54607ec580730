using UnityEngine;
using System;
/// <summary>
/// Holds the role shown in the attribute window and reads its numbers on demand. Register creates a
/// fresh monitor holding one update callback, so Fire has to come after it. GetHeroAddData derives
/// bonus values field by field as total minus base, and GetRoleCfg looks up the config by the
/// role's template id.
/// </summary>
public class HeroAttrViewData
{
    private ViewDataMonitor monitor;
    private tagRoleData curRole;

    public tagRoleData CurRole
    {
        get
        {
            return curRole;
        }
        set
        {
            curRole = value;
        }
    }

    public void Register(Action<HeroAttrViewData> updateFunc)
    {
        monitor = new ViewDataMonitor();
        monitor.regAction(() => { updateFunc(this); });
    }

    public void Fire()
    {
        monitor.fireUpdate();
    }

    public RoleAttrData GetHeroAttrData()
    {
        return NSGameData.GameData.GetAttrDatabyDataHolder(curRole.UUID);
    }

    public AttrData GetHeroAddData()
    {
        RoleAttrData attrData = GetHeroAttrData();
        AttrData addData = BeanOperationUtil.MinusAllFiledValue(attrData.TotalData, attrData.RoleBaseTotalData) as AttrData;
        return addData;
    }

    public CONFIG_role.RoleCfg GetRoleCfg()
    {
        return ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByTemplateID(curRole.TemplateId);
    }
}
