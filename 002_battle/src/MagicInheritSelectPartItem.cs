/*
 * One entry in the inherit-select list. ShowItem stores the magic and the current target ID, then
 * fills the entry from the magic's config: level, quality frame, attack-type sign, icon, aptitude
 * text, and the battle and selected marks. Clicking an entry that is not already the target does
 * four things in order: records it as the target in MagicInheritSelectLogic, refreshes the list,
 * passes its ID to MagicMainLogic.RefreshInheritView, and closes the select window.
 */
using UnityEngine;
using GameFramework;

public class MagicInheritSelectPartItem : MonoBehaviour
{
    UILabel m_MagicLevel;

    UISprite m_MagicType;

    UITexture m_MagicIcon;

    UISprite m_MagicBorder;

    UILabel m_MagicAptitude;

    GameObject m_FightMark;

    GameObject m_SelectMark;

    tagItemData m_CurMagic;

    string m_SelectMagic;

    void Awake()
    {
        GameObject root = this.gameObject;
        this.m_MagicLevel = root.FindThenScript<UILabel>("Level");
        this.m_MagicType = root.FindThenScript<UISprite>("Sign");
        this.m_MagicIcon = root.FindThenScript<UITexture>("Icon");
        this.m_MagicBorder = root.FindThenScript<UISprite>("Frame");
        this.m_MagicAptitude = root.FindThenScript<UILabel>("Quality");
        this.m_FightMark = root.FindCom("Battel");
        this.m_SelectMark = root.FindCom("Select");

        UIEventListener.Get(this.gameObject).onClick = (GameObject a) => { ClickMagicEvent(); };
    }

    private void ClickMagicEvent()
    {
        // Clicking the magic that is already selected does nothing, and the window stays open.
        if (m_SelectMagic == m_CurMagic.id)
            return;
        MagicInheritSelectLogic.Instance().SetTargetMagic(m_CurMagic.id);
        MagicInheritSelectLogic.Instance().UpdateView();
        MagicMainLogic.RefreshInheritView(m_CurMagic.id);
        UIManager.Instance.CloseView(ViewID.UI_MagicInheritSelect);
    }

    /// <summary>
    /// Show item
    /// </summary>
    /// <param name="magic">magic to show</param>
    /// <param name="select">id of the selected magic</param>
    public void ShowItem(tagItemData magic, string select)
    {
        m_SelectMagic = select;
        m_CurMagic = magic;

        ShowMagic();
    }

    void ShowMagic()
    {
        m_MagicLevel.text = "Lv." + m_CurMagic.GetLevel();
        // The config is looked up by the item's modelId, not by its id, and cast to MagicCfg, so
        // the item must refer to a magic config.
        MagicCfg cfg = (MagicCfg)ItemCfgHelper.instance.GetConfig(m_CurMagic.modelId);
        string spriteName = SpriteUtil.GetGoodsQuality(cfg.quality);

        m_MagicBorder.spriteName = spriteName;
        m_MagicType.spriteName = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetAttackTypeStr(cfg.attackType);
        GameUtil.LoadHeadIcon(m_MagicIcon, cfg.icon);

        m_FightMark.SetActive(MagicUtil.CheckMagicBattle(m_CurMagic.id));
        // Only the entry whose id equals the stored target ID shows the select mark.
        m_SelectMark.SetActive(m_CurMagic.id == m_SelectMagic);
        // The label is the Text of config entry "820" followed by the magic's aptitude value.
        m_MagicAptitude.text = ICfgHelper< CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("820").Text + m_CurMagic.GetAptitude();
    }
}
