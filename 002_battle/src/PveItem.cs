/*
 * Drives one tile in the PvE entry list. The tile is bound once to a copy config, then refreshed
 * with activity data that sets its lock state, remaining attempts and a cooldown countdown.
 * SetData must run before UpdataItem, clickHandler or RefreshHotPoint, because each of them reads
 * copyEntry.copyType. UpdataItem works out isOpen and notOpenTip, shows either the lock mask or
 * the open container, and starts a one-second loop that counts remainSeconds down. The loop's
 * cancel handle is kept in a field so that each refresh, and the owning view, can stop it.
 */
using UnityEngine;
using System;

public partial class PveItem : MonoBehaviour
{
    private UITexture bg;
    private UISprite nameSprite;
    private UILabel descLabel;
    private UILabel numLabel;
    private UIButton resetBtn;
    private UILabel cdLabel;

    private GameObject openGo;
    private GameObject maskGo;
    /// <summary>
    /// Activity data from the latest UpdataItem; it is null when no activity matched, and
    /// clickHandler checks for that before reading it.
    /// </summary>
    private PveService.PveActivity pve;
    private CONFIG_pve.copyEntry copyEntry;
    /// <summary>
    /// Minimum level from the open-level config, shown in the cooldown label while the entry is
    /// locked.
    /// </summary>
    private int openLev;
    private bool isOpen;

    /// <summary>
    /// Handle that RunLoop hands back for the countdown; null when no loop is stored.
    /// </summary>
    private Action cancel;

    private GameObject redPoint;
    private string notOpenTip;

    private string[] sprites = new string[] {
        string.Empty,
        string.Empty,
        "ZT_LianQiShanGu",
        "ZT_JuBaoZhiDi",
        "ZT_ShengCunHuanJing",
        "ZT_WanXianZhen",
        "ZT_WuJingZhanHuo",
        "ZT_ShiLian"
    };

    void Awake()
    {
        // These child paths must match the entry prefab, since each component lookup below goes
        // through the found child.
        openGo = transform.FindChild("Container").gameObject;

        bg = transform.FindChild("Icon").GetComponent<UITexture>();

        numLabel = transform.FindChild("Container/Label/Label").GetComponent<UILabel>();
        resetBtn = transform.FindChild("Container/Label/Button").GetComponent<UIButton>();
        cdLabel = transform.FindChild("Label1").GetComponent<UILabel>();

        maskGo = transform.FindChild("Suo").gameObject;

        redPoint = transform.Find("Icon/redPoint").gameObject;
        EventDelegate.Add(resetBtn.onClick, resetHandler);

        // The whole tile is the click target, so a tap anywhere on it runs clickHandler.
        UIEventListener.Get(gameObject).onClick = clickHandler;
    }

    void clickHandler(GameObject go)
    {
        // isOpen and notOpenTip are only set by UpdataItem, so before the first refresh every
        // click lands here.
        if (!isOpen)
        {
            UIMsgTips.Show(notOpenTip);
            return;
        }

        //倒计时剩余时间和剩余次数
        if (pve != null && pve.remainSeconds > 0 && pve.remainTimes > 0)
        {
            // Blocked only while time and attempts both remain; with no attempts left or the timer
            // at zero, the click goes on to the dispatch below.
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("726").Text);
            return;
        }
        
