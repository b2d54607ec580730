/*
 * Wraps the magic item slot of the embattle screen. The constructor finds the panel and its change
 * button, reads once whether the magic entrance is unlocked along with its tip text, wires the
 * button and grays it when locked. Clicks are then routed either to the caller's callback or to
 * the tip.
 */
using UnityEngine;

public class EmbattleMagicSelectView
{
    private GameObject m_MagicPanel;
    private UIButton m_MagicChangeBtn;
    private EventDelegate.Callback m_MagicClickCallback;
    private bool m_MagicUnlock; //功能是否开启
    private string m_MagicUnlockTips; //关闭时屏蔽提示

    public EmbattleMagicSelectView(Transform transform)
    {
        m_MagicPanel = transform.Find("Adapter1/FaBao").gameObject;
        m_MagicChangeBtn = transform.Find("Adapter1/FaBao/GengHuan").GetComponent<UIButton>();
        // Unlock state is read only here, so this view keeps the result it had when it was built.
        m_MagicUnlock = OpenLevelLimitHelper.instance.CheckOpenShowTip(eOpenLevelType.MAGIC_ENTRANCE, false, out m_MagicUnlockTips);
        GameFramework.UIUtility.SetButtonEventDelegate(m_MagicChangeBtn, SetMagicChangeEvent, true);
        GameUtil.GrayBtn(m_MagicChangeBtn, !m_MagicUnlock);
    }

    /// <summary>
    /// 发送点击事件
    /// </summary>
    private void SetMagicChangeEvent()
    {
        // Unlocked clicks invoke the callback stored by SetMagicChangeCallback, which must be set
        // before the first click; locked clicks show the stored tip instead.
        if (m_MagicUnlock)
        {
            m_MagicClickCallback();
        }
        else
        {
            UIMsgTips.Show(m_MagicUnlockTips);
        }
    }

    public void Show(bool isActive)
    {
        m_MagicPanel.SetActive(isActive);
    }

    public void SetMagicAttribute(tagItemData magicData)
    {
        Magic.MagicPart.UpdateMagicPartWithMagicItem(magicData, m_MagicPanel, "FaBao/icon/icon", "FaBao/GeZi1", "FaBao/Level");
    }

    public void SetMagicChangeCallback(EventDelegate.Callback callback)
    {
        m_MagicClickCallback = callback;
    }
}
