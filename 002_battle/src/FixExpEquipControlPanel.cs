/*
 * Controls the exp-based equipment upgrade panel: a row of consume slots, an exp progress bar and
 * the coin cost. After BindElements, UpdateView stores the equipment data, builds or resets the
 * slots and shows current exp against the level requirement. RefreshPanelView sums the slots' exp
 * into the item data and recomputes the cost. Quick add fills slots with items chosen for the exp
 * missing up to max level. The upgrade button sends the filled slots after a cost check.
 */
using UnityEngine;
using System.Collections.Generic;

public class FixExpEquipControlPanel
{
	/// <summary>
	/// Slots are created once per panel with this count and are reused afterward.
	/// </summary>
	private const int Consume_SLOT_SIZE = 4;

	private GameObject				m_Root;
	private UIProgressBar			m_ExpProgress;
	private UILabel					m_ExpSpendStatus;
	private UILabel					m_Cost;
	private UIButton				m_UpgradeButton;
	private UIButton				m_QuickAddButton;
	private UIGrid					m_SpendItemsGrid;

	private FixEquipItemData		m_ItemData;
	private List<ConsumeSimpleItem>	m_ConsumeItemList			= new List<ConsumeSimpleItem>();
	/// <summary>
	/// Exp needed for the current level; it is set in UpdateView and used as the progress bar's
	/// denominator.
	/// </summary>
	private int						m_CurLvNeedExp;
	/// <summary>
	/// Coin cost of the added exp, computed in RefreshPanelView and checked before an upgrade is
	/// sent.
	/// </summary>
	private int						m_CurCostCoin;

	public void BindElements(GameObject root)
	{
		m_Root				= root;
		
		m_ExpProgress		= m_Root.transform.Find("Exp_icon/pro").GetComponent<UIProgressBar>();
		m_ExpSpendStatus	= m_Root.transform.Find("Exp_icon/exp").GetComponent<UILabel>();
		m_Cost				= m_Root.transform.Find("bottem/SpeedGold/number").GetComponent<UILabel>();
		m_SpendItemsGrid	= m_Root.transform.Find("Grid").GetComponent<UIGrid>();
		m_UpgradeButton		= m_Root.transform.Find("bottem/Btn_Strengthen").GetComponent<UIButton>();
		m_QuickAddButton	= m_Root.transform.Find("bottem/Btn_FastAdd").GetComponent<UIButton>();
		
		GameFramework.UIUtility.SetButtonEventDelegate(m_UpgradeButton, onItemUpgradeClick);
		GameFramework.UIUtility.SetButtonEventDelegate(m_QuickAddButton, onQuickAddClick);
	}

	private void initConsumeItems()
	{
		// The first call clears the shared consume list, creates the slots from the FixEquipItem
		// prefab and registers each slot's data there. Later calls only reset the existing slots,
		// so the shared list keeps holding the same data objects.
		if (m_ConsumeItemList.Count == 0)
		{
			FixEquipMainData.Instance.CleanCurConsumeItemList();

			for (int i = 0; i < Consume_SLOT_SIZE; i++) 
			{
				GameObject prefab = GameFramework.UIPoolManager.Instance.GetUIPrefab(FixEquipItem.Prefab, ViewID.UIFixEquip);
				ConsumeSimpleItem resItem = GameFramework.UIUtility.AddChildToTarget(m_SpendItemsGrid.gameObject, prefab).AddComponent<ConsumeSimpleItem>();
				resItem.Init();
				resItem.InitView(i, m_ItemData.ConsumeItemType);
				m_ConsumeItemList.Add(resItem);
				FixEquipMainData.Instance.AddConsumeItemData(resItem.ItemData);
			}
		} else {
			for (int i = 0; i < m_ConsumeItemList.Count; i++) 
			{
				m_ConsumeItemList[i].InitView(i, m_ItemData.ConsumeItemType);
			}
		}
		m_SpendItemsGrid.repositionNow = true;
	}

	public void Show()
	{
		if (m_Root.activeSelf == false)
		{
			m_Root.SetActive(true);
		}
	}

	public void Hide()
	{
		if (m_Root.activeSelf)
		{
			m_Root.SetActive(false);
		}
	}

	public void SetUpgradeClick(EventDelegate.Callback upgradeClick)
	{
	}

	public void UpdateView(FixEquipItemData itemData)
	{
		m_ItemData		= itemData;
		// Drops exp added by the previous selection before the slots are reset.
		m_ItemData.CleanAddExp();

		m_CurLvNeedExp	= FixEquipMainData.Instance.ExpCostData.GetLvExpByPlanId(itemData.EquipCfg.LevelCostPlanId, itemData.CurrentLevel);
		m_Cost.text		= "0";
		
		initConsumeItems();
        refreshExpProgress(itemData.Exp, m_CurLvNeedExp);
	}

