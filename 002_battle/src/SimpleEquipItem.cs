/*
 * Shows an equipment head with an icon, a name, a quality frame and optional stars. There is no
 * Awake, so the owner must call BindElements before UpdateView or ShowStar.
 */
using UnityEngine;

public class SimpleEquipItem : MonoBehaviour
{
	public const string PAHT = "Assets/UIPrefab/MainCity/FixEquip/Part_FixEquipHead.prefab";
	
	private static string m_Prefab;
	public static string Prefab
	{
		get { return PAHT; }
	}
	
	private UITexture m_Icon;
	private UISprite m_QualityFrame;
	private UILabel m_Name;
	private UITable m_StarTable;

	public void BindElements()
	{
		m_Icon = transform.Find("icon").GetComponent<UITexture>();
		m_Name = transform.Find("name").GetComponent<UILabel>();
		m_QualityFrame = transform.Find("kuang").GetComponent<UISprite>();
		m_StarTable = transform.Find("Table").GetComponent<UITable>();
	}

	public void UpdateView(string iconPath, string name, int quality)
	{
		GameUtil.LoadHeadIcon(m_Icon, iconPath);
		m_Name.text = name;
		m_QualityFrame.spriteName = SpriteUtil.GetGoodsQuality(quality);
	}

	/// <summary>
	/// Shows the star table and turns on child i only when star &gt; i; for example, star 2 shows
	/// the first two children. It then asks the table to lay out again.
	/// </summary>
	public void ShowStar(int star)
	{
		m_StarTable.gameObject.SetActive(true);
		for (int i = 0; i < m_StarTable.transform.childCount; i++)
		{
			m_StarTable.transform.GetChild(i).gameObject.SetActive(star > i);
		}
		m_StarTable.repositionNow = true;
	}
}
