/*
 * Drives one row of the damage ranking. Awake finds the row's child widgets by name. UpdateView
 * fills in the head icon, frame, name, level, damage, rank badge and the target fill of the damage
 * bar. Update then raises the slider in steps toward that target.
 */
using GroupCopyCmd;
using NSGameData;
using UnityEngine;

public class GroupCopyHurtRankItem : MonoBehaviour
{
    public UISlider    m_Slider;
    public UITexture m_HeadIcon;
    private UISprite m_HeadFrame;
    public UILabel m_RoleName, m_Level;
    public UILabel m_damage, m_RankLabel;
    public UISprite m_RankSprite;

    private float targetValue;
    private float timeStart;
    /// <summary>
    /// Seconds of accumulated time between slider steps.
    /// </summary>
    private float intervale = 0.02f;

    void Awake()
    {
        bindElement(this.gameObject);
    }

    private void bindElement(GameObject itemGoP)
    {
        m_Slider = itemGoP.FindCom("Progress Bar").GetComponent<UISlider>();
        m_HeadIcon = itemGoP.FindCom("Head/Texture").GetComponent<UITexture>();
        m_HeadFrame = itemGoP.FindCom("Head/Kuang").GetComponent<UISprite>();
        m_RoleName = itemGoP.FindCom("Name").GetComponent<UILabel>();
        m_Level = itemGoP.FindCom("Level").GetComponent<UILabel>();
        m_damage = itemGoP.FindCom("Number").GetComponent<UILabel>();
        m_RankLabel = itemGoP.FindCom("RankLabel").GetComponent<UILabel>();
        m_RankSprite = itemGoP.FindCom("Sprite").GetComponent<UISprite>();

    }

    public void UpdateView(ArmyHurtStruct viewData,int index,long maxValue)
    {
        m_HeadIcon.mainTexture = SpriteUtil.GetHeadImageTexture(viewData.headIcon);
        SpriteUtil.SetHeadFrameImage(m_HeadFrame,viewData.headFrame);

        // The local player's own name is drawn in a different color from everyone else's.
        if (viewData.roleName.Equals(GameData.MainRole.Name))
        {
            m_RoleName.text = string.Format("[ff0000]{0}[-]", viewData.roleName);
        }
        else
        {
            m_RoleName.text = string.Format("[ff07f0]{0}[-]", viewData.roleName);
        }

        m_Level.text = viewData.lv.ToString();

        // Digits are grouped with the culture's group separator, for example 1234567 gives
        // 1,234,567 with a comma separator. A damage of 0 gives an empty string under this format.
        m_damage.text = viewData.damage.ToString("###,###");

        m_RankLabel.gameObject.SetActive(false);
        m_RankSprite.gameObject.SetActive(false);

        // Index 0 to 2 shows the rank sprite from UIRankingView.rankLevelName. Index 3 and above
        // shows a number label with the index plus one, so index 3 shows "4". A negative index
        // shows neither.
        if (index >= 3)
        {
            m_RankLabel.gameObject.SetActive(true);
            m_RankLabel.text = (index + 1).ToString();
        }
        else
        {
            if (index >= 0)
            {
                m_RankSprite.gameObject.SetActive(true);
                m_RankSprite.spriteName = UIRankingView.rankLevelName[index];
            }
        }

        // The bar's target is this entry's share of the top damage; for example 250 against a top
        // of 1000 gives 0.25.
        float value = (float)viewData.damage / (float)maxValue;

        this.targetValue = value;
        timeStart = 0;

        // The slider restarts at zero so Update can animate it up to targetValue.
        this.m_Slider.value = 0;
    }

    void Update ()
    {

        if(this.m_Slider.value>=this.targetValue)
        {
            return;
        }

        // Only one step can happen per frame, because timeStart resets after each step. At 30 fps
        // each frame is about 0.033 s, which is more than 0.02 s, so a target of 0.25 takes 5
        // frames of 0.05.
        timeStart += Time.deltaTime;

        if(timeStart>=intervale)
        {
            // The value can pass targetValue by up to one step before Update stops.
            this.m_Slider.value += 0.05f;
            timeStart = 0;
        }

    }
}
