/*
 * Shows one equipment slot in the equipment-fixing UI and reports clicks on it to a callback.
 * Awake creates the slot's data object and finds its child widgets, so the slot is usable only
 * after Awake has run. The owner calls either UpdateByNormalData or UpdateByExpData, depending on
 * the kind of equipment. Each of these first loads the slot data, then sets the upgrade arrow
 * (and, for experience items, the lock), and then calls updateItemView to draw the icon, frame,
 * stars and level. Selection, gray-out, name and red point are separate toggles that the owner
 * sets from outside.
 */
using System;
using UnityEngine;

public class FixEquipItem : MonoBehaviour
{
	/// <summary>
	/// 预制体路径
	/// </summary>
	public const string PAHT = "Assets/UIPrefab/MainCity/FixEquip/Part_FixEquipItem.prefab";

	private static GameObject m_Prefab;

	/// <summary>
	/// Created in init during Awake, so CfgId, Index, EquipCfg and ItemData read from it and are
	/// never null after Awake.
	/// </summary>
	private FixEquipItemData m_ItemData;
	private Action<FixEquipItem> m_ItemClickEvent;

	/// <summary>
	/// Set only by UpdateByExpData from the open-level check; it decides whether the lock or the
	/// level label is shown.
	/// </summary>
	private bool m_IsLock = false;

	/// <summary>
	/// UI控件
	/// </summary>
	private Transform m_SelectMark;
	private UITexture m_Icon;
	private UISprite m_QualityFrame;
	private UITable m_StarTable;
	private UILabel m_LevelLabel;
	private GameObject m_RedPoint;
	private UILabel m_Desc;
	private GameObject m_Arrow;
	private GameObject m_Lock;

	/// <summary>
	/// 预制体
	/// </summary>
	public static string Prefab
	{
		get { return PAHT; }
	}

	/// <summary>
	/// 配置表id
	/// </summary>
	public string CfgId
	{
		get { return m_ItemData.CfgId; }
	}
	
	/// <summary>
	/// 索引
	/// </summary>
	public int Index
	{
		get { return m_ItemData.Index; }
	}

	/// <summary>
	/// 装备配置数据
	/// </summary>
	public FixEquipCfg EquipCfg
	{
		get { return m_ItemData.EquipCfg; }
	}

	/// <summary>
	/// Item数据
	/// </summary>
	public FixEquipItemData ItemData
	{
		get { return m_ItemData; }
	}
	
	/// <summary>
	/// init must run before bindElements, so the data object exists before any click callback can
	/// read it.
	/// </summary>
	private void Awake()
	{
		init();
		bindElements();
	}

	/// <summary>
	/// 初始化
	/// </summary>
	private void init()
	{
		m_ItemData = new FixEquipItemData();
	}

	/// <summary>
	/// 绑定控件
	/// </summary>
	private void bindElements()
	{
		m_SelectMark = transform.Find("xuanzhong");
		m_Icon = transform.Find("icon").GetComponent<UITexture>();
		m_QualityFrame = transform.Find("Sprite").GetComponent<UISprite>();
		m_StarTable = transform.Find("Table").GetComponent<UITable>();
		m_LevelLabel = transform.Find("Label").GetComponent<UILabel>();
		m_RedPoint = transform.Find("HotPoint").gameObject;
		m_Desc = transform.Find("desc").gameObject.GetComponent<UILabel>();
		m_Arrow = transform.Find("Arrow").gameObject;
		m_Lock = transform.Find("lock").gameObject;
		
		//添加点击监听
		UIEventListener.Get(this.gameObject).onClick = onItemClick;
	}
	
	/// <summary>
	/// 设置红点显示
	/// </summary>
	/// <param name="isShow"></param>
	public void SetRedPointState(bool isShow)
	{
		m_RedPoint.SetActive(isShow);
	}

	/// <summary>
	/// 设置点击事件
	/// </summary>
	/// <param name="clickEvent">点击事件回调</param>
	public void SetItemClickEvent(Action<FixEquipItem> clickEvent)
	{
		m_ItemClickEvent = clickEvent;
	}

