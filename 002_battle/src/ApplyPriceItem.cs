/*
 * Fills one reusable row for an item up for distribution: an item icon that shows a tip when
 * pressed, the count of roles that applied, a time text, and a hook for the details button. Awake
 * finds the child widgets by fixed paths, so UpdateItem and SetBtnDistDelegate rely on that prefab
 * layout.
 */
using UnityEngine;
using System;
public class ApplyPriceItem : MonoBehaviour {

    GameObject m_Icon;
    UILabel m_ApplyRoleCount;
    UILabel m_Time;
    UIButton m_Btn_Dist;
    // Use this for initialization
    void Awake()
    {
        bindElement();
    }


    void bindElement()
    {
        m_Icon = transform.Find("item/Item").gameObject;
        m_ApplyRoleCount = transform.Find("item/Item/ApplyRoleText/RoleCount").GetComponent<UILabel>();
        m_Time = transform.Find("item/Item/TimeTips").GetComponent<UILabel>();
        m_Btn_Dist = transform.Find("item/Btn_Detail").GetComponent<UIButton>();
    }

    public void SetActive(bool p)
    {
        gameObject.SetActive(p);
    }

    public void UpdateItem(GroupCopyAdmin.ApplyItemData applyItemData,int time)
    {
        gameObject.SetActive(true);
        // The icon is created under the Item child, scaled to 0.7 and set to show a tip when
        // pressed.
        PartItemIcon i = PartItemIcon.GetItemIcon(m_Icon.transform, true, true);
        i.bPressShowTip = true;
        i.SetScale(0.7f);
        i.SetData(applyItemData.itemID, false, false);
        m_ApplyRoleCount.text = applyItemData.applyCount.ToString();
        // The raw time argument goes into the first placeholder of config text 551; no conversion
        // happens here.
        m_Time.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("551").Text, time);
    }

    public void SetBtnDistDelegate(Action callBack)
    {
        m_Btn_Dist.SetClickEvent(callBack);
    }
}
