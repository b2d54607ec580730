using UnityEngine;

/// <summary>
/// Every field is a string, even level, and starts null until set.
/// </summary>
public class SDKGameInfo
{ 
	// 角色ID
	public string roleId;
	
	// 角色名 
	public string roleName;
	
	// 角色等级
	public string roleLevel;
	
	// 区服（游戏数值）
	public string zoneId;
	
	// 区服名
	public string zoneName;
	
	// 扩展数据
	public string ext;
};
