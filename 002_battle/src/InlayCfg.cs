/*
 * Defines InlayCfg, a plain record of inlay fields for each role with three numbered groups of
 * count, level, value and description. The helper reloads these records by passing
 * ConfigMgr.instance.m_InlayCfg to LoadByPath.
 */
using System.Collections.Generic;
using LumenWorks.Framework.IO.Csv;
using FieldDictionary = System.Collections.Generic.Dictionary<string, string>;

public class InlayCfg
{
	public string roleId 	;
	public string openLv 	;
	public string prior 	;
	public int extraNum1 	;
	public string extraLv1 	;
	public string extraValue1 	;
	public string attrDesc1 	;
	public int extraNum2 	;
	public string extraLv2 	;
	public string extraValue2 	;
	public string attrDesc2 	;
	public int extraNum3 	;
	public string extraLv3 	;
	public string extraValue3 	;
	public string attrDesc3 	;
	
}

// helper use cfg load/excute
public class InlayCfgHelper : ICfgHelper<InlayCfgHelper, InlayCfg>
{
	public override void ReLoad()
	{
		LoadByPath(ConfigMgr.instance.m_InlayCfg, null);
	}
	public InlayCfg GetConfig(int roleId)
	{
		// The int role id is turned into its string form for GetCfg, so 1001 looks up "1001".
		return GetCfg(roleId.ToString());
	}
	
}
