/*
 * Small static helpers for cutscene scripts: turning "x,y" position strings into vectors and
 * battle positions, loading assets through AssetManager, and playing a named animation on a model
 * that PlotPlayMgr created for the plot. PlayAction also attaches RoleActionCheck, so a one-shot
 * action falls back to idle when it ends.
 */
using System;
using UnityEngine;

internal class PlotUtils
{
	public static Vector2 GetVec2ByPositionId(string positionId)
	{
		// Fewer than two comma parts fall back to (0,0), and parts past the second are ignored, so
		// "3,2" gives (3,2). float.Parse throws on non-numeric text.
		string[] posStr = positionId.Split(',');
		if (posStr.Length < 2)
		{
			posStr = new string[]{"0","0"};
		}
		Vector2 pos = new Vector2(float.Parse(posStr[0]), float.Parse(posStr[1]));
		return pos;
	}

	public static Vector3 GetVec3PosByPosition(string positionId)
	{
		Vector2 pos = GetVec2ByPositionId(positionId);
		// The casts truncate toward zero, so "2.7,1" looks up battle position (2,1).
		Vector3 dereatmentPos = battle.BattlePositionHelper.GetPosition((int)pos.x, (int)pos.y);
		return dereatmentPos;
	}

	public static UnityEngine.Object LoadRes(string assetPath, Type type)
	{
		return AssetManager.Instance.LoadRes(assetPath, type, false);
	}

	public static void PlayAction(string modelId, string actionName, string modelMark)
	{
		var plotPlayMgr = PlotPlayMgr.instance;
		//查到角色信息
		string seekKey = plotPlayMgr.GetPlotInfoKey(modelId, modelMark);

		// The model is found by the key built from model ID and mark; an unknown key logs and
		// returns without playing anything.
		if (!plotPlayMgr.RoleInCreateList(seekKey))
		{
			GameDebug.Log("播放动作：没有找到有效数据" + modelId + "_" + modelMark);
			return;
		}
		var plotModelInfo = plotPlayMgr.GetPlotModelInfo(seekKey);

		if (plotModelInfo == null)
		{
			return;
		}

		plotPlayMgr.PlayAnimation(plotModelInfo, actionName);

		//同时设置脚本状态，播放结束时，会切换回idle状态
		var roleActionCheck = plotModelInfo.modelObject.GetComponent<RoleActionCheck>();
		// RoleActionCheck is added on first use. Passing true makes its Update switch the model to
		// idle after a non-looping action ends.
		if (roleActionCheck == null)
		{
			roleActionCheck = plotModelInfo.modelObject.AddComponent<RoleActionCheck>();
		}
		roleActionCheck.SetPlayAction(actionName, true);
	}
}
