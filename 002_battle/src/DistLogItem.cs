/*
 * Wraps one row of the reward distribution log. The constructor binds the row's icon, name, time
 * and type labels and fills them at once, and UpdateView can refill the same row later.
 */
using UnityEngine;

/// <summary>
/// 分配记录
/// </summary>
public class DistLogItem
{
    private GameObject childItme;
    private DistRewRecordItem item;

    UISprite m_Icon;
    UILabel m_Name;
    UILabel m_Time;
    UILabel m_DividType;

    public DistLogItem(GameObject childItme, DistRewRecordItem item)
    {
        this.childItme = childItme;
        this.item = item;
        bindElements();
        UpdateView(item);
    }

    void bindElements()
    {
        m_Icon = childItme.gameObject.FindCom("Equipment").GetComponent<UISprite>();
        m_Name = childItme.gameObject.FindCom("Name").GetComponent<UILabel>();
        m_Time = childItme.gameObject.FindCom("Time").GetComponent<UILabel>();
        m_DividType = childItme.gameObject.FindCom("DivideStle").GetComponent<UILabel>();
    }

    /// <summary>
    /// 显示和隐藏
    /// </summary>
    public void hideView()
    {
        // Hides only the row object; the bound widgets stay for a later UpdateView.
        childItme.gameObject.SetActive(false);
    }


    public void UpdateView(DistRewRecordItem item)
    {
        // The icon is created under the Equipment sprite and set from the record's item ID.
        PartItemIcon partItem = PartItemIcon.GetItemIcon(m_Icon.transform, true, true);
        partItem.SetData(item.ItemID, false, false);
        m_Name.text = item.RoleName;
        m_Time.text = TimeUtil.GetTimeStr(item.CaptureTime);
        // When the record has no type text, config text 556 is shown instead.
        if (item.GetType == null)
        {
            m_DividType.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("556").Text;
        }
        else
        {
            m_DividType.text = item.GetType;
        }
    }

}
