/*
 * Fills one auto-sell list cell from an item record: the item's model id selects a config row,
 * whose name and icon are shown next to the item's count.
 */
using UnityEngine;
using NSGameData;


public class AutoSellCommodity : MonoBehaviour
{
    private static GameObject m_SellCommodity_Prefab;
    //fields
    private Transform m_Item;
    private GameObject m_Icon;
    private UILabel m_Count;
    private UILabel m_Name;

    public static string GetSellCommodityPrefab()
    {
        return "Assets/UIPrefab/MainCity/Store/Rart_AutoSellCommodityCell.prefab";
    }

    private void Awake()
    {
        Init();

    }

    public void Init()
    {
        // Init can run more than once: m_Item doubles as the already-initialized flag, so both
        // Awake and setData call it, and setData works even before Awake has run.
        if (m_Item != null) return;
        m_Item = transform;
        m_Icon = m_Item.gameObject.FindCom("icon");
        m_Count = m_Item.Find("Label").GetComponent<UILabel>();
        m_Name = m_Item.Find("Label1").GetComponent<UILabel>();
    }

    public void setData(tagItemData item)
    {
        Init();
        BaseItemCfg cfg = ItemCfgHelper.instance.GetConfig(item.modelId);
        if (cfg == null)
        {
            GameUtil.ShowError("item配置表错误：没有id为" + item.modelId + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("925").Text);
            return;
        }

        m_Name.text = cfg.name;
        m_Count.text = item.count.ToString();
        m_Icon.SetAtlas(cfg.icon);
    }
}
