/*
 * Renders one item slot widget from item data. Either SetData overload ends in the config-driven
 * overload, which looks up the item's config and then sets the icon, the quality frame, the stack
 * count, the level label and a corner mark chosen by item type. The constructor caches three child
 * objects once, while the other children are found by name on every call. The remaining setters
 * only change the slot's scale, press tip, selection frame and three flag objects.
 */
using UnityEngine;

public class GoodsCell
{
    private GameObject m_GoodsItem;
    private GameObject newStateObj;
    private GameObject unuseBgObj;
    private GameObject hotPointObj;

    /// <summary>
    /// The wrapped GameObject must contain NewState, UnuseBg and HotPoint children; they are cached
    /// here so the three flag setters do no lookup.
    /// </summary>
    public GoodsCell(GameObject go)
    {
        m_GoodsItem = go;
        newStateObj = go.FindCom("NewState");
        unuseBgObj = go.FindCom("UnuseBg");
        hotPointObj = go.FindCom("HotPoint");
    }

    /// <summary>
    /// Wraps a bare id and count in a new tagItemData so both overloads share one rendering path.
    /// </summary>
    public void SetData(int itemId,int count)
    {
        tagItemData tag = new tagItemData();
        tag.modelId = itemId;
        tag.count = count;
        SetData(tag);
    }

	public void SetData(tagItemData itemData)
	{
	    BaseItemCfg cfg = ItemCfgHelper.instance.GetConfig(itemData.modelId);
	    // With no config for the id, a message box with the id is shown and the slot keeps
	    // whatever it displayed before.
	    if (cfg == null)
	    {
	        UIMsgBox.Show("cfg id is null :" + itemData.modelId, "!@#$%^&*()");
            return;
	    }
        
	    GameObject itemLevelObj = m_GoodsItem.transform.Find("Lv").gameObject;
        // The level label starts hidden on every call; only the experience-magic branch turns it
        // back on, so a reused slot never shows a stale level.
        itemLevelObj.SetActive(false);

	    // The type comes from the config lookup by modelId, not from itemData.type.
	    ItemBag.EItemTypeDef tpye = ItemCfgHelper.GetItemTypeById(itemData.modelId);

        //图标
        var goods_Icon = m_GoodsItem.FindCom("icon");

	    GameUtil.SetAtlas(goods_Icon, cfg.icon);

        //品级
        string qulity = SpriteUtil.GetGoodsQuality(cfg.quality);
		m_GoodsItem.transform.Find("Quality").GetComponent<UISprite>().spriteName = qulity;

		// The count is shown only for stacks above one; for example, 5 shows "5", while 1 or 0
		// hides the Num label.
		if (itemData.count > 1)
		{
		    m_GoodsItem.transform.Find("Num").gameObject.SetActive(true);
            m_GoodsItem.transform.Find("Num").GetComponent<UILabel>().text = itemData.count.ToString();
        }
		else
		{
		    m_GoodsItem.transform.Find("Num").gameObject.SetActive(false);
        }

		// The SuiPian corner mark depends on type: hero pieces get the fragment mark unless
		// consumeType is 6, experience magic shows its level instead, other magic gets the
		// fragment mark, essentials get the LingHunShi mark, and every other type hides it.
		if (tpye == ItemBag.EItemTypeDef.EIT_HEROPIECE)
		{
			if (cfg.consumeType == 6)
			{
				m_GoodsItem.transform.Find("SuiPian").gameObject.SetActive(false);
			}
			else
			{
				//碎片角标
				m_GoodsItem.transform.Find("SuiPian").gameObject.SetActive(true);
				m_GoodsItem.transform.Find("SuiPian").GetComponent<UISprite>().spriteName = "JiaoBiao_SuiPian";
			}
		}
		else if (tpye == ItemBag.EItemTypeDef.EIT_MAGIC)
		{
		    MagicCfg magicCfg = cfg as MagicCfg;
            //如果是经验法宝
			if (magicCfg.magicType == (int)ItemBag.EMagicType.EMT_EXP)
			{
				m_GoodsItem.transform.Find("SuiPian").gameObject.SetActive(false);
				itemLevelObj.SetActive(true);

                // The level text is read from the item's EIAT_LEVEL extended attribute.
                itemLevelObj.GetComponent<UILabel>().text = itemData.getExtendAttr(ItemBag.EItemAttributeType.EIAT_LEVEL);
			}
			else
			{
				//碎片角标
				m_GoodsItem.transform.Find("SuiPian").gameObject.SetActive(true);
				m_GoodsItem.transform.Find("SuiPian").GetComponent<UISprite>().spriteName = "JiaoBiao_SuiPian";
			}
		}
		else if (tpye == ItemBag.EItemTypeDef.EIT_ESSENTIAL)
		{
			m_GoodsItem.transform.Find("SuiPian").gameObject.SetActive(true);
			m_GoodsItem.transform.Find("SuiPian").GetComponent<UISprite>().spriteName = "JiaoBiao_LingHunShi";
		}
		else
		{
			m_GoodsItem.transform.Find("SuiPian").gameObject.SetActive(false);
		}
	}

    public void SetScale(float scale)
    {
        // Scales all three axes by the same factor.
        m_GoodsItem.transform.localScale = new Vector3(scale, scale, scale);
    }

    public void SetPressShowTips(bool blnPressShowTips, int id)
    {
        // Registers a press tip keyed by the id string only when the flag is true; false does
        // nothing.
        if (blnPressShowTips)
        {
            UIItemTipsMgr.instance.AddItemTip(m_GoodsItem, new ItemTipsData(id.ToString()));
        }
    }

    public void SetSelectStatus(bool needSelect)
    {
        // The Select child is looked up again on every call, unlike the three cached flag objects.
        m_GoodsItem.transform.Find("Select").gameObject.SetActive(needSelect);
    }

    public void SetShowNewState(bool isShow)
    {
        newStateObj.SetActive(isShow);
    }

    public void SetShowUnuseBg(bool isShow)
    {
        unuseBgObj.SetActive(isShow);
    }

    public void SetHotPointShow(bool isShow)
    {
        hotPointObj.SetActive(isShow);
    }
}
