/*
 * Draws one trial difficulty card and decides whether it can be entered. UpdateItem stores the
 * trial data and level config, then compares the main role's Level with openLv. A locked card has
 * its sprites grayed and the lock shown. The first time an open card is drawn at a difficulty not
 * yet recorded by PVETrialScLockEffect, it plays a two-second unlock animation and then records
 * it. IsOpen is the click gate, showing a tip for each refusal.
 */
using CopyTrialService;
using System;
using System.Collections;
using UnityEngine;

public class PveCardItem : MonoBehaviour
{
    
    private UISprite spriteIcon;
    
    private UISprite spriteDegree;
    
    private UILabel label;
    
    private UISprite sprite;
    
    private UIButton btn;
    
    private UISprite spriteLock;
    
    private CONFIG_pve.copyInfo m_CopyInfoCfg;
    
    private bool isOpen;
    
    public CopyTrialService.TrialData m_TrialData;
    
    public CONFIG_pve.copyLevel copyLevel;
    
    public bool IsCurrent = false;
    
    private float spriteAlpha;
    
    private GameObject lockEffect;
    
    private Animator lockAnim;
    
    /// <summary>
    /// Looks up child widgets by path under offset. Each hover event on the button reapplies
    /// spriteAlpha. The lock sprite is grayed once here.
    /// </summary>
    private void Awake()
    {
        sprite = base.gameObject.FindCom("offset/bg").GetComponent<UISprite>();
        btn = base.gameObject.GetComponent<UIButton>();
        UIEventListener.Get(btn.gameObject).onHover = delegate(GameObject a, bool b)
        {
            FlushAlpha();
        };
        spriteIcon = base.gameObject.FindThenScript<UISprite>("offset/boss");
        spriteDegree = base.gameObject.FindThenScript<UISprite>("offset/degree");
        label = base.gameObject.FindThenScript<UILabel>("offset/Label");
        spriteLock = base.gameObject.FindCom("offset/Lock").GetComponent<UISprite>();
        lockEffect = base.gameObject.FindCom("offset/lockeffect");
        lockAnim = base.gameObject.FindCom("offset").GetComponent<Animator>();
        GameUtil.GraySprite(spriteLock, true);
    }
    
    public void UpdateItem(CopyTrialService.TrialData data, CONFIG_pve.copyLevel cfg)
    {
        string labelText = string.Empty;
        tagPlayerData mainRole = NSGameData.GameData.MainRole;
        m_TrialData = data;
        m_CopyInfoCfg = CopyInfoCfgHelper.Instance.GetCopyInfoCfg(m_TrialData.infoId);
        copyLevel = cfg;
        if (data != null)
        {
            spriteIcon.spriteName = cfg.bossIcon;
            spriteIcon.MakePixelPerfect();
            spriteDegree.spriteName = cfg.degreeIcon;
            // A card opens at exactly openLv. Below it, the label shows "(" plus openLv plus
            // config text 717, so openLv 30 starts with "(30".
            if (mainRole.Level >= cfg.openLv)
            {
                isOpen = true;
            }
            else
            {
                isOpen = false;
                labelText = "(" + cfg.openLv + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("717").Text;
            }
        }
        else
        {
            isOpen = false;
            spriteDegree.spriteName = "ZT_WeiKaiQi";
        }

        label.text = labelText;
        GameUtil.GraySprite(spriteIcon, !isOpen);
        GameUtil.GraySprite(spriteDegree, !isOpen);
        GameUtil.GraySprite(sprite, !isOpen);
        
        SetLockStatus(isOpen);
        
        FlushAlpha();
    }
    
    /// <summary>
    /// The lock sprite shows only while locked. An open card starts the unlock animation only if no
    /// recorded difficulty for this info id is at or above this card's position.
    /// </summary>
    private void SetLockStatus(bool isOpen)
    {
        spriteLock.gameObject.SetActive(!isOpen);
        bool effectShowed = PVETrialScLockEffect.Instance.IsLockEffectShowed(m_TrialData.infoId, CalDiffValue());
        if (isOpen && !effectShowed)
        {
            StartCoroutine(OpenLock());
        }
    }
    
    /// <summary>
    /// Shows the lock and effect with the animator running, waits 2 seconds, hides them, then
    /// records the difficulty so later redraws skip the animation.
    /// </summary>
    private IEnumerator OpenLock()
    {
        spriteLock.gameObject.SetActive(true);
        lockEffect.SetActive(true);
        lockAnim.enabled = true;
        yield return new WaitForSeconds(2f);
        lockEffect.SetActive(false);
        spriteLock.gameObject.SetActive(false);
        lockAnim.enabled = false;
        PVETrialScLockEffect.Instance.ShowEffect(m_TrialData.infoId, CalDiffValue());
    }
    
    /// <summary>
    /// Returns this level's 1-based position in the comma-separated degreeID list of its copy info.
    /// With "11,12,13" and level degreeID "12" it returns 2, and a level not in the list counts as
    /// 1.
    /// </summary>
    private int CalDiffValue()
    {
        string[] degreeIds = m_CopyInfoCfg.degreeID.Split(',');
        int position = 1;
        for (int i = 0; i < degreeIds.Length; i++)
        {
            if (degreeIds[i].Equals(copyLevel.degreeID))
            {
                position = i + 1;
                break;
            }
        }
        
        return position;
    }
    
    /// <summary>
    /// Refuses with a tip when the copy info config is missing (text 718), when the level is locked
    /// (text 51 with {1} replaced by openLv), or when the level is open but copyCount is 0 or below
    /// (text 54).
    /// </summary>
    public bool IsOpen()
    {
        if (m_CopyInfoCfg == null)
        {
            UIMsgTips.ShowText(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("718").Text);
            return false;
        }
        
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
            UIMsgTips.ShowText(ChineseCfgHelper.instance.GetString("51").Replace("{1}", copyLevel.openLv.ToString()));
            return false;
        }
        
        return true;
    }
    
    /// <summary>
    /// The value is kept so FlushAlpha can reapply it on each hover.
    /// </summary>
    public void SetAlpha(float alpha)
    {
        spriteAlpha = alpha;
        FlushAlpha();
    }
    
    private void FlushAlpha()
    {
        UISprite uisprite = sprite;
        float alpha = spriteAlpha;
        spriteLock.alpha = alpha;
        label.alpha = alpha;
        spriteIcon.alpha = alpha;
        spriteDegree.alpha = alpha;
        uisprite.alpha = alpha;
    }
    
    /// <summary>
    /// Adds depth to each widget's current depth instead of setting it, so repeated calls
    /// accumulate. Only a depth of exactly 5000 marks the card as current.
    /// </summary>
    public void SetDepth(int depth)
    {
        IsCurrent = (depth == 5000);
        sprite.depth += depth;
        spriteDegree.depth += depth;
        spriteIcon.depth += depth;
        label.depth += depth;
        spriteLock.depth += depth;
    }
}
