/*
 * Controls the currency-based equipment upgrade panel, showing the cost of the next level and of
 * upgrading to max level. It also wires the two upgrade buttons to handlers supplied by the
 * caller. BindElements must run before the other methods. UpdateView picks gold or diamond icons
 * from the level's cost type and switches between the upgrade layout and a full-level tip.
 */
using UnityEngine;

public class FixNormEquipControlPanel
{
    private GameObject		m_Root;
	private UILabel			m_AllUpgradeCost;
	private UILabel			m_UpgradeCost;
	private UIButton		m_UpgradeButton;
	private UIButton		m_UpgradeToMaxButton;
	
	private UISprite		m_MaxCostIcon;
	private UISprite		m_CostIcon;
	
	private GameObject		m_LvCostRoot;
	private GameObject		m_MaxCostRoot;

	private GameObject		m_FullLvTips;
	
	public void BindElements(GameObject root)
	{
		m_Root					= root;
		m_MaxCostRoot			= m_Root.transform.Find("StrengthenGold").gameObject;
		m_AllUpgradeCost		= m_MaxCostRoot.transform.Find("number").GetComponent<UILabel>();
		m_MaxCostIcon			= m_MaxCostRoot.transform.Find("icon").GetComponent<UISprite>();
		
		m_UpgradeButton			= m_Root.transform.Find("Btn_Strengthen").GetComponent<UIButton>();
		m_UpgradeToMaxButton	= m_Root.transform.Find("Btn_OneKey").GetComponent<UIButton>();

		m_LvCostRoot			= m_Root.transform.Find("OnkeyGold").gameObject;
		m_UpgradeCost			= m_LvCostRoot.transform.Find("number").GetComponent<UILabel>();
		m_CostIcon				= m_LvCostRoot.transform.Find("icon").GetComponent<UISprite>();
		
		m_FullLvTips			= m_Root.transform.Find("Tips").gameObject;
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

	/// <summary>
	/// The caller supplies both handlers; the panel only forwards the button clicks.
	/// </summary>
	public void SetUpgradeClick(EventDelegate.Callback upgradeClick, EventDelegate.Callback allUpgradeClick)
	{
		GameFramework.UIUtility.SetButtonEventDelegate(m_UpgradeButton, upgradeClick);
		GameFramework.UIUtility.SetButtonEventDelegate(m_UpgradeToMaxButton, allUpgradeClick);
	}

    public void UpdateView(FixEquipItemData itemData)
    {
		FixNormEquipLevelCost equipCost		= FixEquipMainData.Instance.NormCostData.GetLevelCostCfg(itemData.EquipCfg.LevelCostPlanId, itemData.CurrentLevel);
		int cost							= 0;
		// With no cost config for the current level, labels and icons keep their previous
		// contents.
		if (equipCost != null)
		{
			cost	= equipCost.costCount;
			// Cost type 0 means gold and any other value means diamonds. The total to max comes
			// from the same plan, from the current level to MaxLevel.
			if (equipCost.costType == 0)
			{
				m_MaxCostIcon.spriteName = "ect_gold";
				m_CostIcon.spriteName = "ect_gold";
				CurrencyUtil.SetCoinNumDisplay(m_UpgradeCost, cost);
				CurrencyUtil.SetCoinNumDisplay(m_AllUpgradeCost, FixEquipMainData.Instance.NormCostData.GetAmountCostByPlanId(itemData.EquipCfg.LevelCostPlanId, itemData.CurrentLevel, itemData.MaxLevel));
			} else
			{
				m_MaxCostIcon.spriteName = "ect_diamonds";
				m_CostIcon.spriteName = "ect_diamonds";
				CurrencyUtil.SetDiamondNumDisplay(m_UpgradeCost, cost);
				CurrencyUtil.SetDiamondNumDisplay(m_AllUpgradeCost, FixEquipMainData.Instance.NormCostData.GetAmountCostByPlanId(itemData.EquipCfg.LevelCostPlanId, itemData.CurrentLevel, itemData.MaxLevel));
			}
		}

		// The layout depends only on level, not on whether a cost config was found.
		if (itemData.CurrentLevel < itemData.MaxLevel)
		{
			activeLvUpgradeStatus();
		} else
		{
			maxLvStatus();
		}
    }

	/// <summary>
	/// Updates both labels with the coin formatter regardless of cost type, and leaves icons and
	/// layout unchanged.
	/// </summary>
	public void RefreshCost(FixEquipItemData itemData)
	{
		FixNormEquipLevelCost equipCost		= FixEquipMainData.Instance.NormCostData.GetLevelCostCfg(itemData.EquipCfg.LevelCostPlanId, itemData.CurrentLevel);
		int cost							= 0;
		if (equipCost != null)
		{
			cost	= equipCost.costCount;
			CurrencyUtil.SetCoinNumDisplay(m_UpgradeCost, cost);
			CurrencyUtil.SetCoinNumDisplay(m_AllUpgradeCost, FixEquipMainData.Instance.NormCostData.GetAmountCostByPlanId(itemData.EquipCfg.LevelCostPlanId, itemData.CurrentLevel, itemData.MaxLevel));
		}
	}

	/// <summary>
	/// Hides the one-key button and both cost rows, while the single upgrade button stays as it
	/// was.
	/// </summary>
	private void maxLvStatus()
	{
		m_UpgradeToMaxButton.gameObject.SetActive(false);
		m_MaxCostRoot.SetActive(false);
		m_LvCostRoot.SetActive(false);
		m_FullLvTips.SetActive(true);
	}

	/// <summary>
	/// Turns the max-level elements back on, setting each active only when needed, and hides the
	/// full-level tip.
	/// </summary>
	private void activeLvUpgradeStatus()
	{
		if (m_UpgradeToMaxButton.gameObject.activeSelf == false)
		{
			m_UpgradeToMaxButton.gameObject.SetActive(true);
		}
		if (m_MaxCostRoot.activeSelf == false)
		{
			m_MaxCostRoot.SetActive(true);
		}
		if (m_LvCostRoot.activeSelf == false)
		{
			m_LvCostRoot.SetActive(true);
		}
		m_FullLvTips.SetActive(false);
	}
}
