/*
 * Maps a career type to its display name through configured text entries, by a fixed config key
 * for each type.
 */
using UnityEngine;

public class LanguageUtils
{
    public static string GetCareerByName(eCareerType type)
    {
        switch(type)
        {
            case eCareerType.Warrior: return CodeChineseHelper.instance.GetCfg("69").Text;
            case eCareerType.SwordsMan: return CodeChineseHelper.instance.GetCfg("70").Text;
            case eCareerType.Magican: return CodeChineseHelper.instance.GetCfg("71").Text;
            case eCareerType.Priest: return CodeChineseHelper.instance.GetCfg("170").Text;
            // Any career type not listed above gets this fixed string instead of a configured one.
            default: return "无";
        }
    }
}
