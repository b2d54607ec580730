/*
 * Drives one consume slot of the equipment upgrade screen in two modes. In the first, an exp slot
 * starts empty with an add mark and fills with a chosen consumable and count. In the second, an
 * awaken slot shows owned against needed count for a fixed item. Init creates the ConsumeItemData
 * and binds child references once, guarded by the null check, so Awake and explicit calls don't
 * repeat it. Callers read ItemId, Count and Exp through the ItemData object the slot keeps
 * updating.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConsumeSimpleItem : MonoBehaviour 
{
	public  const string PAHT = "Assets/UIPrefab/MainCity/FixEquip/Part_FixEquipItem.prefab";
	private static GameObject m_Prefab;

	private int					m_Index;
	private int					m_ItemModelId;
	private int					m_ItemCount;
	private int					m_ItemNeedCount;
	private ConsumeItemData		m_ItemData;

	private System.Action<FixEquipItem>		m_ItemClickEvent;
	private Transform 							m_SelectMark;
	private UITexture 							m_Icon;
	private UITable								m_StarTable;
	private UILabel 							m_LevelLabel;
	private UILabel 							m_SpendCount;
	private GameObject							m_AddMark;
	private UISprite							m_QualityFrame;
	
	public static string Prefab { get { return PAHT; } }
	public int Index { get { return m_Index; } }
	public ConsumeItemData ItemData { get { return m_ItemData; } }

	private void Awake()
	{
		Init();
	}

	public void Init()
	{
		if (m_ItemData == null)
		{
			m_ItemData = new ConsumeItemData();
			bindElements();
		}
	}

	private void bindElements()
	{
		m_SelectMark = transform.Find("xuanzhong");
		m_Icon = transform.Find("icon").GetComponent<UITexture>();
		m_StarTable = transform.Find("Table").GetComponent<UITable>();
		m_LevelLabel = transform.Find("Label").GetComponent<UILabel>();
		m_AddMark = transform.Find("add").gameObject;
		m_SpendCount = transform.Find("number").GetComponent<UILabel>();
		m_QualityFrame = transform.Find("Sprite").GetComponent<UISprite>();
	}
	
	/// <summary>
	/// Resets the slot to empty: only the add mark shows, and item id, count and exp go to zero.
	/// The consume type decides which items a later click lists, and the click is rewired to the
	/// selection flow.
	/// </summary>
	public void InitView(int index, int comsumeType)
	{
		UIEventListener.Get(this.gameObject).onClick = onItemClick;
		m_Index = index;
		m_SelectMark.gameObject.SetActive(false);
		m_LevelLabel.gameObject.SetActive(false);
		m_Icon.gameObject.SetActive(false);
		m_StarTable.gameObject.SetActive(false);
		m_SpendCount.gameObject.SetActive(false);
		m_AddMark.SetActive(true);
		m_QualityFrame.gameObject.SetActive(false);
		m_ItemData.ItemId = 0;
		m_ItemData.Count = 0;
		m_ItemData.Exp = 0;
		m_ItemData.ConsumeType = comsumeType;
		m_ItemModelId = 0;
		m_ItemCount = 0;
	}
	
	/// <summary>
	/// Switches the click to the gain lookup and shows owned/needed, so 3 owned of 5 needed reads
	/// 3/5. If no config is found, the owned count and model id keep whatever they held before.
	/// </summary>
	public void InitViewForAwaken(int itemId, int needCount)
	{
		Debug.Log(string.Format("[ConsumeSimpleItem] InitViewForAwaken, id : {0}, count : {1}", itemId, needCount));
		UIEventListener.Get(this.gameObject).onClick	= onItemGainCheckClick;
		m_SelectMark.gameObject.SetActive(false);
		m_LevelLabel.gameObject.SetActive(false);
		m_Icon.gameObject.SetActive(true);
		m_StarTable.gameObject.SetActive(false);
		m_SpendCount.gameObject.SetActive(true);
		m_AddMark.SetActive(false);
		
		BaseItemCfg itemCfg					= ItemCfgHelper.instance.GetConfig(itemId);
		if (itemCfg != null)
		{
			m_ItemModelId	= itemCfg.id;
			GameUtil.LoadHeadIcon(m_Icon, itemCfg.icon, ViewID.Invaild);
			m_QualityFrame.gameObject.SetActive(true);
			m_QualityFrame.spriteName = SpriteUtil.GetGoodsQuality(itemCfg.quality);
			m_ItemCount		= NSGameData.GameData.Instance.GetItemCountByModelId(itemCfg.id);
		}
		m_ItemNeedCount		= needCount;
		m_SpendCount.text	= string.Format("{0}/{1}", m_ItemCount, needCount);
	}

	public void UpdateView(int itemId, int count)
	{
		// Counts below one leave the slot unchanged. Icon and frame reload only when the item id
		// changes. Exp is count times the config value, so 3 items worth 100 each give 300.
		if (count < 1)
		{
			return ;
		}
		
		ConsumeCfg cfg = ItemCfgHelper.instance.GetConfig(itemId) as ConsumeCfg;
		if (m_ItemData.ItemId != itemId)
		{
			m_ItemData.ItemId = itemId;
			m_AddMark.SetActive(false);
			m_Icon.gameObject.SetActive(true);
			m_SpendCount.gameObject.SetActive(true);
			GameUtil.LoadHeadIcon(m_Icon, cfg.icon, ViewID.Invaild);
			m_QualityFrame.gameObject.SetActive(true);
			m_QualityFrame.spriteName = SpriteUtil.GetGoodsQuality(cfg.quality);
		}
		
		m_ItemData.Count				= count;
		m_ItemData.Exp					= count * cfg.value;
		m_SpendCount.text = count.ToString();
	}
	
	/// <summary>
	/// Callback from the consume list; picking an item always sets the slot's count to one.
	/// </summary>
	private void OnConsumeItemSelect(int itemId)
	{
		UpdateView(itemId, 1);
	}
	
	/// <summary>
	/// When items of this slot's consume type are owned, this opens the consume list. Otherwise it
	/// looks up the type in the public data config and passes that entry's value to the gain view.
	/// </summary>
	protected void onItemClick(GameObject go)
	{
		List<tagItemData> itemList					= NSGameData.GameData.Instance.GetItemDataByConsumeType(m_ItemData.ConsumeType);
		Debug.Log(string.Format("[ConsumeSimpleItem] onItemClick, index : {0}, comsumeType : {1}, cur has count : {2}", m_Index, m_ItemData.ConsumeType, itemList.Count));
		if (itemList.Count > 0)
		{
			FixConsumeListView view				= FixConsumeListView.Show(m_ItemData.ConsumeType);
			view.SetItemSelectEvent(OnConsumeItemSelect);
		} else 
		{
			PublicDataCfg publicCfg					= ICfgHelper<PublicDataCfgHelper, PublicDataCfg>.instance.GetConfig(m_ItemData.ConsumeType);
			Debug.Log(string.Format("[ConsumeSimpleItem] onItemClick, need item : {0}", publicCfg.value));
			CopySweepItemInfo.Clear();
	        ItemGainLogic.Show(publicCfg.value, 0);
		}
	}
	
	protected void onItemGainCheckClick(GameObject go)
	{
		ItemGainLogic.Show(m_ItemModelId, 0);
		CopySweepItemInfo.Clear();
	}
}
