/*
 * Main world boss screen. It shows the boss's portrait, name, HP text and bar, a 3D model that can
 * be dragged to rotate, either the fight button or end-of-fight tips depending on state, and a
 * damage ranking with the player's own row. Show saves the init callback in a static field and
 * also registers recoverEvent with UIManager, which runs the saved callback again on the view it
 * gets back. UpdateInternal is the main refresh entry: it fills the boss info, optionally rebuilds
 * the model, and calls InitRank, which builds the rank list through BindRankContainer.
 */
using System;
using GameFramework;
using UnityEngine;
using System.Collections.Generic;
using UIEventSystem;
using WorldBoss;

public class WBMainView : UIBaseView
{
    const string BossModelPath = "offset/RoleModel";

    const string BossHeadPath = "offset/BossInfo/BossHead/head";
    const string BossNamePath = "offset/BossInfo/BossName";
    const string BossHPRate = "offset/BossInfo/Rate";
    const string BossHPSliderPath = "offset/BossInfo/Progress";
    const string BossBornTipsPath = "offset/BossInfo/CommingTime";
    const string BtnClosePath = "offset/CloseBtn";
    const string BtnRulePath = "offset/Rule";
    const string BtnRewardRulePath = "offset/RewardIntro";
    const string BtnFightPath = "offset/Fight";
    const string ObjEndFightPath = "offset/LastFight";
    const string EndFightTipsPath = "offset/LastFight/Label";

    const string InRankPath = "offset/Rank/Player/InRank";
    const string RoleRankPath = "offset/Rank/Player/InRank/number";
    const string RoleNamePath = "offset/Rank/Player/InRank/Name";
    const string RoleDamagePath = "offset/Rank/Player/InRank/Harm";

    const string OutRankPath = "offset/Rank/Player/OutRank";
    const string ScrollViewPath = "offset/Rank/Scroll View";
    const string RankGridPath = "offset/Rank/Scroll View/Grid";

    const string BtnArrowPaht = "offset/Rank/BG/jiantou";
    const string CurRankTitlePath = "offset/Rank/Tiltle/Label1";
    const string LastRankTitlePath = "offset/Rank/Tiltle/Label";

    /// <summary>
    /// m_BossModel is the anchor found in the prefab, and bossModel is the spawned model instance
    /// under it. SetBossModel destroys that instance before creating a new one.
    /// </summary>
    GameObject m_BossModel;
    GameObject bossModel;

    //left info
    UITexture m_BossHead;
    UISprite m_BossName;
    UILabel m_BossHPRate;
    UISlider m_BossHPSlider;
    UILabel m_BossBornTips;
    UIButton m_BtnClose;
    UIButton m_Rule;
    UIButton m_RewardRule;
    UIButton m_BtnFight;
    GameObject m_EndFightObj;
    UILabel m_EndFightTips;

    //right ranklist
    GameObject InRank;
    UILabel m_RoleRank;
    UILabel m_RoleName;
    UILabel m_RoleDamage;

    //right ranklist
    UILabel OutRank;
    UIGrid m_RankGrid;
    UIScrollView m_ScrollView;

    GameObject m_Rank;
    GameObject m_CurRankTitle;
    GameObject m_LastRankTitle;

    private static Action<WBMainView> initViewFunc;
    /// <summary>
    /// The callback is called immediately and also kept for recoverEvent.
    /// </summary>
    public static void Show(Action<WBMainView> callBack)
    {
        initViewFunc = callBack;
        WBMainView thisView = UIManager.Instance.ShowView<WBMainView>(ViewID.WB_MainView, recoverEvent);
        callBack(thisView);
    }

