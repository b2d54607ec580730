/*
 * Plain data row for one mode setting: camera depth, size and position, plus two background names.
 */
using UnityEngine;

public class ModelSettingCfg 
{
	/// <summary>
	/// 1市民窟打开后才打开的
	/// 2推图
	/// </summary>
	public int id;
	public double cameraDepth;
	public double cameraSize;
	public double  cameraPosX;
	public double  cameraPosY;
	public string  bgName;
	public string bg2Name;///第二个背景UI

}