	/// <summary>
	/// 通过普通数据刷新
	/// </summary>
	/// <param name="dataItem">数据</param>
	/// <param name="index">索引</param>
	public void UpdateByNormalData(FixNormEquipDataItem dataItem, int index)
	{
		m_ItemData.UpdateByNormData(dataItem,index);
		
		// The cost is looked up for the item's current level, so it is the price of the next
		// upgrade; this reads m_ItemData, which the line above has just refreshed.
		var costCfg = FixEquipMainData.Instance.NormCostData.GetLevelCostCfg(m_ItemData.EquipCfg.LevelCostPlanId, m_ItemData.CurrentLevel);

		// Cost type 0 is checked against special item id 1, and any other cost type against id 2.
		// The arrow shows only when that amount is affordable and the item is not at max level;
		// otherwise it is hidden.
		if (ItemUtils.IsEnoughMoney((eSpecialItemId)(costCfg.costType == 0 ? 1 : 2), costCfg.costCount) &&
		    !m_ItemData.IsReachMaxLv)
		{
			m_Arrow.SetActive(true);
		}
		else
		{
			m_Arrow.SetActive(false);
		}
		
		updateItemView();
	}

	/// <summary>
	/// 通过经验数据刷新
	/// </summary>
	/// <param name="dataItem">数据</param>
	/// <param name="index">索引</param>
	public void UpdateByExpData(FixExpEquipDataItem dataItem, int index)
	{
		m_ItemData.UpdateByExpData(dataItem, index);

		// The slot at index 4 is gated by the FIX_EXP_LEFT open level, and every other index by
		// FIX_EXP_RIGHT; passing false to CheckOpenIsTips asks for the check without a tip.
		if (index == 4)
		{
			m_IsLock = !OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.FIX_EXP_LEFT, false);
		}
		else
		{
			m_IsLock = !OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.FIX_EXP_RIGHT, false);
		}

		if (!m_IsLock)
		{
			m_Lock.SetActive(false);
			m_LevelLabel.gameObject.SetActive(true);

			// The arrow shows when at least one owned item has this slot's consume type and the
			// level is below max.
			var list = NSGameData.GameData.Instance.GetItemDataByConsumeType(m_ItemData.ConsumeItemType);

			if (list.Count > 0 && m_ItemData.IsReachMaxLv == false)
			{
				m_Arrow.SetActive(true);
			}
			else
			{
				m_Arrow.SetActive(false);
			}
		}
		else
		{
			// While locked, the arrow is not touched, so it keeps whatever state an earlier
			// refresh gave it.
			m_Lock.SetActive(true);
			m_LevelLabel.gameObject.SetActive(false);
		}
		//主体显示
		updateItemView();
	}

	/// <summary>
	/// 更新UI
	/// </summary>
	private void updateItemView()
	{
		//刷新主图标
		GameUtil.LoadHeadIcon(m_Icon, m_ItemData.IconPath);
		//刷新背景
		m_QualityFrame.spriteName = SpriteUtil.GetGoodsQuality(m_ItemData.Quality);
		//刷新星星
		for (int i = 0; i < m_StarTable.transform.childCount; i++)
		{
			// Child i is shown only when Star > i; for example, Star 3 with five star children
			// shows the first three and hides the other two.
			m_StarTable.transform.GetChild(i).gameObject.SetActive(m_ItemData.Star > i);
		}
		// Asks the UITable to lay out its children again, so the visible stars close up after some
		// are hidden.
		m_StarTable.repositionNow = true;
		//刷新等级
		m_LevelLabel.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("444").Text, m_ItemData.CurrentLevel);
	}

	/// <summary>
	/// 取消选择
	/// </summary>
	public void CancelSelect()
	{
		// Both select methods change the mark only when its state differs, so calling them again
		// does nothing.
		if (m_SelectMark.gameObject.activeSelf)
		{
			m_SelectMark.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// 选择
	/// </summary>
	public void SelectItem()
	{
		if (!m_SelectMark.gameObject.activeSelf)
		{
			m_SelectMark.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// 设置置灰
	/// </summary>
	/// <param name="isGray"></param>
	public void GrayItem(bool isGray)
	{
		GameUtil.GrayTexture(m_Icon, isGray);
	}

	/// <summary>
	/// 显示名字
	/// </summary>
	public void ShowName()
	{
		m_Desc.gameObject.SetActive(true);
		m_Desc.text = m_ItemData.Name;
	}
	
	/// <summary>
	/// 点击事件
	/// </summary>
	/// <param name="go"></param>
	protected void onItemClick(GameObject go)
	{
		// Passes this slot to the callback; if no callback was set through SetItemClickEvent, the
		// click is ignored.
		if (m_ItemClickEvent != null)
		{
			m_ItemClickEvent(this);
		}
	}
}
