/*
 * Shows one consumable item entry with its icon, quality frame, name, exp value and owned count,
 * and reports its model id to a registered callback when clicked. CreateConsumeItem takes an
 * instance from the common pool. It binds child references only when the component has to be
 * added, so a pooled object that already carries the component keeps its earlier bindings and
 * click handler.
 */
using UnityEngine;

public class ConsumeItem : MonoBehaviour 
{
	public  const string PAHT = "Assets/UIPrefab/MainCity/FixEquip/Part_FixEquipGoodsItems.prefab";
	private static GameObject m_Prefab;

	private int m_ItemId;

	private System.Action<int>		m_ItemClickEvent;
	private Transform 				m_SelectMark;
	private UITexture 				m_Icon;
	private UILabel 				m_Name;
	private UILabel 				m_Exp;
	private UILabel 				m_Count;
	private UISprite				m_QualityFrame;
	
	public int ItemId { get { return m_ItemId; } }
	
	public static ConsumeItem CreateConsumeItem(GameObject parent)
	{
		GameObject go = GameFramework.Pools.CreateFromCommonPool(PAHT, parent, true);
		ConsumeItem resItem = go.GetComponent<ConsumeItem>();
		if (!resItem)
		{
			resItem = go.AddComponent<ConsumeItem>();
			resItem.bindElements();
		}
		return resItem;
	}

	private void bindElements()
	{
		m_Icon = transform.Find("head/icon").GetComponent<UITexture>();
		m_QualityFrame = transform.Find("head/kuang").GetComponent<UISprite>();
		m_Name = transform.Find("Expname").GetComponent<UILabel>();
		m_Exp = transform.Find("Exp/num").GetComponent<UILabel>();
		m_Count = transform.Find("head/number").GetComponent<UILabel>();
		UIEventListener.Get(this.gameObject).onClick = OnItemClick;
	}
	
	/// <summary>
	/// The config is cast to ConsumeCfg, so the model id is expected to belong to a consumable. The
	/// stored model id is what later clicks report.
	/// </summary>
	public void UpdateView(tagItemData data)
	{
		ConsumeCfg cfg = ItemCfgHelper.instance.GetConfig(data.modelId) as ConsumeCfg;
		GameUtil.LoadHeadIcon(m_Icon, cfg.icon, ViewID.Invaild);
		m_QualityFrame.spriteName = SpriteUtil.GetGoodsQuality(cfg.quality);
		
		m_Name.text = cfg.name;
		m_Exp.text = string.Format("+{0}", cfg.value);
		m_Count.text = data.count.ToString();
		m_ItemId = data.modelId;
	}
	
	public void SetItemClickEvent(System.Action<int> clickEvent)
	{
		m_ItemClickEvent = clickEvent;
	}

	/// <summary>
	/// Clicks that happen before SetItemClickEvent has supplied a callback do nothing.
	/// </summary>
	private void OnItemClick(GameObject go)
	{
		if (m_ItemClickEvent != null)
		{
			m_ItemClickEvent(m_ItemId);
		}
	}
}
