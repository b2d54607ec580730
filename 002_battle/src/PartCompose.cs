/*
 * Drives one NGUI slot that shows an item icon and quality frame, used either as a selectable item
 * (SetItemData) or as a material with an owned count (SetMateData). Both setters look up the item
 * config and attach ItemOnClick, which passes the clicked object to the m_Selected delegate when
 * one is set. Awake must run before either setter, since they use the transform and sprites it
 * caches.
 */
using UIEventSystem;
using UnityEngine;

public class PartCompose : MonoBehaviour
{
    public delegate void Selected(GameObject go);

    private Transform m_Item;
    GameObject m_SelectedObj;
    UISprite m_Icon;
    public GameObject m_ActionIcon;
    UISprite m_Quality;
    GameObject m_Next;
    UILabel m_Count;

    public Selected m_Selected;

    public bool m_Enough = false;

    public int m_nId = 0;

    void Awake()
    {
        // The guard makes the child lookups happen only once.
        if (m_Item == null)
        {
            m_Item = transform;

            m_Icon = (m_Item.Find("icon").gameObject).GetComponent<UISprite>();
            m_Quality = m_Item.Find("GeZi").GetComponent<UISprite>();
        }
    }

    public void SetItemData(int id)
    {
        m_nId = id;

        // The Selected and Next markers are found again on each call and start hidden;
        // SetNextActive and SetSelected need SetItemData to have run first.
        m_SelectedObj = m_Item.Find("Selected").gameObject;
        m_Next = m_Item.Find("Next").gameObject;

        m_Next.SetActive(false);
        m_SelectedObj.SetActive(false);
        BaseItemCfg cfg = ItemCfgHelper.instance.GetConfig(id);

        if (cfg != null)
        {
            m_Icon.spriteName = cfg.icon;
            m_SelectedObj.SetActive(false);

            m_Quality.spriteName = SpriteUtil.GetGoodsQuality(cfg.quality);

            UIEventListener.Get(m_Item.gameObject).onClick = ItemOnClick;
        }
    }

    public void SetNextActive(bool show)
    {
        m_Next.SetActive(show);
    }

    public void SetSelected(bool active)
    {
        m_SelectedObj.SetActive(active);
    }

    void ItemOnClick(GameObject go)
    {
        if (null != m_Selected)
            m_Selected(go);
    }

    public void SetMateData(int id)
    {
        m_nId = id;
        m_Count = m_Item.Find("Label").GetComponent<UILabel>();
        m_ActionIcon = (m_Item.Find("icon1").gameObject);

        BaseItemCfg cfg = ItemCfgHelper.instance.GetConfig(m_nId);

        if (cfg != null)
        {
            m_Icon.spriteName = cfg.icon;
            m_ActionIcon.GetComponent<UISprite>().spriteName = cfg.icon;
            m_Quality.spriteName = SpriteUtil.GetGoodsQuality(cfg.quality);

            int needNum = NSGameData.GameData.Instance.GetItemCountByModelId(m_nId);
            // A material counts as enough with at least one owned, e.g. 0 owned shows a red "0/1"
            // and 2 owned shows "2/1".
            m_Enough = needNum >= 1;

            string red = m_Enough ? string.Empty : "[ff0000]";
            m_Count.text = red + needNum + "/" + 1;

            UIEventListener.Get(m_Item.gameObject).onClick = ItemOnClick;
        }
    }
}