        // Each copy type opens its own flow, and the first three set PVETrialLogic.showType before
        // sending their request. A copy type with no case here does nothing.
        switch (copyEntry.copyType)
        {
            case (int)eTrialType.Star:
                PVETrialLogic.showType = (int)eTrialType.Star;
                NetMsg_Trial.SendMsgOfTrialData();
                break;

            case (int)eTrialType.Magic:
                PVETrialLogic.showType = (int)eTrialType.Magic;
                NetMsg_Trial.SendTrailValley();
                break;

            case (int)eTrialType.Celestial:
                PVETrialLogic.showType = (int)eTrialType.Celestial;
                NetMsg_Trial.SendMsgOfCelestialData(null);
                break;
            case (int)eTrialType.Tower:
                NetMsg_Tower.SendMsgGetTowerPanel();
                break;
            case (int)eTrialType.War://无尽战火
                NetMsg_UnendingWar.getInfoRequest();
                break;
            case (int)eTrialType.BattleTower:
                BattleTowerDataMgr.BattleTowerMainViewLogic.ShowBattleTowerMainView();
                break;
            case (int)eTrialType.TEAM_BATTLE:
                NetMsg_TeamBatlle.SendEntryView(null);
                break;
            // Copy type 9 has no eTrialType case here; checkIsOpen maps it to the WORLD_BOSS open
            // level.
            case 9:
                WBMainViewLogic.showView();
                break;
        }

    }

    void resetHandler()
    {

    }

    /// <summary>
    /// Maps copyEntry.copyType to an open-level type; a type with no case stays NONE and is checked
    /// as NONE.
    /// </summary>
    void checkIsOpen(int type)
    {
        eOpenLevelType levelType = eOpenLevelType.NONE;
        switch (copyEntry.copyType)
        {
            case (int)eTrialType.Star:
                levelType = eOpenLevelType.TRIAL;
                break;
            case (int)eTrialType.Magic:
                levelType = eOpenLevelType.TRIAL2;
                break;
            case (int)eTrialType.Celestial:
                levelType = eOpenLevelType.CELETRIAL;
                break;
            case (int)eTrialType.Tower:
                levelType = eOpenLevelType.TOWER;
                break;
            case (int)eTrialType.War:
                levelType = eOpenLevelType.COPY_TYPE_WARFARE;
                break;
            case (int)eTrialType.BattleTower:
                levelType = eOpenLevelType.BATTLETOWER;
                break;
            case (int)eTrialType.TEAM_BATTLE:
                levelType = eOpenLevelType.TEAM_BATTLE;
                break;
            case 9:
                levelType = eOpenLevelType.WORLD_BOSS;
                break;
        }

        // CheckOpenShowTip fills notOpenTip through its out parameter, and clickHandler shows that
        // text for a locked entry.
        isOpen = OpenLevelLimitHelper.instance.CheckOpenShowTip(levelType, false, out notOpenTip);

        openLev = OpenLevelLimitHelper.instance.GetOpenLevelLimitCfg(levelType).minLevel;

        
    }

    public void SetData(CONFIG_pve.copyEntry copyEntry)
    {
        // A null config is ignored, leaving any earlier binding and texture in place.
        if (copyEntry == null) return;

        this.copyEntry = copyEntry;

        // The texture path is the PVE pack folder plus the config's icon name plus ".png".
        bg.mainTexture = AssetManager.Instance.LoadRes("Assets/Textures/PackIn/PVE/" + copyEntry.icon + ".png", typeof(Texture)) as Texture;

    }

    public void UpdataItem(PveService.PveActivity pveActivity)
    {
        // Stops the previous countdown first; otherwise every refresh would add another per-second
        // loop writing to the same labels.
        CancelRunLoop();

        pve = pveActivity;

        checkIsOpen(copyEntry.copyType);

        if (!isOpen)
        {
            // Locked entries get a grayed icon, and RestoreTexture undoes this when a later
            // refresh finds the entry open.
            GameUtil.GrayTexture(bg);
        }
        else
        {
            GameUtil.RestoreTexture(bg);
        }

        maskGo.SetActive(!isOpen);
        openGo.SetActive(isOpen);

        // The title text depends on copy type; types without a case get config text 728.
        UILabel label = GameObjectExtension.FindThenScript<UILabel>(gameObject, "Container/Label");
        if(label != null)
        {
            switch(copyEntry.copyType)
            {
                case (int)eTrialType.Tower:
                    label.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("727").Text;
                    break;
                case (int)eTrialType.BattleTower:
                    label.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("727").Text;
                    break;
                case (int)eTrialType.War:
                    label.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("729").Text;
                    break;
                case (int)eTrialType.TEAM_BATTLE:
                    label.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("730").Text;
                    break;
                case 9:
                    label.text = WBFightHelper.GetHelper().GetPveTips();
                    break;
                default:
                    label.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("728").Text;
                    break;
            }
        }

        if(copyEntry.copyType == (int)eTrialType.War || copyEntry.copyType == (int)eTrialType.TEAM_BATTLE || copyEntry.copyType == 9)
        {
            //这几种剩余次数没有意义 隐藏次数显示
            numLabel.gameObject.SetActive(false);
        }
        else
        {
            numLabel.gameObject.SetActive(true);
        }

        if (pveActivity != null)
        {
            numLabel.text = pveActivity.remainTimes.ToString();
            // Red while attempts remain, white at zero or below.
            numLabel.color = pveActivity.remainTimes <= 0 ? Color.white : Color.red;

            // Open entries show the formatted remaining time; locked ones show the required level
            // between texts 731 and 563.
            cdLabel.text = isOpen ? TimeUtil.GetCDTime(pveActivity.remainSeconds, eCDTime.Format).ToString() : ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("731").Text + openLev + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("563").Text;
            // The countdown label shows only while both time and attempts remain; for example, 30
            // seconds with 0 attempts hides it.
            if (pveActivity.remainSeconds <= 0 || pveActivity.remainTimes == 0)
            {
                cdLabel.gameObject.SetActive(false);
            }
            else
            {
                cdLabel.gameObject.SetActive(true);
            }

            // Ticks every second, decrementing remainSeconds on pveActivity. Trace with 2 seconds:
            // tick one shows 1, tick two shows 0 and hides the label, and tick three reaches -1
            // and ends the loop.
            MultiTasks.AsynUITask.RunLoop(this, 1, () =>
            {
                pveActivity.remainSeconds -= 1;
                // The test is below zero rather than at zero, so the tick that reaches 0 still
                // updates and hides the label before the loop ends.
                if (pveActivity.remainSeconds < 0)
                {
                    //结束
                    cancel = cancel.DoOnceNull();
                }


                string text = TimeUtil.GetCDTime(pveActivity.remainSeconds, eCDTime.Format);
                cdLabel.text = isOpen ? text : ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("731").Text + openLev + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("563").Text;
                if (pveActivity.remainSeconds <= 0)
                {
                    cdLabel.gameObject.SetActive(false);
                }

            }, out cancel);

            
           
        }
        else
        {
            // Without activity data there is no countdown, and the label stays hidden.
            cdLabel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The list view also calls this when it hides, so no loop keeps running on a hidden tile.
    /// </summary>
    public void CancelRunLoop()
    {
        if (cancel != null)
        {
            cancel = cancel.DoOnceNull();
        }
    }

    /// <summary>
    /// Every tile receives this call, and only the tile whose copy type equals type toggles its red
    /// point.
    /// </summary>
    public void RefreshHotPoint(int type, bool show)
    {
        if ((int)copyEntry.copyType == type)
        {
            redPoint.SetActive(show);
        }
    }
}