	public void RefreshPanelView(FixEquipItemData itemData, int maxNeedExp)
	{
		m_ItemData = itemData;
		// Added exp is rebuilt from zero on each call, so repeated refreshes don't count twice.
		// Cost is added exp times CostPerExp, so 300 exp at 2 coins costs 600.
		m_ItemData.CleanAddExp();
		for (int i = 0; i < m_ConsumeItemList.Count; i++)
		{
			m_ItemData.PlusExp(m_ConsumeItemList[i].ItemData.Exp);
		}
		int totalAddExp = m_ItemData.AddExp;
		m_CurCostCoin	= totalAddExp * m_ItemData.EquipCfg.CostPerExp;
		CurrencyUtil.SetCoinNumDisplay(m_Cost, m_CurCostCoin);
		refreshExpProgress(m_ItemData.Exp, m_CurLvNeedExp);
	}

	private void CleanAddedConsumItems()
	{
		m_ItemData.CleanAddExp();
		for (int i = 0; i < m_ConsumeItemList.Count; i++) 
		{
			m_ConsumeItemList[i].InitView(i, m_ItemData.ConsumeItemType);
		}
	}

    private void refreshExpProgress(int curExp, int needExp)
    {
        // Fill is curExp over needExp, so 50 of 200 fills a quarter of the bar.
        m_ExpProgress.value		= (float)curExp / (float)needExp;
        m_ExpSpendStatus.text	= string.Format("{0}/{1}", curExp, needExp);
    }

	/// <summary>
	/// Collects only slots with a positive count. With none, it shows the item-lack tip instead of
	/// sending.
	/// </summary>
	private void onItemUpgradeClick()
	{
		List<fixEquip.SelectItem> spendItems = new List<fixEquip.SelectItem>();
		for (int i = 0; i < m_ConsumeItemList.Count; i++) 
		{
			if (m_ConsumeItemList[i].ItemData.Count > 0)
			{
				fixEquip.SelectItem item = new fixEquip.SelectItem();
				item.modelId = m_ConsumeItemList[i].ItemData.ItemId;
				item.count = m_ConsumeItemList[i].ItemData.Count;
				spendItems.Add(item);
			}
		}
		Debug.Log(string.Format("[FixExpEquipControlPanel] onItemUpgradeClick, spendItems : {0}", spendItems.Count));
		if (spendItems.Count > 0)
		{
			if (FixEquipMainLogic.Instance.CheckExpItemCanUpdate(m_ItemData, m_CurCostCoin))
			{
				FixEquipMainLogic.Instance.SendExpUpgrade(m_ItemData, spendItems);
			}
		} else 
		{
			UIMsgTips.ShowText(ChineseCfgHelper.instance.GetString("FIXEQUIP_LEVELUP_ITEMLACK"));
		}
	}

	/// <summary>
	/// Refuses at max level and empties the slots if exp was already added. It then requests items
	/// covering the exp still missing to max level, so 1000 to max minus 250 held asks for 750.
	/// </summary>
	private void onQuickAddClick()
	{
		if (m_ItemData.IsReachMaxLv)
		{
			UIMsgTips.ShowText(ChineseCfgHelper.instance.GetString("FIXEQUIP_QUICKADD_LEVELCAP"));
			return ;
		}
		if (m_ItemData.IsAddExp)
		{
			CleanAddedConsumItems();
		}
		int levelExp = FixEquipMainData.Instance.ExpCostData.GetLvExpToMax(m_ItemData.EquipCfg.LevelCostPlanId, m_ItemData.CurrentLevel, m_ItemData.MaxLevel);
		//缺少的经验
		levelExp -= m_ItemData.Exp;
		List<int> items;
		List<int> counts;
		FixEquipMainLogic.Instance.GetConsumeItemListForExp(levelExp, m_ItemData.ConsumeItemType, out items, out counts);
		Debug.Log(string.Format("[FixExpEquipControlPanel] onQuickAddClick, item:{0}, curLv:{1}, maxLv{2} need maxExp:{3}", m_ItemData.ID, m_ItemData.CurrentLevel, m_ItemData.MaxLevel, levelExp));
		if (items.Count > 0)
		{
			for (int i = 0; i < items.Count; i++) 
			{
				// Only as many items as there are slots are applied; extra entries are dropped.
				if (i < m_ConsumeItemList.Count)
				{
					Debug.Log(string.Format("FixExpEquipControlPanel Add item:{0}, count:{1}", items[i], counts[i]));
					m_ConsumeItemList[i].UpdateView(items[i], counts[i]);
				} else 
				{
					break;
				}
			}
			
			RefreshPanelView(m_ItemData, levelExp);
		} else 
		{
			UIMsgTips.ShowText(ChineseCfgHelper.instance.GetString("FIXEQUIP_QUICKADD_ITEMLACK"));
		}
	}

	/// <summary>
	/// Destroys the slot objects and empties the list, so the next initConsumeItems builds fresh
	/// slots.
	/// </summary>
	public void OnDestroy()
	{
		if (m_ConsumeItemList.Count > 0)
		{
			for(int i = 0; i < m_ConsumeItemList.Count; i++)
			{
				GameObject.Destroy(m_ConsumeItemList[i].gameObject);
			}
			m_ConsumeItemList.Clear();
		}
	}
}
