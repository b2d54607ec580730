/*
 * Both static methods map a battle player type to portrait data: one gives an atlas name and the
 * other an image id found through config lookups. They share no state. Each returns an empty
 * string and writes a debug log when the type is not handled or nothing is found.
 */
using UnityEngine;

public class PlotEditUtils
{
    public PlotEditUtils()
    {
    }

    /// <summary>
    /// Example: LEAD_ROLE gives "Lead"; PLAYER, ELITE, BOSS and NPC all give "Icon"; any other enum
    /// value leaves the string empty.
    /// </summary>
    public static string GetPlayerTypeByAtlas(BattleCommon.ePlayerType modelType)
    {
        string str = string.Empty;
        switch (modelType)
        {
            case BattleCommon.ePlayerType.PLAYER:
                {
                    str = "Icon";
                    break;
                }
            case BattleCommon.ePlayerType.LEAD_ROLE:
                {
                    str = "Lead";
                    break;
                }
            case BattleCommon.ePlayerType.ELITE:
            case BattleCommon.ePlayerType.BOSS:
            case BattleCommon.ePlayerType.NPC:
                {
                    str = "Icon";
                    break;
                }
        }
        if (str == string.Empty)
        {
            Debug.Log(string.Concat("获取半身像图集为空，请检查模型类型  ", modelType.ToString()));
        }
        return str;
    }

    /// <summary>
    /// The image id comes from a different table for each type: role config for PLAYER and
    /// LEAD_ROLE, monster config for ELITE, BOSS and NPC.
    /// </summary>
    public static string GetModelIdByImageId(BattleCommon.ePlayerType modelType, int modelId)
    {
        string imageId = string.Empty;
        switch (modelType)
        {
            case BattleCommon.ePlayerType.PLAYER:
                {
                    // Role lookup by model id takes a string here, while the lead-role lookup
                    // below takes the int.
                    CONFIG_role.RoleCfg roleCfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByModelId(modelId.ToString());
                    if (roleCfg != null)
                    {
                        imageId = roleCfg.imageId;
                    }
                    break;
                }
            case BattleCommon.ePlayerType.LEAD_ROLE:
                {
                    // Lead roles are looked up at star level 1, so the portrait is the one set on
                    // that star's row.
                    CONFIG_role.RoleCfg roleCfg1 = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByModelIdAndStar(modelId, 1);
                    if (roleCfg1 != null)
                    {
                        imageId = roleCfg1.imageId;
                    }
                    break;
                }
            case BattleCommon.ePlayerType.ELITE:
            case BattleCommon.ePlayerType.BOSS:
            case BattleCommon.ePlayerType.NPC:
                {
                    // Monsters store the value under imageName rather than imageId.
                    Monster byModelId = battle.MonsterCfgMgr.Instance.GetByModelId(modelId.ToString());
                    if (byModelId != null)
                    {
                        imageId = byModelId.imageName;
                    }
                    break;
                }
        }
        // Reached both for an unhandled type and for a missing config row; the log lists the type
        // and model id so either case can be traced.
        if (imageId == string.Empty)
        {
            Debug.Log(string.Concat(new object[] { "获取半身像为空，请检查模型类型  ", modelType.ToString(), "  与模型ID  ", modelId }));
        }
        return imageId;
    }
}
