/*
 * Builds and refreshes a tower challenge screen: a left list of floor rows with monster heads, a
 * strip of up to two first-clear reward icons, floor-range and reset-count labels, and five
 * buttons exposed as click event streams. BindElements caches child nodes, LateBindElements uses
 * them to create the pooled floor rows and reward icons once, and UpdateDataAndUI refills them
 * from the tower data on each refresh. The isWin field links UpdateDataAndUI and AfterShowView, so
 * a recorded last-fight win makes the next show hide both panels and fade them in after a 0.8
 * second effect. Activated fires the back click stream itself when the challenge reply carries
 * groupId -1. BattleLayerBossItem is the per-floor row, showing the floor label and up to four
 * monster heads with tip listeners.
 */
using FRP;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GameFramework;
using BattleTowerServer;
using CONFIG_battleTower;
using MultiTasks;

public sealed class UIBattleTowerMainIntoView : BaseView<UIBattleTowerMainIntoView, IUIBattleTowerMainIntoView, BattleTower.IBattleTowerData>, ICloseableView, IUIBattleTowerMainIntoView
{
    #region 常量,预设名字

    /// <summary>
    /// Prefab for one floor row, taken from the UI pool under this view's ViewID.
    /// </summary>
    const string path = "Assets/UIPrefab/MainCity/BattleTower/PART_BT_Monster.prefab";
    /// <summary>
    /// Number of floor rows created; the reward strip gets LayerCount - 1 = 2 icons, and
    /// updateRewardGoods stops after index LayerCount - 2.
    /// </summary>
    const int LayerCount = 3;
    /// <summary>
    /// Vertical step between rows: row i sits at y = i * -130, so the rows land at 0, -130 and
    /// -260.
    /// </summary>
    const float Y = -130f;
    /// <summary>
    /// Paths below are relative to the view root and resolved in BindElements.
    /// </summary>
    const string _ZuoBian_2_ScrollView_TableStr = "ZuoBian_2/ScrollView/Table";
    const string strategyBtnStr = "ZuoBian_2/GongLue";
    const string chestBtnStr = "BaoXiang";
    const string _BaoXiang_HongDianStr = "BaoXiang/HongDian";
    const string _ShouCi_FirstRewardTipStr = "ShouCi/FirstRewardTip";
    const string labelFloorStr = "ShouCi/Label";
    const string _ShouCi_TableStr = "ShouCi/Table";
    const string labelResetStr = "ChongZhi/Label";
    const string resetBtnStr = "ChongZhi/ResetBtn";
    const string _BtnContainerStr = "BtnContainer";
    const string battleBtnStr = "BtnContainer/BattleBtn";
    const string backBtnStr = "ReturnBtn";

    #endregion

    #region 变量定义

    #region 特效控制

    GameObject effect_floor;
    GameObject effect_reward;

    #endregion

    /// <summary>
    /// Within this class it only moves from 0 to 1 in UpdateDataAndUI and from 1 to 2 in
    /// AfterShowView, so the win effect plays at most once per view instance.
    /// </summary>
    int isWin;//0为未检验，1为胜利，2为播过了

    /// <summary>
    /// Format strings read once from the text config when the class loads; RewardStr receives min
    /// and max floor, BattleStr the remaining reset count.
    /// </summary>
    static string RewardStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("350").Text;
    static string BattleStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("351").Text;

    /// <summary>
    /// Last non-null data accepted by UpdateDataAndUI; the delayed callback in playEffect reads it.
    /// </summary>
    BattleTower.IBattleTowerData towerData;

    #region 缓存

    Action action;
    GameObject floorGo;
    GameObject rewardGo;
    TweenAlpha MainViewAlpha;
    TweenAlpha ViewRewardsAplha;

    /// <summary>魔王堡垒层</summary>
    List<BattleLayerBossItem> bossItems = new List<BattleLayerBossItem>();
    /// <summary>试炼奖励物品</summary>
    List<PartItemIcon> partItems = new List<PartItemIcon>();

    #region 试炼奖励数量对应的坐标

