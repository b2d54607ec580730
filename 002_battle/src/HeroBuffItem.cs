/// <summary>
/// 佣兵羁绊
/// </summary>
using UnityEngine;
using NSfetter;

public class HeroBuffItem : MonoBehaviour {

	/// <summary>
	/// Path returned by GetIconPrefab.
	/// </summary>
	public static string m_Prefab = "Assets/UIPrefab/MainCity/RoleInfo/Hero/UI_HeroBuffIcon.prefab";
	public UITexture buffIcon;
	
	private FetterCfg m_fetterCfg;
	public static string GetIconPrefab()
	{
		return m_Prefab;
	}
	public void Awake()
	{
		initView();
	}
	private void initView()
	{
		// When buffIcon is not assigned, the UITexture on the same object is used.
		if(buffIcon == null)
		{
			buffIcon=this.transform.GetComponent<UITexture>();
		}
	}

	public FetterCfg data
	{
		get{ return m_fetterCfg;}
		set
		{
			// A null value is ignored, which keeps the previous config and icon.
			if(value == null)
				return;
			// The icon is reloaded only when buffId changes, so a config with the same buffId but
			// a different iconPath keeps the old texture.
			if (m_fetterCfg == null || m_fetterCfg.buffId != value.buffId) 
			{
				// Called here as well so buffIcon is resolved even if the setter runs before
				// Awake.
				initView();
				m_fetterCfg = value;

				Texture tex = AssetManager.Instance.LoadRes(m_fetterCfg.iconPath, typeof(Texture)) as Texture;
				if(tex != null)
				{
					buffIcon.mainTexture=tex;
				}
				else
				{
					GameDebug.LogError("佣兵羁绊不存在资源  path=" + m_fetterCfg.iconPath);
				}
			}
		}
	}
	
}
