/*
 * Head frame for one team hero. Awake finds the child widgets by name. UdateItem then shows the
 * item and fills its head icon, quality background, level and stars from a TeamHero and its role
 * config. Widgets are bound only in Awake, so UdateItem needs an item whose Awake has run.
 */
using UnityEngine;

/// <summary>
/// 英雄等级提升界面英雄头像框
/// </summary>
public class UITeamHeroItem : MonoBehaviour 
{
    //头像
    private UITexture head;
    //头像品阶背景
    private UISprite qualityBg; 
    //等级
    private UILabel levelLabel;
    //星级模块
    private UIGrid starGrid;
    
    private void Awake()
    {
         bindElement();
    }
    
    /// <summary>
    /// 获取模块里的元素
    /// </summary>
    private void bindElement()
    {
         // Child names must match exactly; Transform.Find returns null for a missing child.
         head = transform.Find("Head").GetComponent<UITexture>();
         qualityBg = transform.Find("qualityBg").GetComponent<UISprite>();
         levelLabel = transform.Find("level").GetComponent<UILabel>();
         starGrid = transform.Find("Stars").GetComponent<UIGrid>();
    }
    
    /// <summary>
    /// 根据传入的英雄数据更新头像
    /// </summary>
    /// <param name="heroData"></param>
    public void UdateItem(TeamHero heroData)
    {
        // Activates the object so a previously hidden item reappears.
        gameObject.SetActive(true);
        // The role config is keyed by TemplateId and supplies the battle icon.
        CONFIG_role.RoleCfg cfg = ICfgHelper<RoleCfgHelper,CONFIG_role.RoleCfg>.instance.GetCfg(heroData.TemplateId);
        GameUtil.LoadHeadIcon(head.gameObject,cfg.battleIcon,ViewID.Invaild);
        qualityBg.spriteName = SpriteUtil.GetHeroQuality(heroData.QualityId);
        levelLabel.text = heroData.Level.ToString();
        // StarLevel fills both star arguments, for the current and the shown count.
        PartStar. UpdateStarShow(starGrid,heroData.StarLevel,heroData.StarLevel,EStarSizeType.STAR_MIDDLE);
    }
    
    /// <summary>
    /// 头像状态修改
    /// </summary>
    /// <param name="active"></param>
    public void SetActive(bool active)
    {
        gameObject.SetActive(active);
    }
}