    /// <summary>
    /// A null view, or one that is not a WBMainView, is skipped or passed on as null by the "as"
    /// cast. The saved callback runs only if Show has stored one.
    /// </summary>
    public static void recoverEvent(GameFramework.View view)
    {
        if (view)
        {
            WBMainView thisView = view as WBMainView;
            if (initViewFunc != null)
            {
                initViewFunc(thisView);
            }
        }
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetNormalViewProperty();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        m_BossModel = gameObject.FindCom(BossModelPath);

        m_BossHead = gameObject.FindThenScript<UITexture>(BossHeadPath);
        m_BossName = gameObject.FindThenScript<UISprite>(BossNamePath);
        m_BossHPRate = gameObject.FindThenScript<UILabel>(BossHPRate);
        m_BossHPSlider = gameObject.FindThenScript<UISlider>(BossHPSliderPath);
        m_BossBornTips = gameObject.FindThenScript<UILabel>(BossBornTipsPath);
        m_BtnClose = gameObject.FindThenScript<UIButton>(BtnClosePath);
        m_Rule = gameObject.FindThenScript<UIButton>(BtnRulePath);
        m_RewardRule = gameObject.FindThenScript<UIButton>(BtnRewardRulePath);
        m_BtnFight = gameObject.FindThenScript<UIButton>(BtnFightPath);
        m_EndFightObj = gameObject.FindCom(ObjEndFightPath);
        m_EndFightTips = gameObject.FindThenScript<UILabel>(EndFightTipsPath);

        InRank = gameObject.FindCom(InRankPath);
        m_RoleRank = gameObject.FindThenScript<UILabel>(RoleRankPath);
        m_RoleName = gameObject.FindThenScript<UILabel>(RoleNamePath);
        m_RoleDamage = gameObject.FindThenScript<UILabel>(RoleDamagePath);

        OutRank = gameObject.FindThenScript<UILabel>(OutRankPath);
        m_RankGrid = gameObject.FindThenScript<UIGrid>(RankGridPath);
        m_ScrollView = gameObject.FindThenScript<UIScrollView>(ScrollViewPath);

        m_CurRankTitle = gameObject.FindCom(CurRankTitlePath);
        m_LastRankTitle = gameObject.FindCom(LastRankTitlePath);
    }

    public void SetBtnCloseEvt(Action CallBack)
    {
        m_BtnClose.SetClickEvent(CallBack);
    }

    public void SetBtnFightEvt(Action CallBack)
    {
        m_BtnFight.SetClickEvent(CallBack);
    }

    public void SetBtnRuleEvt(Action CallBack)
    {
        m_Rule.SetClickEvent(CallBack);
    }

    public void SetBtnRwRuleEvt(Action CallBack)
    {
        m_RewardRule.SetClickEvent(CallBack);
    }

    /// <summary>
    /// Passing updateBoss as false keeps the existing model, so it is not destroyed and respawned.
    /// The last-rank title shows in PreStart and NewBoss, and the current-rank title shows in every
    /// state but PreStart, so in NewBoss both are active.
    /// </summary>
    public void UpdateInternal(WBData data, WBCfg cfg, Monster monster, bool updateBoss)
    {
        Debug.Log("world boss state:" + data.State);

        GameUtil.LoadHeadIcon(m_BossHead.gameObject, monster.imageName, ViewID.Invaild);
        m_BossName.spriteName = cfg.BossName;
        m_BossHPRate.text = WBMainViewLogic.GetTenThousandStr(data.CurLife) + "/" + WBMainViewLogic.GetTenThousandStr(data.MaxLife);
        m_BossHPSlider.value = data.HpRate();
        if (updateBoss)
        {
            SetBossModel(monster.modeId, cfg);
        }
        InitRank(data);
        m_LastRankTitle.SetActive(data.State == WBState.PreStart || data.State == WBState.NewBoss);
        m_CurRankTitle.SetActive(data.State != WBState.PreStart);
        m_BossBornTips.gameObject.SetActive(data.State == WBState.PreStart);
        m_BossBornTips.text =ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1068").Text + TimeUtil.GetTimeStrInDay(data.StartTime) +ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1069").Text;

