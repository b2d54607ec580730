using System;
using UnityEngine;

/// <summary>
/// The parts of one chapter entry on the guild copy main map that every state of the entry uses:
/// name and picture, progress bar and label, reward tips, the cover of a locked chapter, the
/// action button and the effect. The lock, not-started and ongoing items fill them in.
/// </summary>
public class GroupCopyMapItemComponent
{
    public GameObject m_ItemGo;
    public UILabel m_Name;
    public UITexture m_Icon;
    public UISlider m_Slider;
    public UILabel m_ProgressLabel;
    public GameObject m_Premiums;
    public UILabel m_ExtraReward;
    public GameObject m_Cover;
    public GameObject m_CopyOPBtn;
    public UISprite m_CopyOPBtnBG;
    public UILabel m_CopyOPBtnLabel;
    public GameObject m_Effect;

    public GroupCopyMapItemComponent(GameObject itemGo)
    {
        m_ItemGo = itemGo;
        m_Name = itemGo.FindThenScript<UILabel>("Name");
        m_Icon = itemGo.FindThenScript<UITexture>("Icon");
        m_Slider = itemGo.FindThenScript<UISlider>("Progress");
        m_ProgressLabel = itemGo.FindThenScript<UILabel>("Progress/Label");
        m_Premiums = itemGo.FindCom("Premiums");
        m_ExtraReward = itemGo.FindThenScript<UILabel>("ExtraReward");
        m_Cover = itemGo.FindCom("Cover");
        m_CopyOPBtn = itemGo.FindCom("CopyOPBtn");
        m_CopyOPBtnBG = itemGo.FindThenScript<UISprite>("CopyOPBtn/Background");
        m_CopyOPBtnLabel = itemGo.FindThenScript<UILabel>("CopyOPBtn/Label");
        m_Effect = itemGo.FindCom("Effect");
    }

    /// <summary>
    /// Shows what every state of the chapter shares: its name and picture.
    /// </summary>
    public void UpdateView(GroupCopyMapRecord viewData)
    {
        m_Name.text = viewData.Name;
        m_Icon.SetTextureAndAlphaMask("Assets/Textures/PackIn/Map/" + viewData.ChaterIcon + ".png", ViewID.GroupCopyMainView);
    }

    /// <summary>
    /// Binds the action button; whether the player is an admin is decided now, at binding.
    /// </summary>
    public void OnCopyOPBtnClick(bool isAdmin, Action adminCallback, Action nonAdminCallback)
    {
        m_CopyOPBtn.SetOnClick((sender) =>
        {
            if (isAdmin)
            {
                adminCallback();
            }
            else
            {
                nonAdminCallback();
            }
        });
    }

    public void SetEffectActive(bool active)
    {
        m_Effect.SetActive(active);
    }
}
