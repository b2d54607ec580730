 
/*
 * Drives the hero fetter panel through a shared data object: InitView registers the panel's
 * UpdateView, and FireData sets the current hero before firing. Each method first checks for a Lua
 * replacement by class and method name and, if one exists, runs that instead.
 */
using NSGameData;

using UnityEngine;

public class HeroFetterLogic
{
	private HeroFetterPanelData viewData = new HeroFetterPanelData();

	public HeroFetterLogic()
	{

	}
	
	public static HeroFetterLogic Instance
	{
		get { return SingletonPool.Get<HeroFetterLogic>(); }
	}
	
	public void FireData()
	{
		if (CSharpFunctionToLua.Check("HeroFetterLogic", "FireData"))
		{
			CSharpFunctionToLua.CallLuaFunction("HeroFetterLogic", "FireData", new object[0]);
			return;
		}
		
		SetHero();
		
		viewData.Fire();
	}

    public void InitView(HeroFetterPanel view)
    {
		if (CSharpFunctionToLua.Check("HeroFetterLogic", "InitView"))
		{
			CSharpFunctionToLua.CallLuaFunction("HeroFetterLogic", "InitView", new object[] { view });
			return;
		}
		
		viewData.Register(view.UpdateView);
	}

	public void SetHero()
    {
		if (CSharpFunctionToLua.Check("HeroFetterLogic", "SetHero"))
		{
			CSharpFunctionToLua.CallLuaFunction("HeroFetterLogic", "SetHero", new object[0]);
			return;
		}
		
		viewData.CurHero = RoleLogic.GetCurRoleData();
	}
}