        // The fight button shows in FightStart and PreStart; every other state shows the
        // end-of-fight block instead.
        if (data.State == WBState.FightStart || data.State == WBState.PreStart)
        {
            m_BtnFight.gameObject.SetActive(true);
            m_EndFightObj.SetActive(false);
        }
        else
        {
            m_BtnFight.gameObject.SetActive(false);
            m_EndFightObj.SetActive(true);
            string tips = ChineseCfgHelper.instance.GetString("WorldBossKilledTips");
            string tips2 = ChineseCfgHelper.instance.GetString("WorldBossLeaveTips");
            // Without the killed text or last fight info, the leave text with EndTime is used. If
            // that text is missing too, the method returns and the label keeps its previous text.
            if (tips == null || data.LastFightInfo == null)
            {
                if(tips2 != null)
                {
                    tips2 = string.Format(tips2, TimeUtil.GetTimeStrInDay(data.EndTime));
                    m_EndFightTips.text = tips2;
                }
                else
                    return;
            }
            else
            {
                // The times are divided by 1000, so they are in milliseconds. A gap of 125000
                // gives 125 seconds for GetCDTime.
                long costTime = (data.LastFightInfo.Time - data.StartTime) / 1000;
                tips = string.Format(tips, TimeUtil.GetCDTime((int)costTime, eCDTime.Format), data.LastFightInfo.UserName);
                m_EndFightTips.text = tips;
            }
        }
    }

    /// <summary>
    /// A null rank, or UserRank -1, shows the out-of-rank row. A nonzero rank outside PreStart
    /// shows the in-rank row. UserRank 0, or PreStart with a valid rank, leaves both rows as they
    /// were.
    /// </summary>
    private void InitRank(WBData data)
    {
        WBRankInfo rankData = WBRankInfoHolder.Instance.Get();
        WBUserData userData = WBUserDataHolder.Instance.Get();
        if (rankData == null || rankData.UserRank == -1)
        {
            OutRank.gameObject.SetActive(true);
            InRank.gameObject.SetActive(false);
        }
        else
        {
            if (rankData.UserRank != 0 && data.State != WBState.PreStart)
            {
                OutRank.gameObject.SetActive(false);
                InRank.gameObject.SetActive(true);
            }
        }
        List<IHurtData> tmpDataSource = new List<IHurtData>();
        if (rankData != null && rankData.RankList != null)
        {
            for (int i = 0; i < rankData.RankList.Count; i++)
            {
                tmpDataSource.Add(rankData.RankList[i]);
            }
        }
        long totalHP = 0;
        // NewBoss and PreStart measure rank percentages against RankBossHP; the other states use
        // the current boss's MaxLife.
        if (data.State == WBState.NewBoss || data.State == WBState.PreStart)
        {
            totalHP = data.RankBossHP;
        }
        else
        {
            totalHP = data.MaxLife;
        }
        BindRankContainer(tmpDataSource, tmpDataSource.Count, totalHP);

    }

    /// <summary>
    /// The main role's row is matched by user name, and its index and damage are copied into the
    /// in-rank labels. Example: 250000 damage of 1000000 total gives 0.25, which "{0:P}" formats as
    /// a percentage. If totalHP is 0, the double division yields infinity or NaN rather than
    /// throwing.
    /// </summary>
    private void BindRankContainer(IEnumerable<IHurtData> dataset, int cout, long totalHP)
    {
        m_RankGrid.UpdateContainer<IHurtData, PartWBRank>(dataset, cout, PartWBRank.GetPrefab(), (data, item, index) =>
            {
                item.UpdateItem(data, index, totalHP);

                if (String.Equals(data.GetRoleName(), NSGameData.GameData.MainRole.UserName))
                {
                    m_RoleRank.text = (index + 1).ToString();
                    m_RoleName.text = NSGameData.GameData.MainRole.UserName;
                    double progress = (double)data.GetRoleDamage() / (double)totalHP;
                    m_RoleDamage.text = WBMainViewLogic.GetTenThousandStr(data.GetRoleDamage()) + "(" + string.Format("{0:P}", progress) + ")";
                }
            }, true);
        // Moves the scroll view back to its start after the grid is rebuilt.
        m_ScrollView.ResetPosition();
    }

    private void SetBossModel(int modelID, WBCfg cfg)
    {
        if (bossModel != null)
        {
            GameObject.Destroy(bossModel);
            bossModel = null;
        }

        bossModel = ModelCreater.CreatModelFromPool(m_BossModel, modelID);

        // Each drag event with a nonzero x turns the model 10 degrees about Y, opposite to the
        // drag direction. A drag with x of 0 is ignored.
        UIEventListener.Get(bossModel).onDrag = (obj, pos) =>
        {
            if (pos.x == 0)
            {
                return;
            }

            if (pos.x > 0)
            {
                obj.transform.Rotate(new Vector3(0, -10, 0));
            }
            else
            {
                obj.transform.Rotate(new Vector3(0, 10, 0));
            }
        };

        // Every child of the model goes on the UI layer, so the UI camera renders it.
        int _layer = LayerMask.NameToLayer("UI");
        NGUITools.SetChildLayer(bossModel.transform, _layer);

        // Ties the model's rendering to the background texture widget.
        UIEffectToWidget comp = bossModel.AddComponent<UIEffectToWidget>();
        comp.parentWidget = gameObject.FindThenScript<UITexture>("offset/Bg1/bg");

        // Height, Y rotation and uniform scale come from the boss config; the local Z is fixed at
        // 2000.
        bossModel.transform.localPosition = new Vector3(0, cfg.Position, 2000);
        bossModel.transform.localRotation = Quaternion.Euler(new Vector3(0, cfg.Rotation, 0));
        bossModel.transform.localScale = Vector3.one * cfg.Scale;
    }
}