    /// <summary>
    /// Local positions for reward icons, indexed by reward index: Pos_1 is used when there is one
    /// reward, Pos_2 when there are two.
    /// </summary>
    Vector3[] Pos_1 = new Vector3[] { new Vector3(50f, 0f, 0f) };
    Vector3[] Pos_2 = new Vector3[] { Vector3.one, new Vector3(101f, 0f, 0f) };

    #endregion

    #region

    GameObject _ZuoBian_2_ScrollView_Table;
    UIButton strategyBtn;
    UIButton chestBtn;
    GameObject _BaoXiang_HongDian;
    GameObject _ShouCi_FirstRewardTip;
    UILabel labelFloor;
    GameObject _ShouCi_Table;
    UILabel labelReset;
    UIButton resetBtn;
    GameObject _BtnContainer;
    UIButton battleBtn;
    UIButton backBtn;

    #endregion

    #endregion

    #region 事件流

    EventStreamPower<UIButton> strategyBtnEvt;
    EventStreamPower<UIButton> chestBtnEvt;
    EventStreamPower<UIButton> resetBtnEvt;
    EventStreamPower<UIButton> battleBtnEvt;
    EventStreamPower<UIButton> backBtnEvt;

    #endregion

    #endregion

    /// <summary>
    /// Relies on _ZuoBian_2_ScrollView_Table and _ShouCi_Table already being set by BindElements.
    /// </summary>
    protected override void LateBindElements()
    {
        base.LateBindElements();

        GameObject _ShouCi_TableInEditorInCSharpFile = _ShouCi_Table;

        #region 动态创建BOSS列表

        GameObject go = null;

        for (int i = 0; i < LayerCount; i++)
        {
            // Each pass takes a pooled row and parents it under the left scroll table.
            go = GameFramework.UIPoolManager.Instance.GetUIPrefab(path, ViewID);
            UIUtility.AddChildToTarget(_ZuoBian_2_ScrollView_Table, go, false, global::ViewID.Invaild);
            if (go == null)
                continue;
            go.transform.localPosition = new Vector3(0, i * Y, 0f);
            go.transform.localScale = Vector3.one;

            // The added component's Awake caches the row's Table, Label and HeadN children.
            var item = go.AddComponent<BattleLayerBossItem>();
            bossItems.Add(item);
        }

        #endregion

        #region 动态创建奖励物品

        PartItemIcon item2;

        // Creates LayerCount - 1 reward icons under ShouCi/Table, showing tips on press, at 0.8
        // scale.
        for (int i = 0; i < LayerCount - 1; i++)
        {
            item2 = PartItemIcon.GetItemIcon(_ShouCi_TableInEditorInCSharpFile.transform, true, true);
            item2.bPressShowTip = true;
            item2.SetScale(0.8f);
            partItems.Add(item2);
        }

        #endregion

        #region 播放动画

        // Tweens on the floor list and reward panel that playEffect starts.
        MainViewAlpha = this.gameObject.FindCom(_ZuoBian_2_ScrollView_TableStr).GetComponent<TweenAlpha>();
        ViewRewardsAplha = this.gameObject.FindCom("ShouCi").GetComponent<TweenAlpha>();

        #endregion

        #region 缓存用于特效切换的GameObject

        // Effect objects shown during the win sequence and hidden again by its delayed callback.
        effect_floor = this.gameObject.FindCom("fx_BT_Main_Into");
        effect_reward = this.gameObject.FindCom("fx_BT_Main_Into01");

        floorGo = this.gameObject.FindCom(_ZuoBian_2_ScrollView_TableStr);
        rewardGo = this.gameObject.FindCom("ShouCi");

        #endregion
    }

    /// <summary>
    /// A reply with groupId -1 makes the view queue a back click through AsynUITask.Run, so any
    /// subscriber to OnbackBtnClick reacts as if the player pressed back.
    /// </summary>
    protected override void Activated()
    {
        var _towerData_ = DataSample;
        if (_towerData_ != null)
        {
            var msg = _towerData_.OpenChallengeViewRspMsg_;
            if (msg != null && msg.groupId == -1)//无效的内容
            {
                AsynUITask.Run(() =>
                {
                    backBtnEvt.FireNonNull(null);
                });
            }
        }
    }

