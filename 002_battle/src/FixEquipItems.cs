/*
 * Drives three equipment UI panels. The awaken panel compares an item's current star with the next
 * one and lists the costs. The advance panel lists quality-upgrade costs and a gold or diamond
 * price. The describe panel shows a single item and animates level-ups. Each panel's BindElements
 * runs first and caches widgets found by fixed paths under a root; later UpdateView calls read a
 * FixEquipItemData and redraw. The awaken panel owns a describe panel and switches to it at max
 * star, and both cost panels turn "id:count;id:count" strings into ConsumeSimpleItem rows that are
 * created once, reused or hidden, and destroyed in OnDestroy.
 */
using GameFramework;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the next-star awakening for one item: before and after columns with icon, stars, level,
/// quality frame and up to two attributes, plus up to CONSUME_SIZE cost rows. At max star it hides
/// all of these and shows the nested FixEquipDescribe instead.
/// </summary>
public class AwakenControlPanel
{
    /// <summary>
    /// Number of cost rows drawn; entries past the second in the cost string are ignored.
    /// </summary>
    private const int CONSUME_SIZE = 2;
    /// <summary>
    /// Title background tint for the AwakenAttr sprite; GetColorBySpriteName chooses among the
    /// three tints.
    /// </summary>
    private static Color m_GreanBg = new Color(145.0f / 255.0f, 1.0f, 0.0f);  // #91FF00
    private static Color m_BlueBg = new Color(0.0f, 181.0f / 255.0f, 1.0f);  // #00B5FF
    private static Color m_OrangeBg = new Color(1.0f, 153.0f / 255.0f, 0.0f);  // #FF9900
    private GameObject m_Root;
    private UITexture m_CurIcon;
    private UILabel m_CurName;
    private UILabel[] m_CurAttrDesc;
    private Transform m_CurStarParent;
    private UILabel m_CurLevel;
    private UISprite m_CurQualityFrame;
    private UILabel m_NextName;
    private UITexture m_NextIcon;
    private UILabel[] m_NextAttrDesc;
    private Transform m_NextStarParent;
    private UILabel m_NextLevel;
    private UISprite m_NextQualityFrame;
    private UIGrid m_ConsumeGrid;
    private UIButton m_AwakenButton;
    /// <summary>
    /// Cost rows are created on demand and reused across updates. Row i always shows the i-th cost
    /// entry, and rows beyond the current entry count are hidden rather than removed.
    /// </summary>
    private List<ConsumeSimpleItem> m_ConsumeItemList = new List<ConsumeSimpleItem>();
    private UIButton m_StarLvDownButton;
    private UILabel m_AwakenTitle;
    private UILabel m_AwakenContent;
    private GameObject m_ProcessRoot;
    /// <summary>
    /// Shown instead of the before/after columns once the item is at max star.
    /// </summary>
    private FixEquipDescribe m_AwakenDesc;
    private GameObject m_AwakenCtrlRoot;
    private GameObject m_RedPoint;
    private UISprite m_AwakeImageTitle;
    private UISprite m_TitleBg_1;
    private UISprite m_TitleBg_2;

