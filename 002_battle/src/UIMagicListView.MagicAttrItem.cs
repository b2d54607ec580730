/*
 * A row that shows one skill's description and its value line, built from a SkillCfg.
 */
using UnityEngine;


public class MagicAttrItem : MonoBehaviour
{
    private UILabel labelDesc;
    private UILabel labelValue;
    // Use this for initialization
    void Awake()
    {
        labelDesc = gameObject.FindThenScript<UILabel>("Xiaoguo");
        labelValue = gameObject.FindThenScript<UILabel>("Shuzhi_bg/shuzhi");
    }

    public void UpdateItem(SkillCfg skillCfg, string quality = "", bool isLock = true)
    {
        string valueStr;
        // Locked rows show the float tip in brackets. Unlocked rows show an NGUI-colored quality
        // name, looked up as MAGIC_QUALITY_ plus the given quality, followed by config text 843.
        if (isLock)
        {
            valueStr = skillCfg.attrDesc + "(" + skillCfg.floatTip + ")";
        }
        else
        {
            valueStr = skillCfg.attrDesc + "[fff8ac](" + ChineseCfgHelper.instance.GetString("MAGIC_QUALITY_" + quality) + ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("843").Text;
        }

        labelDesc.text = skillCfg.desc;
        labelValue.text = valueStr;
    }
}
