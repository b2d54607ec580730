/*
 * Shows one reward in a task row. SetData looks up the item config, loads its icon and an
 * "X<count>" label, and shows the soul-stone decorations only for soul-stone items.
 */
using GameFramework;
using UnityEngine;

/// <summary>
/// 任务单项的奖励显示
/// </summary>
public class PartTaskItemReward : MonoBehaviour
{
    //图标，数量
    private GameObject m_Icon;
    private UILabel m_TxtCount;

    private GameObject m_Hunyu;
    private GameObject m_BG;
    private GameObject m_Quality;

    public static string GetIconPrefab()
    {
        return "Assets/UIPrefab/MainCity/Task/Part_TaskItemReward.prefab";
    }

    private void Init()
    {
        var me = this.gameObject;
        m_Icon = me.FindCom("Icon");
        m_TxtCount = me.FindThenScript<UILabel>("count");

        m_Hunyu = me.FindCom("HunYu");
        m_BG = me.FindCom("Bg");
        m_Quality = me.FindCom("Quality");
    }

    public void SetData(int id, int count)
    {
        // Init runs on every SetData and finds the children by name again each time.
        Init();

        var cfg = ItemCfgHelper.instance.GetConfig(id);
        // An unknown item id returns before the icon or the count is set.
        if (cfg == null)
        {
            return;
        }
        //图标
        var UI_Icon = m_Icon.GetComponent<UITexture>();
        GameUtil.LoadItemIcon(UI_Icon, id, ViewID.Invaild);
        //数量
        m_TxtCount.text = "X" + count;
        //只有魂石才有这个
        m_Hunyu.SetActive(cfg is SoulStoneCfg);
        m_BG.SetActive(cfg is SoulStoneCfg);
        m_Quality.SetActive(cfg is SoulStoneCfg);

    }

}