    /// <summary>用于判断是否需要播放动画</summary>
    protected override void AfterShowView()
    {
        base.AfterShowView();

        // When isWin is 1 the panels start hidden and playEffect reveals them later; for 0 or 2
        // they are shown at once, so shows after the effect display immediately.
        var showPanels = false;
        if (this.isWin == 1)
        {
            playEffect();
            this.isWin = 2;
        }
        else
        {
            showPanels = true;
        }
        this.floorGo.SetActive(showPanels);
        this.rewardGo.SetActive(showPanels);
    }

    #region override UI

    protected override void UpdateDataAndUI(BattleTower.IBattleTowerData data)
    {
        // Hidden views ignore the data completely: towerData and isWin stay unchanged.
        if (!this.IsVisible())
            return;
        if (data == null)
            return;

        this.towerData = data;

        // Latches only from 0, so a win already played (2) is not replayed.
        if (this.isWin == 0 && data.isLastFightWin)
            this.isWin = 1;

        var msg = data.OpenChallengeViewRspMsg_;


        // Without a challenge reply, towerData and isWin are still updated but the rows, rewards
        // and labels keep their previous content.
        if (msg == null)
            return;

        this.updateItem(msg, data.BattleGroup);
        this.updateRewardGoods(msg.RewardInfoMsgList);

        // Fills the format's first two placeholders with MinFloor and MaxFloor.
        this.labelFloor.text = string.Format(RewardStr, data.MinFloor, data.MaxFloor);
        // Shows 0 resets when the main-view reply is absent.
        this.labelReset.text = string.Format(BattleStr, data.OpenMainViewRspMsg_ == null ? 0 : data.OpenMainViewRspMsg_.leftResetTimes);
        this._ShouCi_FirstRewardTip.SetActive(msg.isFirst);
        // Battle buttons appear only for a positive group id; 0 or -1 hides them.
        this._BtnContainer.SetVisible(msg.groupId > 0);
    }

    /// <summary>试炼奖励</summary>
    void updateRewardGoods(IEnumerable<IRewardInfoMsg> RewardInfoMsgList)
    {
        // Hides every icon first so icons from a previous reply with more rewards do not linger.
        for (int i = 0, length = this.partItems.Count; i < length; i++)
        {
            if (this.partItems[i])
                this.partItems[i].gameObject.SetActive(false);
        }

        var rewardIndex = 0;
        foreach (var rewardMsg in RewardInfoMsgList)
        {
            // At most two rewards are shown; a third returns early, which also skips the grid
            // Reposition below.
            if (rewardIndex > LayerCount - 2)
                return;
            var partItemIcon = this.partItems[rewardIndex];
            if (partItemIcon)
            {
                partItemIcon.gameObject.SetActive(true);
                partItemIcon.SetData(rewardMsg.type, rewardMsg.count, false);

                // One reward puts icon 0 at Pos_1[0] = (50, 0, 0); two rewards place each icon at
                // Pos_2[rewardIndex].
                var Pos = RewardInfoMsgList.Count() <= 1 ? this.Pos_1 : this.Pos_2;
                partItemIcon.transform.localPosition = Pos[rewardIndex];
                partItemIcon.transform.Find("Hot").gameObject.SetActive(false);
            }

            rewardIndex++;
        }

        // Asks the UIGrid under ShouCi/Table to reposition its children after the icons are set.
        this.rewardGo.FindThenScript<UIGrid>("Table").Reposition();
    }

    /// <summary>设置怪兽群</summary>
    void updateItem(IOpenChallengeViewRspMsg challenge, IEnumerable<BattleTowerFloorCfg> floorCfgs)
    {
        // The nth floor config goes to the nth row, so floorCfgs must yield no more than
        // LayerCount entries.
        var index = -1;

        foreach (var floorCfg in floorCfgs)
        {
            index++;
            var item = this.bossItems[index];
            // Unity's overloaded equality also treats a destroyed row component as null here.
            if (item == null)
                continue;
            item.UpdateItem(floorCfg);
        }
    }