    /// <summary>
    /// Caches every widget by path, so it has to run before any other call; a missing path makes
    /// Find return null and the chained call throws. Attribute labels start hidden and only appear
    /// once updateItemProperty fills them.
    /// </summary>
    public void BindElements(GameObject root)
    {
        m_Root = root;

        m_ProcessRoot = m_Root.transform.Find("ArtifactDeatils").gameObject;

        m_CurIcon = m_ProcessRoot.transform.Find("Before/AritfactIcon/icon").GetComponent<UITexture>();
        m_CurName = m_ProcessRoot.transform.Find("Before/AritfactName").GetComponent<UILabel>();
        m_CurAttrDesc = new UILabel[2];
        m_CurAttrDesc[0] = m_ProcessRoot.transform.Find("Before/AttributeBefore/Attribute1").GetComponent<UILabel>();
        m_CurAttrDesc[0].gameObject.SetActive(false);
        m_CurAttrDesc[1] = m_ProcessRoot.transform.Find("Before/AttributeBefore/Attribute2").GetComponent<UILabel>();
        m_CurAttrDesc[1].gameObject.SetActive(false);
        m_CurStarParent = m_ProcessRoot.transform.Find("Before/AritfactIcon/Table");
        m_CurLevel = m_ProcessRoot.transform.Find("Before/AritfactIcon/Level").GetComponent<UILabel>();
        m_CurQualityFrame = m_ProcessRoot.transform.Find("Before/AritfactIcon/kuang").GetComponent<UISprite>();

        m_NextIcon = m_ProcessRoot.transform.Find("After/AritfactIcon/icon").GetComponent<UITexture>();
        m_NextName = m_ProcessRoot.transform.Find("After/AritfactName").GetComponent<UILabel>();
        m_NextAttrDesc = new UILabel[2];
        m_NextAttrDesc[0] = m_ProcessRoot.transform.Find("After/AttributeBefore/Attribute1").GetComponent<UILabel>();
        m_NextAttrDesc[0].gameObject.SetActive(false);
        m_NextAttrDesc[1] = m_ProcessRoot.transform.Find("After/AttributeBefore/Attribute2").GetComponent<UILabel>();
        m_NextAttrDesc[1].gameObject.SetActive(false);
        m_NextStarParent = m_ProcessRoot.transform.Find("After/AritfactIcon/Table");
        m_NextLevel = m_ProcessRoot.transform.Find("After/AritfactIcon/Level").GetComponent<UILabel>();
        m_NextQualityFrame = m_ProcessRoot.transform.Find("After/AritfactIcon/kuang").GetComponent<UISprite>();

        m_StarLvDownButton = m_Root.transform.Find("Describe/Btn_FallingStar").GetComponent<UIButton>();
        m_AwakenTitle = m_Root.transform.Find("Describe/Label").GetComponent<UILabel>();
        m_AwakenContent = m_Root.transform.Find("Describe/details").GetComponent<UILabel>();
        m_AwakeImageTitle = m_Root.transform.Find("Describe/AwakenPrompt/ZT").GetComponent<UISprite >();
        m_TitleBg_1 = m_Root.transform.Find("Describe/AwakenPrompt/LabelBg1").GetComponent<UISprite >();
        m_TitleBg_2 = m_Root.transform.Find("Describe/AwakenPrompt/LabelBg2").GetComponent<UISprite>();

        m_AwakenCtrlRoot = m_Root.transform.Find("AwakenSpeed").gameObject;
        m_ConsumeGrid = m_AwakenCtrlRoot.transform.Find("Grid").GetComponent<UIGrid>();
        m_AwakenButton = m_AwakenCtrlRoot.transform.Find("Btn_Awaken").GetComponent<UIButton>();
        m_RedPoint = m_AwakenCtrlRoot.transform.Find("Btn_Awaken/HotPoint").gameObject;

        // The describe sub-panel binds its own widgets under its own root.
        m_AwakenDesc = new FixEquipDescribe();
        m_AwakenDesc.BindElements(m_Root.transform.Find("AwakenDeatils").gameObject);
    }

    /// <summary>
    /// Wires the awaken and star-down buttons through UIUtility.
    /// </summary>
    public void SetButtonEvent(EventDelegate.Callback awakenClick, EventDelegate.Callback lvDownClick)
    {
        UIUtility.SetButtonEventDelegate(m_AwakenButton, awakenClick);
        UIUtility.SetButtonEventDelegate(m_StarLvDownButton, lvDownClick);
    }

    /// <summary>
    /// Picks a title background tint by exact, case-sensitive sprite name: AwakenAttr gives green,
    /// AwakenFetter gives blue, and any other name gives orange. Callers check for null or empty
    /// first, since calling Equals on null would throw.
    /// </summary>
    private Color GetColorBySpriteName(string name)
    {
        if (name.Equals("AwakenAttr"))
        {
            return m_GreanBg;
        }
        else if (name.Equals("AwakenFetter"))
        {
            return m_BlueBg;
        }
        else
        {
            return m_OrangeBg;
        }
    }

    /// <summary>
    /// At max star the describe sub-panel replaces the comparison and cost area; below max star the
    /// comparison is drawn. The title and description block is refreshed in both cases.
    /// </summary>
    public void UpdateView(FixEquipItemData itemData)
    {
        if (itemData.IsReachMaxStar)
        {
            updateAwakenDetail(itemData);
        }
        else
        {
            updateAwakenProcess(itemData);
        }
        updateDescribe(itemData);
    }

