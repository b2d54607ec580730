/*
 * Holds the match guess screen's state, which is only the selected tab type, plus a monitor the
 * view registers its refresh with. The guess lists and the title are not stored here; each access
 * reads them again from the guess holders and the match holder, so a Fire after new server data
 * shows that data.
 */
using System;
using System.Collections.Generic;

public class GCompMatchGuessViewData{

	//变化监听
	ViewDataMonitor monitor;
	/// <summary>
	/// Starts at the enum's default value until a toggle sets it, which decides which list the
	/// first refresh shows.
	/// </summary>
	GCompMatchGuessType guessType;
    /// <summary>
    /// 订阅数据变化
    /// </summary>
    /// <param name="UpdateFunc">Update func.</param>
    public void Register(Action UpdateFunc)
    {
        // Each call creates a new monitor, so only the callback from the latest Register is kept;
        // Fire throws until Register has run once.
        monitor = new ViewDataMonitor();
        monitor.regAction(UpdateFunc);
    }
    /// <summary>
    /// 通知客户端数据变化
    /// </summary>
    public void Fire()
    {
        monitor.fireUpdate();
    }

	public GCompMatchGuessType GuessType {
		get{ return guessType;}
		set{ guessType = value;}
	}

	//我的竞猜信息
	public List<GCompGuessTotalInfoSyn> GetAllMyGuessInfo()
    {
		return GCompSelfGuessTotalInfoHolder.Instance.GetMyselftGuessList ();
	}
	//当前所有竞猜
	public List<GCompGuessBaseInfoSyn> GetAllCurGurssInfo()
    {
		return GCompCanGuessItemHoder.Instance.GetCurrentGuessList ();
	}

	//竞猜期界面标题
	public string Title{
		get {
			GCompMatchSyn matchDate = GCompMatchHolder.Instance.GetMatchSyn ();
			int session = matchDate.Session;
			// A HalfType match is shown with 16 in the title and any other type with 8, and the
			// session number comes first in the format.
			int topCount = (matchDate.MatchNumType == GCompMatchNumType.HalfType)?16:8; 
			string title = string.Format (ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("536").Text,session,topCount);
			return title;
		}
	}
}