    /// <summary>
    /// The chest red point shows when any copper, silver or gold key count is positive, and hides
    /// when there is no lucky-draw data.
    /// </summary>
    void setRedPoint(IOpenTryLuckViewRspMsg luckData)
    {
        if (luckData == null)
        {
            this._BaoXiang_HongDian.SetActive(false);
            return;
        }

        if (luckData.copperKeyNum > 0 || luckData.silverKeyNum > 0 || luckData.goldKeyNum > 0)
            this._BaoXiang_HongDian.SetActive(true);
        else
            this._BaoXiang_HongDian.SetActive(false);
    }

    /// <summary>更新红点</summary>
    public void UpdateHotPoint(bool show)
    {
        this._BaoXiang_HongDian.FastVisible(show);
    }

    /// <summary>
    /// Starts both panel alpha tweens and the two effects, then after 0.8 seconds shows the panels,
    /// tweens their alpha and hides the effects; if the challenge reply has become null by then,
    /// the callback returns and leaves the panels hidden and the effects on.
    /// </summary>
    void playEffect()
    {
        this.MainViewAlpha.enabled = true;
        this.MainViewAlpha.PlayForward();
        this.ViewRewardsAplha.enabled = true;
        this.ViewRewardsAplha.PlayForward();

        this.effect_floor.SetActive(true);
        this.effect_reward.SetActive(true);
        this.action = AsynUITask.Run(0.8f, () =>
        {
            if (this.towerData.OpenChallengeViewRspMsg_ == null)
                return;
            this.floorGo.SetActive(true);
            this.rewardGo.SetActive(true);
            this.rewardGo.StartTweenAlpha(0.5f, 1f, null);
            this.floorGo.StartTweenAlpha(0.5f, 1f, null);
            this.effect_floor.SetActive(false);
            this.effect_reward.SetActive(false);
        }, null);
    }

    #endregion

    /// <summary>
    /// Sets the static ViewID that LateBindElements uses to key the pooled row prefabs.
    /// </summary>
    public static void InitViewID()
    {
        ViewID = global::ViewID.BattleTowerMainIntoView;
    }

    #region override event

    protected override void BindElements()
    {
        var go = this.gameObject;

        this._ZuoBian_2_ScrollView_Table = go.FindCom(_ZuoBian_2_ScrollView_TableStr);
        this.strategyBtn = go.FindThenScript<UIButton>(strategyBtnStr);
        this.chestBtn = go.FindThenScript<UIButton>(chestBtnStr);
        this._BaoXiang_HongDian = go.FindCom(_BaoXiang_HongDianStr);
        this._ShouCi_FirstRewardTip = go.FindCom(_ShouCi_FirstRewardTipStr);
        this.labelFloor = go.FindThenScript<UILabel>(labelFloorStr);
        this._ShouCi_Table = go.FindCom(_ShouCi_TableStr);
        this.labelReset = go.FindThenScript<UILabel>(labelResetStr);
        this.resetBtn = go.FindThenScript<UIButton>(resetBtnStr);
        this._BtnContainer = go.FindCom(_BtnContainerStr);
        this.battleBtn = go.FindThenScript<UIButton>(battleBtnStr);
        this.backBtn = go.FindThenScript<UIButton>(backBtnStr);
    }

    /// <summary>
    /// Closes each click stream, stores the returned value back into its field, and clears dip.
    /// </summary>
    protected override void ClearReactiveEvents()
    {
        strategyBtnEvt = strategyBtnEvt.CloseOnceNull();
        chestBtnEvt = chestBtnEvt.CloseOnceNull();
        resetBtnEvt = resetBtnEvt.CloseOnceNull();
        battleBtnEvt = battleBtnEvt.CloseOnceNull();
        backBtnEvt = backBtnEvt.CloseOnceNull();

        dip = null;
    }

