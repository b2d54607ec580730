/*
 * Holds one row of the daily activity table as public fields, plus a helper that loads the table
 * from the path ConfigMgr gives and looks rows up by numeric id turned into its string key, so 7
 * becomes "7".
 */
using UnityEngine;
using dataEncode;

public class DailyActivityCfg
{
	public int id;
	public int sortNum;
	public int taskType;
	public int taskFinishType;
	public string finishCondition ;//完成条件，只有当TaskFinishType取值3的时候可用，格式为Key:Value,Key为等级，Value为数量
	public string title;
	public string taskIcon;
	public string description;
	public string reward;
	public int gotoType;
	public string startCondition;
	public int taskClassify;
	public int maxLevel;
	public int vip;
	public int maxVip;
	public string mapId;

}

public class DailyActivityCfgHelper : ICfgHelper<DailyActivityCfgHelper, DailyActivityCfg>
{
	public DailyActivityCfgHelper()
	{
		LoadByPath(ConfigMgr.instance.m_DailyActivityCfg, null);
	}

	public DailyActivityCfg GetTaskCfgById(int taskId)
	{
		return GetCfg(taskId.ToString());
	}
}
