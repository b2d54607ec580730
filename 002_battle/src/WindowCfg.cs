using UnityEngine;

/// <summary>
/// 二级界面配置结构体
/// </summary>
public class WindowCfg
{
	public string windowName ;
	public int topBar ;//是否显示顶部栏 默认0 1显示 具体样式根据功能模块决定
	public int slideMenu ;//是否显示侧边栏 默认0 1显示
	public int isWindow ;//同 Canvas-IsWindow
	
	/// <summary>
	/// Only the value 1 counts as true. Any other value, including the default 0, means false.
	/// </summary>
	public bool bIsWindow
	{
		get
		{
			return isWindow == 1;
		}
	}
	public bool isShowTopBar
	{
		get
		{
			return topBar == 1;
		}
	}
	public bool isShowSlideMenu
	{
		get
		{
			return slideMenu == 1;
		}
	}
}

public class WindowCfgHelper : ICfgHelper<WindowCfgHelper, WindowCfg>
{
	public WindowCfgHelper()
	{
	}

	/// <summary>
	/// The rows load on ReLoad instead of in the constructor, unlike the other helpers.
	/// </summary>
	public override void ReLoad()
	{
		LoadByPath(ConfigMgr.instance.m_WindowCfg, null);
	}
}
