/*
 * Shows gained heroes one at a time from a queue. Each ShowGainHeroes call opens the gain scene
 * for the first queued id and removes that id; a call made when the queue is empty clears it and
 * runs the finish callback. When a Lua function is registered under the same names, the call is
 * passed to it instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class GainHeroLogic
{
	public static GainHeroLogic Instance
	{
		get
		{
			return SingletonPool.Get<GainHeroLogic> ();
		}
	}

	System.Action showFinishAction = null;
	List<string> showHeroList = new List<string> ();

	public bool ShowAll()
	{
		return showHeroList.Count == 0;
	}

	//获得预先设置的模型ID
	private void ResetHeroes(List<string> heroes)
	{
		// The caller's list is stored by reference, so the later RemoveAt calls shrink that same
		// list.
		showHeroList = heroes;
	}

	//显示获得英雄界面
	public void ShowGainHeroes (List<string> heroes = null, System.Action finish = null)
	{
		if (CSharpFunctionToLua.Check ("GainHeroLogic", "ShowGainHeroes")) {
			CSharpFunctionToLua.CallLuaFunction ("GainHeroLogic", "ShowGainHeroes", heroes, finish);
			return;
		}
		// Example: ["a","b"] with a finish callback shows a; the next call with null shows b; a
		// third call runs the finish callback.
		if (heroes != null) {
			ResetHeroes (heroes);
			// The callback is replaced only when a new list is given, so calls that only advance
			// the queue keep the earlier callback.
			showFinishAction = finish;
		}
		if (showHeroList.Count > 0) {
			UIGainHeroScene.Show (showHeroList [0]);
			showHeroList.RemoveAt(0);
		} else {
			ShowFinish ();
		}
	}

	void ShowFinish ()
	{
		showHeroList.Clear();
		// The callback is cleared before it runs so it fires only once per batch.
		if (showFinishAction != null) {
			System.Action action = showFinishAction;
			showFinishAction = null;
			action ();
		}
	}

}
