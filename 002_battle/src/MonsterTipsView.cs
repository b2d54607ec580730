/*
 * A popup showing a monster's name, head icon, quality frame, level, description and a boss
 * marker, all under an "offset" root. UpdateView fills it from a Monster config. ResetPosition
 * moves the root to a monster's transform and then keeps the tip inside the screen.
 */
using UnityEngine;
using UnityEngine.UI;
using GameFramework;

public class MonsterTipsView : UIBaseView
{
    private Transform       rootView;
    private UISprite        m_BgSprite;
    private UISprite        m_QualityBoxSprite;

    private UITexture       m_IconSprite;

    private UILabel         m_NameLabel;
    private UILabel         m_BossLabel;
    private UILabel         m_LevelLabel;
    private UILabel         m_DescLabel;

  
    public static MonsterTipsView Show()
    {
        GameFramework.UIManager.Instance.ShowView<MonsterTipsView>(ViewID.MonsterTipsView);

        return GameFramework.UIBaseView.uiManager.GetView(ViewID.MonsterTipsView) as MonsterTipsView;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.ViewType = GameFramework.UIViewType.PopUp;
        this.ShowMode = GameFramework.UIViewShowMode.ExtenalStandalone;
        this.ColliderMode = GameFramework.UIViewColliderMode.Normal;
    }

    protected override void OnBindViewElements()
    {
        rootView = transform.Find("offset");
        m_BgSprite          = transform.Find("offset/bg").GetComponent<UISprite>();
        m_QualityBoxSprite  = transform.Find("offset/boxMonster").GetComponent<UISprite>();
        m_IconSprite        = transform.Find("offset/pic").GetComponent<UITexture>();

        m_NameLabel         = transform.Find("offset/lblName").GetComponent<UILabel>();
        m_BossLabel         = transform.Find("offset/boss").GetComponent<UILabel>();
        m_LevelLabel        = transform.Find("offset/lblLv").GetComponent<UILabel>();
        m_DescLabel         = transform.Find("offset/lblIntro").GetComponent<UILabel>();
    }

    public void UpdateView(Monster cfg)
    {
        SetNameLabel(cfg.name);
        SetIconSprite(cfg.imageName);
        // SpriteUtil maps the quality id to the frame sprite name.
        SetQualityBoxSprite(SpriteUtil.GetMonsterQuality(cfg.qualityId));
        SetLevelLabel(cfg.level);
        SetDescLabel(cfg.description);
        // The boss label shows for any monster type other than 0.
        SetBossLabelActive(cfg.type != 0);
    } 

    private void SetLevelLabel(int level)
    {
        m_LevelLabel.text = string.Format("Lv.{0}", level);
    }

    private void SetIconSprite(string name)
    {
        GameUtil.LoadHeadIcon(m_IconSprite.gameObject, name, ViewID.Invaild);
    }

    private void SetQualityBoxSprite(string name)
    {
        m_QualityBoxSprite.spriteName = name;
    }

    private void SetNameLabel(string name)
    {
        m_NameLabel.text = name;
    }

    private void SetBossLabelActive(bool active)
    {
        m_BossLabel.gameObject.SetActive(active);
    }

    private void SetDescLabel(string desc)
    {
        m_DescLabel.text = desc;
    }

    /// <summary>
    /// Places the tip above the monster. It starts at the monster's world position, then in local
    /// space rises by half of a 103-unit offset plus the background height, and shifts left by half
    /// the background width so it is centred horizontally.
    /// </summary>
    public void ResetPosition(Transform monsterTransform)
    {
        rootView.position = monsterTransform.position;

        Vector3 bgSizeV3 = m_BgSprite.localSize;
        Vector3 changePos = new Vector3(103, 103, 0);

        Vector3 nowPos = rootView.localPosition;
        nowPos.y = nowPos.y + changePos.y / 2 + bgSizeV3.y;
        nowPos.x = nowPos.x - bgSizeV3.x / 2;
        int ScreenWidth = DeviceInfo.DisplayScreenWidth;
        int ScreenHeight = DeviceInfo.DisplayScreenHeight;
        // Clamps x to [-W/2, W/2 - bgWidth] and y to [-(H/2 - bgHeight), H/2 - 60], using integer
        // halves of the display size. Example: 1280×720 with a 300×200 background gives x in
        // [-640, 340] and y in [-160, 300].
        if (nowPos.x < -ScreenWidth / 2)
        {
            nowPos.x = -ScreenWidth / 2;
        }
        else if (nowPos.x > ScreenWidth / 2 - bgSizeV3.x)
        {
            nowPos.x = ScreenWidth / 2 - bgSizeV3.x;
        }
        if (nowPos.y > ScreenHeight / 2 - 60)
        {
            nowPos.y = ScreenHeight / 2 - 60;
        }
        else if (nowPos.y < -(ScreenHeight / 2 - bgSizeV3.y))
        {
            nowPos.y = -(ScreenHeight / 2 - bgSizeV3.y);
        }

        rootView.localPosition = nowPos;
    }
}
