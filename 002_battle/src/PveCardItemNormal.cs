/*
 * Drives one card in the trial list. UpdateItem fills the boss and difficulty sprites from a level
 * config, checks whether the main role's level unlocks the card, and grays the sprites if it does
 * not. IsOpen later turns that state into a yes or no answer and shows a tip when the answer is
 * no. SetAlpha and SetDepth change all four widgets that Awake looks up, so Awake has to run
 * before any other call.
 */
using UnityEngine;
using System;

public class PveCardItemNormal : MonoBehaviour 
{
    private UISprite spriteIcon;
    private UISprite spriteDegree;
    private UILabel label;
    private UISprite sprite;
    private CONFIG_pve.copyInfo m_CopyInfoCfg;
    private bool isOpen;

    public CopyTrialService.TrialData m_TrialData;
    public CONFIG_pve.copyLevel copyLevel;

    public bool IsCurrent = false;

    void Awake()
    {
        sprite = this.gameObject.GetComponent<UISprite>();
        spriteIcon = gameObject.FindThenScript<UISprite>("boss");
        spriteDegree = gameObject.FindThenScript<UISprite>("degree");
        label = gameObject.FindThenScript<UILabel>("Label");
    }

    public void UpdateItem(CopyTrialService.TrialData data, CONFIG_pve.copyLevel cfg)
    {
        string lbelStr = string.Empty;
        var player = NSGameData.GameData.MainRole;
        m_TrialData = data;
       
        // IsOpen refuses entry with tip 718 when this lookup returns null, before it checks
        // anything else.
        m_CopyInfoCfg = CopyInfoCfgHelper.Instance.GetCopyInfoCfg(m_TrialData.infoId);
        copyLevel = cfg;

        if (data != null)
        {
            spriteIcon.spriteName = cfg.bossIcon;
            spriteIcon.MakePixelPerfect();
            spriteDegree.spriteName = cfg.degreeIcon;
            // The card is open once the main role's level reaches openLv; for example, level 30
            // against an openLv of 30 counts as open.
            if (player.Level >= cfg.openLv)
            {
                isOpen = true;
            }
            else
            {
                isOpen = false;
                lbelStr = "(" + cfg.openLv + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("717").Text;
                
            }

        }
        else
        {
            isOpen = false;
            spriteDegree.spriteName = "ZT_WeiKaiQi";
        }
        
        label.text = lbelStr;

        GameUtil.GraySprite(spriteIcon, isOpen == false);
        GameUtil.GraySprite(spriteDegree, isOpen == false);
    }

    public bool IsOpen()
    {
        if (m_CopyInfoCfg == null)
        {
            UIMsgTips.ShowText(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("718").Text);
            return false;
        }
        // An open card still needs remaining attempts: a copyCount of 0 or less refuses entry with
        // message 54.
        if (isOpen)
        {
            if (m_TrialData.copyCount <= 0)
            {
                UIMsgTips.ShowText(ChineseCfgHelper.instance.GetString("54"));
                return false;
            }
        }
        else 
        {
            // The locked message replaces its "{1}" placeholder with the required level.
            UIMsgTips.ShowText(ChineseCfgHelper.instance.GetString("51").Replace("{1}", copyLevel.openLv.ToString() ));
            return false;
        }
       

        return true;
    }

    public void SetAlpha(float alpha)
    {
        label.alpha = sprite.alpha = spriteIcon.alpha = spriteDegree.alpha = alpha;
    }

    /// <summary>
    /// 设置层级
    /// </summary>
    public void SetDepth(int depth)
    {
        IsCurrent = (depth == 5000);
        // Depths are added, not assigned, so calling SetDepth twice offsets each widget by the sum
        // of both values; IsCurrent is true only for the 5000 offset.
        sprite.depth += depth;
        spriteDegree.depth += depth;
        spriteIcon.depth += depth;
        label.depth += depth;
    }
}
