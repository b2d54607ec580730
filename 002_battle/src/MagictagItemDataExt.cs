/*
 * Returns an item's aptitude: magicType 2 reads the item's Magic_Aptitude attribute, falling back
 * to the config's firstAptitude if it does not parse; magicType 1 uses the firstAptitude of its
 * composeItemID config.
 */
using GameFramework;
using ItemBag;
using LuaInterface;

public static class MagictagItemDataExt
{
    public static int GetAptitude(this tagItemData curSelectMagic)
    {
        var selectMagicCfg = ItemCfgHelper.instance.GetConfig(curSelectMagic.modelId) as MagicCfg;
        int apt = selectMagicCfg.firstAptitude;
        if (selectMagicCfg.magicType == 2)
        {
            int parsed;
            if (int.TryParse(curSelectMagic.getExtendAttr(EItemAttributeType.Magic_Aptitude), out parsed))
            {
                apt = parsed;
            }
        }
        else if (selectMagicCfg.magicType == 1)
        {
            MagicCfg cfg = ItemCfgHelper.instance.GetConfig(
                 selectMagicCfg.composeItemID) as MagicCfg;
            apt = cfg.firstAptitude;
        }
        return apt;
    }
}
