/*
 * Loads the sprite attachment attribute table and finds a row by plan id and level.
 */
using System.Collections.Generic;

public class SpriteAttachAttrCfgHelper : ICfgHelper<SpriteAttachAttrCfgHelper, SpriteAttachAttrCfg>
{
    private Dictionary<string, int> cacheDict = new Dictionary<string, int>();

    public SpriteAttachAttrCfgHelper()
    {
        isNewCsvLoad = true;
        m_ConfigPath = "Assets/Config/SpriteAttach/SpriteAttachAttrCfg.csv";
        m_IndexPath = "Assets/Config/ConfigIndex/SpriteAttachAttrCfg.txt";
        InitConfigPath();
        InitCsvIndexDic();
    }

    public SpriteAttachAttrCfg GetByPlanIdAndLv(int planId,int lv)
    {
        // Example: plan 3 at level 5 looks up the key "3_5".
        return GetCfg(planId + "_" + lv);
    }
}