    /// <summary>
    /// Creates one click stream per button; dip is derived from the back stream through
    /// AdhereStream.
    /// </summary>
    protected override void InitReactiveEvents()
    {
        strategyBtnEvt = strategyBtn.GetClickEvt();
        chestBtnEvt = chestBtn.GetClickEvt();
        resetBtnEvt = resetBtn.GetClickEvt();
        battleBtnEvt = battleBtn.GetClickEvt();
        backBtnEvt = backBtn.GetClickEvt();

        dip = backBtnEvt.AdhereStream();
    }

    public IEventStream<UIButton> OnstrategyBtnClick { get { return strategyBtnEvt; } }

    public IEventStream<UIButton> OnchestBtnClick { get { return chestBtnEvt; } }

    public IEventStream<UIButton> OnresetBtnClick { get { return resetBtnEvt; } }

    public IEventStream<UIButton> OnbattleBtnClick { get { return battleBtnEvt; } }

    public IEventStream<UIButton> OnbackBtnClick { get { return backBtnEvt; } }

    /// <summary>
    /// Explicit interface member that forwards ICloseableView.OnClose to the base OnClose stream.
    /// </summary>
    IEventStream<object> ICloseableView.OnClose { get { return this.OnClose; } }

    #endregion
}

/// <summary>
/// One floor row: a floor label plus up to four monster head slots filled from a floor config.
/// </summary>
public class BattleLayerBossItem : MonoBehaviour
{
    /// <summary>
    /// Format string filled with the floor number.
    /// </summary>
    static string LayerStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("352").Text;
    /// <summary>
    /// Looks for children Head1 to Head4; missing heads are skipped, so parts can hold fewer than
    /// four entries.
    /// </summary>
    const int NUM = 4;

    GameObject parentGo;
    UILabel labelLayer;

    List<BattleTowerMonsterPart> parts = new List<BattleTowerMonsterPart>();

    private void Awake()
    {
        this.parentGo = gameObject.FindCom("Table");
        this.labelLayer = gameObject.FindThenScript<UILabel>("Label");

        for (int i = 1; i <= NUM; i++)
        {
            GameObject partGo = parentGo.FindCom("Head" + i);
            if (partGo == null)
                continue;
            BattleTowerMonsterPart part = partGo.ReuseOrAdd<BattleTowerMonsterPart>();
            this.parts.Add(part);
        }
    }

    /// <summary>
    /// Hides all heads, sets the label, then splits enemyies on ';' and shows one head per id, so
    /// "a;b" fills heads 0 and 1; the id count must not exceed parts.Count.
    /// </summary>
    public void UpdateItem(BattleTowerFloorCfg floorCfg)
    {
        if (floorCfg == null)
            return;

        this.reset();

        this.labelLayer.text = string.Format(LayerStr, floorCfg.floor);

        var monsterIds = floorCfg.enemyies.Split(';');
        var length = monsterIds.Count();

        BattleTowerMonsterPart part;
        string mosterId;
        for (int i = 0; i < length; i++)
        {
            part = parts[i];
            part.gameObject.SetActive(true);
            mosterId = monsterIds[i];
            // Looks up the monster config by its id string.
            var monster = battle.MonsterCfgMgr.Instance.GetById(mosterId);

            part.UpdatePart(monster);
            // Attaches a tip for this monster id to the head; ClearListener removes these tips.
            MonsterTipsLogic.AddTipsListener(part.gameObject, mosterId, false);
        }
    }

    /// <summary>
    /// Removes tip listeners from every child of Table, not only the heads collected in parts.
    /// </summary>
    public void ClearListener()
    {
        for (int i = 0; i < parentGo.transform.childCount; i++)
        {
            MonsterTipsLogic.RemoveTipsListener(parentGo.transform.GetChild(i).gameObject);
        }
    }

    void reset()
    {
        for (int i = 0, length = this.parts.Count; i < length; i++)
        {
            BattleTowerMonsterPart partItemIcon = parts[i];
            if (partItemIcon)
                partItemIcon.gameObject.SetActive(false);
        }
    }
}