    /// <summary>
    /// Star 0 greys the star-down button and shows the before-awakening text and title. Any other
    /// star enables the button and shows the after-awakening text and title.
    /// </summary>
    private void updateDescribe(FixEquipItemData itemData)
    {
        m_AwakenTitle.text = itemData.EquipCfg.AwakenTitle;

        if (itemData.Star == 0)
        {
            GameUtil.GrayBtn(m_StarLvDownButton, true);
            m_AwakenContent.text = itemData.EquipCfg.AwakenBeforeDec;
            // The sprite is set and resized even when the name is empty; only the tint update is
            // skipped, so both backgrounds keep their previous color.
            m_AwakeImageTitle.spriteName = itemData.EquipCfg.AwakenBeforeTitle;
            m_AwakeImageTitle.MakePixelPerfect();
            if (string.IsNullOrEmpty(itemData.EquipCfg.AwakenBeforeTitle))
            {
                Debug.LogError("[AwakenControlPanel] to set TitleBg color error, AwakenBeforeTitle is null, id:" + itemData.EquipCfg.Id + ", name:" + 
                    itemData.EquipCfg.Name + ", awaken:" + itemData.EquipCfg.AwakenName);
            }
            else
            {
                m_TitleBg_1.color = GetColorBySpriteName(itemData.EquipCfg.AwakenBeforeTitle);
                m_TitleBg_2.color = GetColorBySpriteName(itemData.EquipCfg.AwakenBeforeTitle);
            }
        }
        else
        {
            GameUtil.GrayBtn(m_StarLvDownButton, false);
            m_AwakenContent.text = itemData.EquipCfg.AwakenAfterDec;
            m_AwakeImageTitle.spriteName = itemData.EquipCfg.AwakenAfterTitle;
            m_AwakeImageTitle.MakePixelPerfect();
            if (string.IsNullOrEmpty(itemData.EquipCfg.AwakenAfterTitle))
            {
                Debug.LogError("[AwakenControlPanel] to set TitleBg color error, AwakenAfterTitle is null, id:" + itemData.EquipCfg.Id + ", name:" +
                    itemData.EquipCfg.Name + ", awaken:" + itemData.EquipCfg.AwakenName);
            }
            else
            {
                m_TitleBg_1.color = GetColorBySpriteName(itemData.EquipCfg.AwakenAfterTitle);
                m_TitleBg_2.color = GetColorBySpriteName(itemData.EquipCfg.AwakenAfterTitle);
            }
        }
    }

    /// <summary>
    /// The activity checks avoid redundant SetActive calls.
    /// </summary>
    private void updateAwakenDetail(FixEquipItemData itemData)
    {
        if (m_ProcessRoot.activeSelf)
        {
            m_ProcessRoot.SetActive(false);
        }

        if (m_AwakenCtrlRoot.activeSelf)
        {
            m_AwakenCtrlRoot.SetActive(false);
        }

        m_AwakenDesc.Show();
        m_AwakenDesc.UpdateView(itemData);
    }

    /// <summary>
    /// The left column shows the item as it is now. The right column shows the same item one star
    /// higher, with the awakened name and icon, the same level text and quality frame, and the
    /// attributes after the next-star bonus.
    /// </summary>
    private void updateAwakenProcess(FixEquipItemData itemData)
    {
        m_AwakenDesc.Hide();

        if (!m_ProcessRoot.activeSelf)
        {
            m_ProcessRoot.SetActive(true);
        }

        if (!m_AwakenCtrlRoot.activeSelf)
        {
            m_AwakenCtrlRoot.SetActive(true);
        }

        m_CurName.text = itemData.Name;
        int star = itemData.Star;
        // Star children are lit by position: star 2 lights children 0 and 1 and hides the rest.
        // The table is then flagged to re-lay out.
        for (int i = 0; i < m_CurStarParent.childCount; i++)
        {
            m_CurStarParent.GetChild(i).gameObject.SetActive(star > i);
        }
        m_CurStarParent.GetComponent<UITable>().repositionNow = true;

        GameUtil.LoadHeadIcon(m_CurIcon, itemData.IconPath, ViewID.Invaild);
        // The level text comes from config entry 194 formatted with the current level; the right
        // column reuses this same text.
        m_CurLevel.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("194").Text, itemData.CurrentLevel);
        m_CurQualityFrame.spriteName = SpriteUtil.GetGoodsQuality(itemData.Quality);

        // Copied so that the next-star bonus added below changes only this local dictionary and
        // never itemData.PropertyList. The same copy first feeds the left column.
        Dictionary<string, int> curPropertyData = new Dictionary<string, int>(itemData.PropertyList);
        updateItemProperty(curPropertyData, m_CurAttrDesc, itemData.IsNormEquip);

        // The right column previews one star higher; for example, star 2 becomes 3 and lights
        // children 0, 1 and 2.
        star++;
        m_NextName.text = itemData.EquipCfg.AwakenName;

        for (int i = 0; i < m_NextStarParent.childCount; i++)
        {
            m_NextStarParent.GetChild(i).gameObject.SetActive(star > i);
        }
        m_NextStarParent.GetComponent<UITable>().repositionNow = true;
        GameUtil.LoadHeadIcon(m_NextIcon, itemData.EquipCfg.AwakenIconId, ViewID.Invaild);
        m_NextLevel.text = m_CurLevel.text;
        m_NextQualityFrame.spriteName = SpriteUtil.GetGoodsQuality(itemData.Quality);

