/// <summary>
/// Classifies a role as front, middle or rear row by comparing its config positionType with the
/// PositionType values 0, 1 and 2. The tagRoleData overloads look up the role config by TemplateId
/// first; when it is missing they log the id and return false, so such a role lands in no row.
/// </summary>
public class EmbattlePositionHelper
{
    public enum PositionType
    {
        /// <summary>
        /// Compared as ints against config positionType; NEAR is the value IsRear tests.
        /// </summary>
        FRONT = 0, MIDDLE = 1, NEAR = 2
    }

    public EmbattlePositionHelper()
    { }

    public static bool IsFront(tagRoleData roleData)
    {
        CONFIG_role.RoleCfg cfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(roleData.TemplateId);
        if (cfg == null)
        {
            UnityEngine.Debug.LogError(string.Format("[获取RoleCfg配置表错误，错误ID＝ {0}]", roleData.TemplateId));
            return false;
        }
        return IsFront(cfg.positionType);
    }

    public static bool IsMiddle(tagRoleData roleData)
    {
        CONFIG_role.RoleCfg cfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(roleData.TemplateId);
        if (cfg == null)
        {
            UnityEngine.Debug.LogError(string.Format("[获取RoleCfg配置表错误，错误ID＝ {0}]", roleData.TemplateId));
            return false;
        }
        return IsMiddle(cfg.positionType);
    }

    public static bool IsRear(tagRoleData roleData)
    {
        CONFIG_role.RoleCfg cfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(roleData.TemplateId);
        if (cfg == null)
        {
            UnityEngine.Debug.LogError(string.Format("[获取RoleCfg配置表错误，错误ID＝ {0}]", roleData.TemplateId));
            return false;
        }
        return IsRear(cfg.positionType);
    }

    /// <summary>
    /// A value other than 0, 1 or 2 fails all three int tests.
    /// </summary>
    public static bool IsFront(int positionType)
    {
        return positionType == (int)PositionType.FRONT;
    }

    public static bool IsMiddle(int positionType)
    {
        return positionType == (int)PositionType.MIDDLE;
    }

    public static bool IsRear(int positionType)
    {
        return positionType == (int)PositionType.NEAR;
    }
}
