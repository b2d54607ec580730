/*
 * Config helper whose reload reads its table from the path held in
 * ConfigMgr.instance.m_CodeChinese.
 */
using UnityEngine;

public class CodeChineseHelper : ICfgHelper<CodeChineseHelper, CodeChineseCfg>
{
    public CodeChineseHelper() : base()
    {

    }

    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_CodeChinese, null);
    }
}
