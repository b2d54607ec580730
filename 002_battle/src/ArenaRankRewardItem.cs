/*
 * Renders one historical arena rank reward row and handles its claim click. Awake binds the child
 * widgets. InitData then stores the config, builds one icon per reward, colours the background and
 * refreshes the row. The claim status comes from the gained flag first, then from the player's
 * best arena place compared with the config's rank limit. Both the row and every reward icon send
 * clicks to the same handler.
 */
using System;
using UnityEngine;
using GameFramework;

public class ArenaRankRewardItem : MonoBehaviour
{
    public UILabel m_ItemDesc;

    public UITexture m_HeadIcon;
    public UILabel m_PlayerName;
    public UILabel m_PlayerNumDesc;

    private UITable rewardTable;
    private GameObject gainedSprite;
    private UITexture bgTexture;
    public UIButton rewardBtn;
    private GameObject canGainEffestGO;

    private int stageId;
    private bool gained;
   
    private ArenaHistoryRewardCfg cfg;

    private enum RewardStatus
    {
        Gained,
        CanGain,
        CanNotGain
    }

    /// <summary>
    /// Smaller place numbers are better. Best place 8 with limit 10 gives CanGain, 12 gives
    /// CanNotGain, and equal to the limit counts as reached.
    /// </summary>
    private RewardStatus GetRewardStatus()
    {
        if (gained)
        {
            return RewardStatus.Gained;
        }
        else
        {
            if (ArenaMgr.instance.GetMyArenaData().maxPlace <= cfg.GetRankLimit())
            {
                return RewardStatus.CanGain;
            }
            else
            {
                return RewardStatus.CanNotGain;
            }
        }
    }

    public int StageId
    {
        get
        {
            return stageId;
        }
    }

    public bool Gained
    {
        get
        {
            return gained;
        }
    }

    void Awake()
    {
        BindElements();
    }

    public void InitData(ArenaHistoryRewardCfg cfg)
    {
        this.cfg = cfg;
        stageId = cfg.StageId;
        InitRewards();
        ChooseBg();
        // Passes the current gained flag, which stays false on a fresh item until UpdateItem is
        // called with true.
        UpdateItem(gained);
    }

    public void UpdateItem(bool isItemGained)
    {
        // Stored before the status checks below, because they read it.
        gained = isItemGained;
        m_ItemDesc.text = string.Format("{0}", cfg.GetRankLimit().ToString());
        gainedSprite.SetActive(GetRewardStatus() == RewardStatus.Gained);
        canGainEffestGO.gameObject.SetActive(GetRewardStatus() == RewardStatus.CanGain);
    }
    private void BindElements()
    {
        m_ItemDesc = gameObject.FindCom("Sprite/Label").GetComponent<UILabel>();
        m_HeadIcon = gameObject.FindCom("Head/Texture").GetComponent<UITexture>();
        m_PlayerName = gameObject.FindCom("Head/Name").GetComponent<UILabel>();
        m_PlayerNumDesc = gameObject.FindCom("Head/number").GetComponent<UILabel>();
        rewardTable = gameObject.FindCom("Table").GetComponent<UITable>();
        bgTexture = gameObject.GetComponent<UITexture>();
        rewardBtn = gameObject.GetComponent<UIButton>();
        gainedSprite = gameObject.FindCom("GainedSprite");

        GameFramework.UIUtility.SetButtonEventDelegate(rewardBtn, OnBtnClick);
        canGainEffestGO = gameObject.FindCom("fx_liu");
    }

    private void InitRewards()
    {
        // The reward string holds comma-separated id_count pairs. Each pair creates an icon under
        // the table with a press tip, and clicking the icon acts like clicking the row.
        string[] rewardItems = cfg.Reward.Split(',');
        foreach (string item in rewardItems)
        {
            string[] param = item.Split('_');
            int id = int.Parse(param[0]);
            int count = int.Parse(param[1]);

            PartItemIcon partItem = PartItemIcon.GetItemIcon(rewardTable.transform);
            partItem.bPressShowTip = true;
            partItem.SetData(id,count,false);
            partItem.ItemOnClick = OnBtnClick;
        }
    }

    private void ChooseBg()
    {
        // An empty colour keeps the prefab colours. Otherwise the parsed colour also becomes the
        // button's hover and pressed tint.
        if (string.IsNullOrEmpty(cfg.frontBgColor))
        {
        }
        else
        {
            bgTexture.color = cfg.parsedFrontBgColor;
            rewardBtn.hover = rewardBtn.pressed = cfg.parsedFrontBgColor;
        }
    }

    private void OnBtnClick()
    {
        RewardStatus rewardStatus = GetRewardStatus();
        if (rewardStatus == RewardStatus.Gained)
        {
            // Already claimed and rank not reached each show a config text tip. Only CanGain sends
            // the claim request with this row's config.
            CodeChineseCfg cfg = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("330");
            UIMsgTips.Show(cfg.Text);
        }
        else if (rewardStatus == RewardStatus.CanNotGain)
        {
            CodeChineseCfg cfg = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("331");
            UIMsgTips.Show(cfg.Text);
        }
        else
        {
            ArenaMgr.instance.ReqArenaHistoryRankRewardGain(cfg);
        }
    }
}