        // The left column has already been drawn from the copy, so it can now be updated with
        // next-star values for the right column.
        itemData.PlusNextStarPropertyList(ref curPropertyData);
        updateItemProperty(curPropertyData, m_NextAttrDesc, itemData.IsNormEquip);

        // The costs for the next star come back as a string, which updateComsumeList parses.
        updateComsumeList(FixEquipMainData.Instance.GetConsumeItemDataForStar(itemData));
    }

    /// <summary>
    /// Fills at most two labels in the dictionary's enumeration order, then hides any unused ones.
    /// Normal equipment shows the raw value, so 120 becomes +120. Other equipment reads the value
    /// in hundredths of a percent, so 250 becomes +2.5%.
    /// </summary>
    private void updateItemProperty(Dictionary<string, int> propertyList, UILabel[] attrDesc, bool isNormEquip)
    {
        // index ends as the last filled slot: -1 for no entries, 0 for one entry, and 2 for three
        // or more, because the third entry triggers the break.
        int index = -1;
        foreach (var item in propertyList)
        {
            index++;
            if (index > 1)
            {
                break;
            }

            if (isNormEquip)
            {
                attrDesc[index].text = string.Format("{0}:+{1}", item.Key, item.Value);
            }
            else
            {
                attrDesc[index].text = string.Format("{0}:+{1}%", item.Key, item.Value / 100.0f);
            }

            if (!attrDesc[index].gameObject.activeSelf)
            {
                attrDesc[index].gameObject.SetActive(true);
            }
        }

        // With one entry only the second label is hidden; with none, both are hidden.
        if (index < 1)
        {
            attrDesc[1].gameObject.SetActive(false);
            if (index < 0)
            {
                attrDesc[0].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Toggles the hot-point marker under the awaken button.
    /// </summary>
    public void SetRedPointState(bool isShow)
    {
        m_RedPoint.SetActive(isShow);
    }

    /// <summary>
    /// Parses entries of the form id:count separated by semicolons; for example, 1001:5;1002:1
    /// gives two rows, item 1001 with 5 and item 1002 with 1. Entries beyond CONSUME_SIZE are
    /// ignored, and int.Parse throws on non-numeric parts.
    /// </summary>
    private void updateComsumeList(string consumeData)
    {
        string[] itemStrArray = consumeData.Split(';');
        int consumeItemCount = itemStrArray.Length;

        if (consumeItemCount == 0)
        {
            for (int i = 0; i < m_ConsumeItemList.Count; i++)
            {
                m_ConsumeItemList[i].gameObject.SetActive(false);
            }
            return;
        }

        ConsumeSimpleItem item;
        // Walks every slot, so existing rows left over from a longer earlier list are hidden.
        for (int currentItemIndex = 0; currentItemIndex < CONSUME_SIZE; currentItemIndex++)
        {
            if (currentItemIndex < consumeItemCount)
            {
                string[] itemContent = itemStrArray[currentItemIndex].Split(':');
                // A malformed entry logs and returns at once. Earlier slots stay updated, later
                // ones stay as they were, and the grid reposition is skipped.
                if (itemContent.Length != 2)
                {
                    Debug.LogError("[FixAdvanceControlPanel] updateComsumeList error, parser data length is not 2 !");
                    return;
                }
                // Rows are only appended in slot order within this loop, so the slot index either
                // equals the row count (create a row) or is below it (reuse a row).
                if (currentItemIndex == m_ConsumeItemList.Count)
                {
                    // New rows are instantiated from the pooled prefab under the grid and given a
                    // ConsumeSimpleItem. The object name carries the item id from its first use
                    // only, since reused rows are not renamed.
                    item = UIUtility.AddChildToTarget(m_ConsumeGrid.gameObject,
                        UIPoolManager.Instance.GetUIPrefab(FixEquipItem.Prefab, ViewID.UIFixEquip)).AddComponent<ConsumeSimpleItem>();
                    item.gameObject.name = "AwakenItem_" + itemContent[0];
                    item.Init();
                    item.InitViewForAwaken(int.Parse(itemContent[0]), int.Parse(itemContent[1]));
                    m_ConsumeItemList.Add(item);
                }
                else
                {
                    if (!m_ConsumeItemList[currentItemIndex].gameObject.activeSelf)
                    {
                        m_ConsumeItemList[currentItemIndex].gameObject.SetActive(true);
                    }
                    m_ConsumeItemList[currentItemIndex].InitViewForAwaken(int.Parse(itemContent[0]), int.Parse(itemContent[1]));
                }
            }
            else
            {
                if (currentItemIndex < m_ConsumeItemList.Count)
                {
                    m_ConsumeItemList[currentItemIndex].gameObject.SetActive(false);
                }
            }
        }

        // Flags the grid to re-lay out its visible children.
        m_ConsumeGrid.repositionNow = true;
    }

    /// <summary>
    /// Destroys the cost row objects and empties the list, so a later update would create new rows.
    /// </summary>
    public void OnDestroy()
    {
        if (m_ConsumeItemList.Count > 0)
        {
            for (int i = 0; i < m_ConsumeItemList.Count; i++)
            {
                GameObject.Destroy(m_ConsumeItemList[i].gameObject);
            }
            m_ConsumeItemList.Clear();
        }
    }
}

/// <summary>
/// Shows the cost of advancing an item's quality: up to CONSUME_SIZE item rows plus a gold or
/// diamond price. Both come from the quality config for the item's quality plan and current
/// quality.
/// </summary>
public class FixAdvanceControlPanel
{
    private GameObject m_Root;
    private UILabel m_UpgradeCost;
    private UIGrid m_CostItemGrid;
    private UIButton m_UpgradeButton;
    private UISprite m_CostIcon;

    private List<ConsumeSimpleItem> m_ConsumeList = new List<ConsumeSimpleItem>();
    /// <summary>
    /// Four cost rows at most, twice the awaken panel's limit.
    /// </summary>
    private const int CONSUME_SIZE = 4;

    /// <summary>
    /// Has to run before the other methods; all widgets are found by path under root.
    /// </summary>
    public void BindElements(GameObject root)
    {
        m_Root = root;
        m_CostItemGrid = m_Root.transform.Find("Grid").GetComponent<UIGrid>();
        m_UpgradeButton = m_Root.transform.Find("Btn_SpeciaAdvanced").GetComponent<UIButton>();
        m_UpgradeCost = m_Root.transform.Find("SpeedGold/number").GetComponent<UILabel>();
        m_CostIcon = m_Root.transform.Find("SpeedGold/icon").GetComponent<UISprite>();
    }

    /// <summary>
    /// Normal equipment reads its quality config from NormQualityData and other equipment from
    /// ExpQualityData; both paths then draw the same way.
    /// </summary>
    public void UpdateView(FixEquipItemData itemData)
    {
        if (itemData.IsNormEquip)
        {
            updateViewByNorm(itemData);
        }
        else
        {
            updateViewByExp(itemData);
        }
    }

    private void updateViewByNorm(FixEquipItemData itemData)
    {
        // When no config exists for this plan and quality, the method returns and leaves the
        // previous rows and price on screen.
        FixNormEquipQualityCfg qualityCfg = FixEquipMainData.Instance.NormQualityData.GetQualityCfg(itemData.EquipCfg.QualityPlanId,
            itemData.Quality);
        if (qualityCfg == null)
        {
            return;
        }

        updateComsumeList(qualityCfg.itemsNeedStr);

        // costType 0 shows gold; any other value shows diamonds. The amount is formatted by the
        // matching currency helper.
        if (qualityCfg.costType == 0)
        {
            m_CostIcon.spriteName = "ect_gold";
            CurrencyUtil.SetCoinNumDisplay(m_UpgradeCost, qualityCfg.costCount);
        }
        else
        {
            m_CostIcon.spriteName = "ect_diamonds";
            CurrencyUtil.SetDiamondNumDisplay(m_UpgradeCost, qualityCfg.costCount);
        }
    }

    private void updateViewByExp(FixEquipItemData itemData)
    {
        FixExpEquipQualityCfg qualityCfg = FixEquipMainData.Instance.ExpQualityData.GetQualityCfg(itemData.EquipCfg.QualityPlanId,
            itemData.Quality);
        if (qualityCfg == null)
        {
            return;
        }

        updateComsumeList(qualityCfg.itemsNeedStr);

        if (qualityCfg.costType == 0)
        {
            m_CostIcon.spriteName = "ect_gold";
            CurrencyUtil.SetCoinNumDisplay(m_UpgradeCost, qualityCfg.costCount);
        }
        else
        {
            m_CostIcon.spriteName = "ect_diamonds";
            CurrencyUtil.SetDiamondNumDisplay(m_UpgradeCost, qualityCfg.costCount);
        }
    }

    /// <summary>
    /// Uses the same parsing and row reuse as the awaken panel's list, with four slots and no
    /// renaming of created rows. Entries are id:count pairs split by semicolons, and a malformed
    /// entry stops the update early without repositioning the grid.
    /// </summary>
    private void updateComsumeList(string consumeData)
    {
        string[] itemStrArray = consumeData.Split(';');
        int consumeItemCount = itemStrArray.Length;

        if (consumeItemCount == 0)
        {
            for (int i = 0; i < m_ConsumeList.Count; i++)
            {
                m_ConsumeList[i].gameObject.SetActive(false);
            }
            return;
        }

        ConsumeSimpleItem item;
        for (int currentItemIndex = 0; currentItemIndex < CONSUME_SIZE; currentItemIndex++)
        {
            if (currentItemIndex < consumeItemCount)
            {
                string[] itemContent = itemStrArray[currentItemIndex].Split(':');
                if (itemContent.Length != 2)
                {
                    Debug.LogError("[FixAdvanceControlPanel] updateComsumeList error, parser data length is not 2 !");
                    return;
                }
                if (currentItemIndex == m_ConsumeList.Count)
                {
                    item = UIUtility.AddChildToTarget(m_CostItemGrid.gameObject, 
                        UIPoolManager.Instance.GetUIPrefab(FixEquipItem.Prefab, ViewID.UIFixEquip)).AddComponent<ConsumeSimpleItem>();
                    item.Init();
                    item.InitViewForAwaken(int.Parse(itemContent[0]), int.Parse(itemContent[1]));
                    m_ConsumeList.Add(item);
                }
                else
                {
                    if (!m_ConsumeList[currentItemIndex].gameObject.activeSelf)
                    {
                        m_ConsumeList[currentItemIndex].gameObject.SetActive(true);
                    }
                    m_ConsumeList[currentItemIndex].InitViewForAwaken(int.Parse(itemContent[0]), int.Parse(itemContent[1]));
                }
            }
            else
            {
                // Slots past the entry count hide any row left over from a longer earlier list.
                if (currentItemIndex < m_ConsumeList.Count)
                {
                    m_ConsumeList[currentItemIndex].gameObject.SetActive(false);
                }
            }
        }

        m_CostItemGrid.repositionNow = true;
    }

    public void SetUpgradeClickEven(EventDelegate.Callback upgradeClick)
    {
        UIUtility.SetButtonEventDelegate(m_UpgradeButton, upgradeClick);
    }

    /// <summary>
    /// Both checks use Unity object truthiness. An unbound or destroyed button, or a button without
    /// a HotPoint child, is skipped without error.
    /// </summary>
    public void SetUpgradeButtonRedPointState(bool isShow)
    {
        if (m_UpgradeButton)
        {
            Transform t = m_UpgradeButton.transform.Find("HotPoint");
            if (t)
            {
                t.gameObject.SetActive(isShow);
            }
        }
    }

    /// <summary>
    /// Reflects the root's own active flag, not whether its parents are active.
    /// </summary>
    public bool IsShow()
    {
        return m_Root.activeSelf;
    }

    public void Show()
    {
        if (!m_Root.activeSelf)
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
    /// On an empty list the loop does nothing, and Clear leaves the list ready for rows to be
    /// created again.
    /// </summary>
    public void OnDestroy()
    {
        for (int i = 0; i < m_ConsumeList.Count; i++)
        {
            GameObject.Destroy(m_ConsumeList[i].gameObject);
        }
        m_ConsumeList.Clear();
    }
}

/// <summary>
/// Shows a single item's icon, quality, name, stars, level and up to two attributes, and animates
/// level-ups. Before an upgrade, MarkCurrentParam records the level and a property snapshot. The
/// next UpdateView compares against them and plays either one effect or a timed series that steps
/// the shown attributes through each level.
/// </summary>
public class FixEquipDescribe
{
    private GameObject m_Root;
    private UITexture m_ShownIcon;
    private UISprite m_QualityFrame;
    private UILabel m_Name;
    private UILabel m_Level;
    private UILabel[] m_AttrDesc;
    /// <summary>
    /// Handle returned by the timing scheduler for a multi-level effect series. It is invoked
    /// through DoOnceNull before redraws and on Hide.
    /// </summary>
    private System.Action m_CancelEffect;
    private Transform m_StarParent;
    private UpgradeEffect m_UpgradeEffect;
    /// <summary>
    /// Property snapshot taken by MarkCurrentParam; each series step copies it before applying that
    /// step's level.
    /// </summary>
    private Dictionary<string, int> m_LastUpdateProperty = new Dictionary<string, int>();
    private Dictionary<string, int> m_AddProperty = new Dictionary<string, int>();
    private string m_LastItemId;
    /// <summary>
    /// The level the effect series starts from; it advances by one per step.
    /// </summary>
    private int m_LastUpdateLv;
    FixEquipItemData m_ItemData;
    /// <summary>
    /// Set by MarkCurrentParam so the next UpdateView animates instead of redrawing the attributes
    /// directly; that UpdateView always clears it.
    /// </summary>
    private bool m_MarkUpgrade;

    /// <summary>
    /// Has to run before UpdateView; it also creates the upgrade effect on the icon object.
    /// </summary>
    public void BindElements(GameObject root)
    {
        m_Root = root;
        m_ShownIcon = m_Root.transform.Find("AritfactIcon/icon").GetComponent<UITexture>();
        m_QualityFrame = m_Root.transform.Find("AritfactIcon/kuang").GetComponent<UISprite>();
        m_Name = m_Root.transform.Find("AritfactName").GetComponent<UILabel>();
        m_Level = m_Root.transform.Find("AritfactGrade").GetComponent<UILabel>();
        m_StarParent = m_Root.transform.Find("Table/Lights");
        m_AttrDesc = new UILabel[2];
        m_AttrDesc[0] = m_Root.transform.Find("Attribute1").GetComponent<UILabel>();
        m_AttrDesc[1] = m_Root.transform.Find("Attribute2").GetComponent<UILabel>();
        m_AttrDesc[0].gameObject.SetActive(false);
        m_AttrDesc[1].gameObject.SetActive(false);

        m_UpgradeEffect = UpgradeEffect.CreateEffectInNode(m_ShownIcon.gameObject);

        m_LastUpdateLv = 0;
        m_MarkUpgrade = false;
    }

    /// <summary>
    /// Returns without drawing when the item has no config. Otherwise it always redraws the icon,
    /// frame, name, stars and level; the attributes depend on whether an upgrade was marked.
    /// </summary>
    public void UpdateView(FixEquipItemData itemData)
    {
        if (itemData.EquipCfg == null)
        {
            Debug.Log("<color=red>FixEquipDescribe - UpdateView Error, FixEquipCfg is null.</color>");
            return;
        }

        // Any running series handle is invoked first; the field itself keeps its value.
        if (m_CancelEffect != null)
        {
            m_CancelEffect.DoOnceNull();
        }

        // Kept for MarkCurrentParam, for the series steps and for the redraw in StopUpdateEffect.
        m_ItemData = itemData;

        GameUtil.LoadHeadIcon(m_ShownIcon, itemData.IconPath, ViewID.Invaild);
        m_QualityFrame.spriteName = SpriteUtil.GetGoodsQuality(itemData.Quality);
        m_Name.text = itemData.Name;

        for (int i = 0; i < m_StarParent.childCount; i++)
        {
            m_StarParent.GetChild(i).gameObject.SetActive(itemData.Star > i);
        }

        setLevelInfo(itemData.CurrentLevel, itemData.MaxLevel);

        if (m_MarkUpgrade)
        {
            m_MarkUpgrade = false;
            // A level gain of exactly one plays one effect and redraws the attributes at once. A
            // larger gain, such as 4 to 7, shows the intermediate levels through the series
            // instead. If the level did not rise, the attributes are left as they were.
            if (m_LastUpdateLv < itemData.CurrentLevel)
            {
                if (itemData.CurrentLevel - m_LastUpdateLv == 1)
                {
                    PlayUpgradeEffect();
                    refreshPropertyData(itemData.PropertyList, itemData.IsNormEquip);
                }
                else
                {
                    PlayQuickToUpdateEffect(m_LastUpdateLv, itemData.CurrentLevel);
                }
            }
        }
        else
        {
            // The unmarked path redraws the attributes from the item and hides labels for missing
            // entries: one property hides the second label, and none hides both.
            m_MarkUpgrade = false;
            refreshPropertyData(itemData.PropertyList, itemData.IsNormEquip);
            if (itemData.PropertyList.Count < 2)
            {
                m_AttrDesc[1].gameObject.SetActive(false);
                if (itemData.PropertyList.Count < 1)
                {
                    m_AttrDesc[0].gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Call before the data changes for an upgrade. It needs an earlier UpdateView, because it
    /// reads m_ItemData. The snapshot comes from SetNormPropertyListForAllData with level 0 and the
    /// item's quality and star.
    /// </summary>
    public void MarkCurrentParam()
    {
        m_MarkUpgrade = true;
        m_LastUpdateLv = m_ItemData.CurrentLevel;
        FixEquipItemData.SetNormPropertyListForAllData(m_ItemData.EquipCfg, 
            0, m_ItemData.Quality, m_ItemData.Star, ref m_LastUpdateProperty);
    }

    /// <summary>
    /// Overrides the level that the next comparison or series starts from.
    /// </summary>
    public void SetLv(int level)
    {
        m_LastUpdateLv = level;
    }

    /// <summary>
    /// Fills at most two labels and shows them. Unlike the awaken panel's version it hides nothing;
    /// the unmarked UpdateView path hides unused labels itself.
    /// </summary>
    private void refreshPropertyData(Dictionary<string, int> propertyList, bool isNormEquip)
    {
        int index = -1;
        foreach (var item in propertyList)
        {
            index++;
            if (index > 1)
            {
                break;
            }
            if (isNormEquip)
            {
                m_AttrDesc[index].text = string.Format("{0}:+{1}", item.Key, item.Value);
            }
            else
            {
                m_AttrDesc[index].text = string.Format("{0}:+{1}%", item.Key, item.Value / 100.0f);
            }
            if (!m_AttrDesc[index].gameObject.activeSelf)
            {
                m_AttrDesc[index].gameObject.SetActive(true);
            }
        }
    }

    public void PlayUpgradeEffect()
    {
        m_UpgradeEffect.PlayUpgradeEffect();
    }

    /// <summary>
    /// Spaces the steps 0.3 seconds apart and passes the scheduler a span of 0.3 × (levels gained −
    /// 2); going from 3 to 8 gives 0.3 × 3 = 0.9. UpdateView calls this only for gains of two or
    /// more, so a gain of two gives a span of 0. The handle is kept for UpdateView, Hide and
    /// StopUpdateEffect.
    /// </summary>
    public void PlayQuickToUpdateEffect(int startLv, int endLv)
    {
        float step = 0.3f;
        float dt = step * (endLv - startLv - 2);
        m_CancelEffect = MultiTasks.TimingEventGenerator.Schedule(dt, step, RepeatToUpgrade);
    }

    /// <summary>
    /// Does nothing unless a series handle is held. Otherwise it invokes and drops the handle,
    /// hides the effect, clears the mark, and redraws the final state through the unmarked path of
    /// UpdateView.
    /// </summary>
    public void StopUpdateEffect()
    {
        if (m_CancelEffect != null)
        {
            m_CancelEffect.DoOnceNull();
            m_CancelEffect = null;
            m_UpgradeEffect.OnHide();
            m_MarkUpgrade = false;

            if (m_ItemData != null)
            {
                UpdateView(m_ItemData);
            }
        }
    }

    /// <summary>
    /// One series step: plays the effect, advances the level, and rebuilds the attributes from the
    /// snapshot. Only normal equipment applies that level's values through
    /// UpdateNormLvPropertyList; other equipment shows the snapshot copy unchanged.
    /// </summary>
    protected void RepeatToUpgrade(MultiTasks.TimingController timeController)
    {
        PlayUpgradeEffect();
        m_LastUpdateLv++;
        // A fresh copy is made each step so the snapshot keeps its base values.
        Dictionary<string, int> nextLvProperty = new Dictionary<string, int>(m_LastUpdateProperty);
        Debug.Log(string.Format("[FixEquipDescribe] RepeatToUpgrade, m_LastUpdateLv:{0}, target:{1}", 
            m_LastUpdateLv, m_ItemData.CurrentLevel));
        if (m_ItemData.IsNormEquip)
        {
            FixEquipItemData.UpdateNormLvPropertyList(m_ItemData.EquipCfg.LevelPlanId, m_LastUpdateLv,
                                                             ref nextLvProperty);
        }
        refreshPropertyData(nextLvProperty, m_ItemData.IsNormEquip);
    }

    private void updateItemsByNormalCfg(FixEquipItemData itemData)
    {

    }

    private void updateItemsByExpCfg(FixEquipItemData itemData)
    {

    }

    /// <summary>
    /// The level label text comes from config entry 443, formatted with the current and maximum
    /// level.
    /// </summary>
    private void setLevelInfo(int curLv, int maxLv)
    {
        m_Level.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("443").Text, curLv, maxLv);
    }

    public void Show()
    {
        if (!m_Root.activeSelf)
        {
            m_Root.SetActive(true);
        }

    }

    /// <summary>
    /// Besides deactivating the root, invokes any series handle and hides the effect, so nothing
    /// keeps playing while the panel is hidden.
    /// </summary>
    public void Hide()
    {
        if (m_Root.activeSelf)
        {
            m_Root.SetActive(false);
        }

        if (m_CancelEffect != null)
        {
            m_CancelEffect.DoOnceNull();
        }
        m_UpgradeEffect.OnHide();
    }

    /// <summary>
    /// Hides the effect and drops the snapshot; the mark flag and the recorded level keep their
    /// values.
    /// </summary>
    public void OnExit()
    {
        m_UpgradeEffect.OnHide();
        m_LastUpdateProperty.Clear();
    }
}
