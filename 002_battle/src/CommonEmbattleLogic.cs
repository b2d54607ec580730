/*
 * Runs a single-team formation screen for a battle copy and saves the chosen heroes. Lua can
 * override each public or overridden method: when CSharpFunctionToLua.Check finds a Lua function,
 * the call goes to Lua, and otherwise the C# body runs. SetPosTypeAndPosKey stores the copy,
 * position and server settings in static fields before ShowView. Those fields feed
 * GetPositionType, GetPositionKey and RequestEnterBattle. A single static instance backs the view,
 * and saving the formation calls the finish callback set from Lua.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class CommonEmbattleLogic : EmbattleBaseLogic
{
	/// <summary>
	/// The one shared instance used by ShowView, InitData's OK button and GetHeroList.
	/// </summary>
	private static CommonEmbattleLogic m_CommonPveEmbattleLogic = new CommonEmbattleLogic();
	private static BattleCommon.eBattlePositionType m_PosType;
	private static string m_posKey;
	private static CopyCfg m_CopyCfg = null;
	private static tagPlayerData m_PlayerData = null;
	private static GameFramework.GameSceneType m_GameSceneType;
	private static int m_CopyID;
	private static BattleServer.BattleServerPara m_BattleServerPara;
	private static Action _finishCallBack;
	/// <summary>
	/// When Lua handles this call, the static fields below keep their previous values.
	/// </summary>
	public static void SetPosTypeAndPosKey(BattleCommon.eBattlePositionType posType, string posKey, int copyID, GameFramework.GameSceneType sceneType, BattleServer.BattleServerPara serverPara)
	{
		if (CSharpFunctionToLua.Check("CommonEmbattleLogic", "SetPosTypeAndPosKey"))
		{
			CSharpFunctionToLua.CallLuaFunction("CommonEmbattleLogic", "SetPosTypeAndPosKey", new object[]
			{
				posType,
				posKey,
				copyID,
				sceneType,
				serverPara
			});
		}
		else
		{
			CommonEmbattleLogic.m_PosType = posType;
			CommonEmbattleLogic.m_posKey = posKey;
			CommonEmbattleLogic.m_CopyID = copyID;
			// The copy config is looked up at this point and later passed to RequestEnterBattle.
			CommonEmbattleLogic.m_CopyCfg = CopyCfgHelper.Instance.GetCopyCfg(copyID);
			CommonEmbattleLogic.m_GameSceneType = sceneType;
			CommonEmbattleLogic.m_BattleServerPara = serverPara;
		}
	}
	public static void ShowView()
	{
		if (CSharpFunctionToLua.Check("CommonEmbattleLogic", "ShowView"))
		{
			CSharpFunctionToLua.CallLuaFunction("CommonEmbattleLogic", "ShowView", new object[0]);
		}
		else
		{
			// Initialises the shared instance with −1.
			CommonEmbattleLogic.m_CommonPveEmbattleLogic.Init(-1);
		}
	}
	protected override void InitData()
	{
		if (CSharpFunctionToLua.Check("CommonEmbattleLogic", "InitData"))
		{
			CSharpFunctionToLua.CallLuaFunction("CommonEmbattleLogic", "InitData", new object[0]);
		}
		else
		{
			CommonEmbattleLogic.m_PlayerData = NSGameData.GameData.MainRole;
			// Hides the rival panel and shows the single-team panel. The OK button is bound to the
			// shared instance's save.
			this.m_EmbattleView.SetRivalTeamPanelActive(false);
			this.m_EmbattleView.SetSingleTeamPanelActive(true);
			this.m_EmbattleView.ActiveOkBtn(new EventDelegate.Callback(CommonEmbattleLogic.m_CommonPveEmbattleLogic.OKBattleCallback));
			base.InitDefaultData();
		}
	}
	protected override void UpdateRolePanel()
	{
		if (CSharpFunctionToLua.Check("CommonEmbattleLogic", "UpdateRolePanel"))
		{
			CSharpFunctionToLua.CallLuaFunction("CommonEmbattleLogic", "UpdateRolePanel", new object[0]);
		}
		else
		{
			// Both panels are built for the current embattle position, from the player data stored
			// in InitData and from eva.
			this.m_EmbattleView.UpdateAllRolePanel(base.GetPlayerRoleInfo(CommonEmbattleLogic.m_PlayerData, this.m_CurrentEmbattlePos, null), base.GetEmbattleRoleInfoList(this.eva, this.m_CurrentEmbattlePos, null, null));
		}
	}
	protected override BattleCommon.eBattlePositionType GetPositionType()
	{
		return CommonEmbattleLogic.m_PosType;
	}
	public void OKBattleCallback()
	{
		if (CSharpFunctionToLua.Check("CommonEmbattleLogic", "OKBattleCallback"))
		{
			CSharpFunctionToLua.CallLuaFunction("CommonEmbattleLogic", "OKBattleCallback", new object[0]);
		}
		else
		{
			// Saves the selected heroes under this screen's position type and key.
			EmbattleFormationLogic.Save(this.m_SelectList, this.GetPositionType(), this.GetPositionKey(), new Action<int, int, BattleCommon.BattleCommonRspMsg>(this.SetFormationSuccess), new Action<int, string>(this.SetFormationFail));
		}
	}
	protected override string GetPositionKey()
	{
		return CommonEmbattleLogic.m_posKey;
	}
	/// <summary>
	/// Success and failure both run the finish callback, and both do nothing if it was never set.
	/// </summary>
	private void SetFormationSuccess(int p1, int p2, BattleCommon.BattleCommonRspMsg battleCommonRspMsg)
	{
		if (CommonEmbattleLogic._finishCallBack != null)
		{
			CommonEmbattleLogic._finishCallBack();
		}
	}
	private void SetFormationFail(int p1, string p2)
	{
		if (CommonEmbattleLogic._finishCallBack != null)
		{
			CommonEmbattleLogic._finishCallBack();
		}
	}
	public static void SetFinishCallBack(LuaFunction lua)
	{
		// The wrapper calls the Lua function and then disposes it.
		CommonEmbattleLogic._finishCallBack = delegate
		{
			lua.Call();
			lua.Dispose();
		};
	}
	public static tagMagicData GetMagic()
	{
		return NSGameData.GameData.MainRole.GetMagic();
	}
	public static string GetName()
	{
		return CommonEmbattleLogic.m_PlayerData.Name;
	}
	public static List<tagRoleData> GetHeroList()
	{
		// Returns the shared instance's current selection list itself, not a copy.
		return CommonEmbattleLogic.m_CommonPveEmbattleLogic.m_SelectList;
	}
	public static void RequestEnterBattle()
	{
		BattleDataMgr.Instance.RequestEnterBattle(CommonEmbattleLogic.m_CopyCfg, CommonEmbattleLogic.m_GameSceneType, CommonEmbattleLogic.m_BattleServerPara, null);
	}
}
