/*
 * Decides whether a feature, identified by an eOpenLevelType whose integer value is the
 * openLevelLimit key, is open for the main role, and builds the text that explains why not.
 * CheckOpenNotOpenTip holds the logic. The other check methods wrap it to parse the type from a
 * string, return the result and tip as a two-element object array, or show the tip through
 * UIMsgTips. The two tip templates are read on first need and cached per instance.
 */
using UnityEngine;
using CONFIG_openLevelLimit;
using CONFIG_chineseString;


public class OpenLevelLimitHelper
{
    private static OpenLevelLimitHelper _ins;
    public static OpenLevelLimitHelper instance
    {
        get
        {
            if (_ins == null)
            {
                _ins = new OpenLevelLimitHelper();
            }
            return _ins;
        }
    }

    public OpenLevelLimitHelper() 
    {
    }

    /// <summary>
    /// int.Parse throws on non-numeric text, and the cast accepts numbers that are not defined in
    /// the enum.
    /// </summary>
    public int GetMinOpenLevelByInt(string openLevelType)
    {
        return GetMinOpenLevel((eOpenLevelType)int.Parse(openLevelType));
    }
    /// <summary>
    /// A type with no row counts as opening at level 1.
    /// </summary>
    public int GetMinOpenLevel(eOpenLevelType openLevelType)
    {
        CONFIG_openLevelLimit.openLevelLimit minOpenLevelCfg = CONFIG_openLevelLimit.openLevelLimit.GetByKey(((int)openLevelType).ToString());
        if (minOpenLevelCfg == null)
        {
            return 1;
        }
        return minOpenLevelCfg.minLevel;
    }
	public object[] CheckOpenNotOpenTipNoOut(eOpenLevelType openLevelType)
	{
		string notOpenTip = string.Empty;
		bool success = CheckOpenNotOpenTip(openLevelType, out notOpenTip );
		return new object[2]{success, notOpenTip};
	}
	string NotOpenAtLevelTemplate = null;
	string NotOpenAtLevelAtCopyTemplate = null;
	public bool CheckOpenNotOpenTip(eOpenLevelType openLevelType,out string notOpenTip)
	{
		notOpenTip = null;

		// When Main.Instance tests false, every feature counts as open and the tip stays null.
		if(!Main.Instance)return true;

		bool resultValue = false;
		CONFIG_openLevelLimit.openLevelLimit minOpenLevelCfg = CONFIG_openLevelLimit.openLevelLimit.GetByKey(((int)openLevelType).ToString());
		if (minOpenLevelCfg == null)
		{
			notOpenTip = ChineseCfgHelper.instance.GetString("FUNCTION_NOT_OPEN");
			resultValue = false;
		}
		else
		{
			tagPlayerData _maindata = NSGameData.GameData.MainRole;
			// Open needs a positive level within minLevel..maxLevel inclusive; with min 10 and max
			// 99, level 15 passes and level 100 fails. A maxLevel of 0 or below closes the feature
			// at every level.
			resultValue = _maindata.Level > 0 && _maindata.Level >= minOpenLevelCfg.minLevel && _maindata.Level <= minOpenLevelCfg.maxLevel;//范围限制要加上
			int _cpId =  minOpenLevelCfg.checkPointID;
			string _cpName = null;
			int chapter = -1;
			int order = -1;
			// A positive checkpoint id adds a second condition: the checkpoint must be complete.
			// When it is not, its name, chapter and order are looked up for the tip; if its copy
			// config is missing, the name stays empty and the level-only tip is used.
			if(_cpId > 0)
			{
				bool complete = AllPlayData.instance.isCheckpointComplete(_cpId.ToString());
				if(!complete)
				{
					resultValue = false;
					//查询关卡名称

					CopyCfg _cpCfg = CopyCfgHelper.Instance.GetCopyCfg(_cpId);
					if(null != _cpCfg)
					{
						_cpName = _cpCfg.name;
						CopyCfgHelper.Instance.GetCopyChapterAndOrder(_cpId,out chapter,out order);
					}
				}
			}

			if(false == resultValue)
			{
				// A feature blocked by maxLevel gets the generic text. Otherwise, with no
				// checkpoint name the tip gives the level and description; with a name it also
				// gives chapter, order and name.
				if(minOpenLevelCfg.maxLevel <= 0 || _maindata.Level > minOpenLevelCfg.maxLevel)
				{
					notOpenTip = ChineseCfgHelper.instance.GetString("FUNCTION_NOT_OPEN");
				}
				else if(string.IsNullOrEmpty(_cpName))
				{

					if (NotOpenAtLevelTemplate == null)
					{
						// Uses the localized string when it exists, otherwise the Text of a code
						// string entry.
						NotOpenAtLevelTemplate = CONFIG_chineseString.ChineseString.GetWithDefault("NotOpenAtLevel",ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("45").Text);
					}
					notOpenTip = string.Format(NotOpenAtLevelTemplate, minOpenLevelCfg.minLevel,minOpenLevelCfg.des);
				}
				else
				{

					if (NotOpenAtLevelAtCopyTemplate == null)
					{
						NotOpenAtLevelAtCopyTemplate = CONFIG_chineseString.ChineseString.GetWithDefault("NotOpenAtLevelAtCopy",ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("46").Text);
					}
					//等级：{0}开启《{1}》\n通关第{2}章-{3}《{4}》后开启
					notOpenTip = string.Format(NotOpenAtLevelAtCopyTemplate,minOpenLevelCfg.minLevel,minOpenLevelCfg.des,chapter, order,_cpName);
				}
			}

		}

		return resultValue;
	}

    public bool CheckOpenByInt(string openLevelType,  bool isTips = true)
    {
        return CheckOpenIsTips((eOpenLevelType)int.Parse(openLevelType), isTips);
    }
    public bool CheckOpenIsTips(eOpenLevelType openLevelType, bool isTips = true)
    {
		string notOpenTip = null;
		return CheckOpenShowTip(openLevelType,isTips,out notOpenTip);
    }

	public object[] CheckOpenShowTipNoOut(eOpenLevelType openLevelType, bool showTip)
	{		
		object[] returnValue = new object[2];
		string notOpenTip = string.Empty;
		bool resultValue = CheckOpenShowTip(openLevelType,showTip,out notOpenTip);
		returnValue[0] = resultValue;
		returnValue[1] = notOpenTip;
		return returnValue;
	}

	public bool CheckOpenShowTip(eOpenLevelType openLevelType, bool showTip,out string notOpenTip)
	{
		// The tip is shown only when the check fails and showTip is set; the tip text is returned
		// either way.
		bool resultValue = CheckOpenNotOpenTip(openLevelType,out notOpenTip);
		if (!resultValue)
		{
			if(showTip)
			{
				UIMsgTips.Show(notOpenTip);
			}
		}
		return resultValue;
	}

    public CONFIG_openLevelLimit.openLevelLimit GetOpenLevelLimitCfg(eOpenLevelType openLevelType)
    {
        return CONFIG_openLevelLimit.openLevelLimit.GetByKey(((int)openLevelType).ToString());
    }

}
