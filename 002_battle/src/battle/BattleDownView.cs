/*
 * Builds and runs the bottom strip of the battle screen. It instantiates the PART_BattleDownView
 * prefab under a parent, finds its child widgets, and sets up the auto-battle and speed buttons
 * from BattleInfo, OpenLevelLimitHelper and BattleRateControlLogic. OnBindViewElements must run
 * first, because every other method uses the transform, grids and main-hero component it creates.
 * Hero portraits are UIHeroComponent objects kept in m_HeroIconList. They sit on the middle grid
 * in normal mode, or are split between the left and right grids in boss mode. Update refreshes
 * portraits, the main hero and the summon slider, and the magic-bar methods swap the portrait,
 * auto and rate widgets out for the magic layer and back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;
namespace battle
{
public class BattleDownView
{ 
    /// <summary>
    /// Prefab asset path, fetched through UIPoolManager for this view's id and attached under the
    /// parent passed to OnBindViewElements.
    /// </summary>
    const string PART_BATTLE_DOWN_VIEW = "Assets/UIPrefab/Battle/PART_BattleDownView.prefab";
    /// <summary>
    /// Child paths of the three portrait grids: the middle grid is used in normal mode, the left
    /// and right grids in boss mode.
    /// </summary>
    const string PART_HERO_ICON_LEFT = "Part_Hero_Icon_Left/Grid";
    const string PART_HERO_ICON_MIDDLE = "Part_Hero_Icon_Middle/Grid";
    const string PART_HERO_ICON_RIGHT = "Part_Hero_Icon_Right/Grid";
    UISprite m_AutoButton;//自动战斗按钮
    /// <summary>
    /// Filled on the first InitHerosComponent call. Later calls re-parent these components instead
    /// of recreating them, unless SwitchUI has cleared the list.
    /// </summary>
    List<UIHeroComponent> m_HeroIconList = new List<UIHeroComponent>();
    UIMainHeroComponent m_UIMainHero;//主角UI脚本
    UIEnemy m_UIEnemy = new UIEnemy();//敌方UI脚本
    GameObject m_PlayerIconLayer;//头像层
    GameObject m_MagicLayer;//魔法进度条层
    UISlider m_MagicSlider;//魔法进度条
    UISprite m_MagicProcessThumb;//魔法进度条光圈
    UIGrid heroIconLeftGrid;
    UIGrid heroIconRightGrid;
    UIGrid heroIconMiddleGrid;
    Action m_AutoBattleButtonEvent;
    /// <summary>
    /// Label tint while auto battle is on. Color.gray is used while it is off or locked off.
    /// </summary>
    Color GreenColor = new Color(0.76078431372549f, 1.1529411764706f, 0.24313725490196f);
    int showEffectOfAutoBattleRate = 2;
    /// <summary>
    /// Last value written to the magic slider. It starts at -1 so the first summon reading differs
    /// from it and is applied.
    /// </summary>
    float m_MagicSliderValue = -1f;
    ViewID viewId;
    Transform transform;
    GameObject gameObject;
    GameObject effectAutoBattle;
    GameObject effectSpeedUp;
    GameObject canSpeedAddLocker;
    public void OnBindViewElements(GameObject parent, ViewID viewID)
    {
        this.viewId = viewID;
        gameObject = UIUtility.AddChildToTarget(parent, UIPoolManager.Instance.GetUIPrefab(PART_BATTLE_DOWN_VIEW, viewId),false, ViewID.Invaild);
        transform = gameObject.transform;
        effectAutoBattle = transform.Find("AutoBattle/fx_play").gameObject;
        effectSpeedUp = transform.Find("RateBg/fx_play").gameObject;
        canSpeedAddLocker = transform.Find("RateBg/Locker").gameObject;

        heroIconMiddleGrid = gameObject.FindCom(PART_HERO_ICON_MIDDLE).GetComponent<UIGrid>();
        heroIconLeftGrid = gameObject.FindCom(PART_HERO_ICON_LEFT).GetComponent<UIGrid>();
        heroIconRightGrid = gameObject.FindCom(PART_HERO_ICON_RIGHT).GetComponent<UIGrid>();
        
        // Both buttons read BattleInfo flags. They rely on transform and canSpeedAddLocker, which
        // must already be found above.
        InitAutoBattleButton(BattleInfo.Instance.ForceAutoFight);
        InitBattleRateButton(BattleInfo.Instance.CanSpeedAdd);

        //补位层
        this.m_PlayerIconLayer = transform.Find(("PlayerIconLayer")).gameObject;
        //魔法UI层
        this.m_MagicLayer = transform.Find(("MagicLayer")).gameObject;
        if (m_MagicLayer != null)
        {
            m_MagicSlider = m_MagicLayer.GetComponent<UISlider>();
            this.m_MagicProcessThumb = m_MagicLayer.transform.Find("Guang").gameObject.GetComponent<UISprite>();
           
        }
        //初始化补位层的头像
        this.InitHerosComponent();
        // Must follow InitHerosComponent, since it forwards to m_UIMainHero, which that call
        // creates.
        UpdateMagicUI(UIBattleMgr.instance.GetMagicPoint());
        Show(true);
    }

    /// <summary>
    /// Outside a prologue battle, destroys every portrait under the three grids and empties the
    /// list, so InitHerosComponent builds fresh icons from the current hero list. In a prologue
    /// battle the list is kept and the existing icons are only re-parented.
    /// </summary>
    public void SwitchUI()
    {
        if(BattleInfo.Instance.IsPrologueBattle() == false)//过场视频战斗节点不销毁UI 复用战斗对象创建的UI节点
        {
            GameObject goLeftHero = gameObject.FindCom(PART_HERO_ICON_LEFT);
            GameObject goRightHero = gameObject.FindCom(PART_HERO_ICON_RIGHT);
            GameObject goMiddleHero = gameObject.FindCom(PART_HERO_ICON_MIDDLE);
            NGUITools.DestroyChildren(goLeftHero.transform);
            NGUITools.DestroyChildren(goRightHero.transform);
            NGUITools.DestroyChildren(goMiddleHero.transform);
            m_HeroIconList.Clear();
        }
      
        this.InitHerosComponent();
}

    #region 自动战斗,速度
    /// <summary>
    /// Cases are checked in priority order. A prologue battle turns auto off and hides the button.
    /// A locked feature turns auto off and shows a gray locked button with the lock tip. Forced
    /// auto shows a green locked button with config text "22". Otherwise the button reflects the
    /// stored auto state and toggles on click. Only that last case lets a click change the state.
    /// </summary>
    void InitAutoBattleButton(bool forceAutoFight)
    {
        string tip = string.Empty;

        m_AutoButton = transform.Find("AutoBattle").GetComponent<UISprite>();
        if (BattleInfo.Instance.IsPrologueBattle())
        {
            BattleInfo.Instance.SetAutoBattle(false);
            hideAutoBattleButton(m_AutoButton);
        }
        else if (!OpenLevelLimitHelper.instance.CheckOpenShowTip(eOpenLevelType.AUTO_BATTLE, false, out tip))
        {
            //未开放
            BattleInfo.Instance.SetAutoBattle(false);
            lockAutoBattleButton(m_AutoButton, false, tip);
        }
        else if (forceAutoFight)
        {
            //强制自动
            tip = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("22").Text;
            lockAutoBattleButton(m_AutoButton, true, tip);
        }
        else
        {
            if (BattleInfo.Instance.GetAutoBattle())
            {
                GameUtil.GraySprite(m_AutoButton, false);
                m_AutoButton.gameObject.FindCom("Label").GetComponent<UILabel>().color= GreenColor;
            }
            else
            {
                GameUtil.GraySprite(m_AutoButton, true);
                m_AutoButton.gameObject.FindCom("Label").GetComponent<UILabel>().color  = Color.gray;
            }
            UIEventListener.Get(m_AutoButton.gameObject).onClick = OnAutoBattlePressed;
        }
        // Runs in every branch, including the hidden prologue case, so the effect object always
        // matches the state just set.
        UpdateAutoBattleEffectStatus();
    }

    /// <summary>
    /// Three outcomes: hidden in a prologue battle; unlocked but with the current rate locked;
    /// unlocked and cycling. When speed-up is not allowed at all, the lock icon shows and a click
    /// only shows config text "23".
    /// </summary>
    void InitBattleRateButton(bool canSpeedAdd)
    {
        GameObject rateGo = gameObject.FindCom("RateBg");
        if (BattleInfo.Instance.IsPrologueBattle())
        {
            rateGo.SetVisible(false);
            return;
        }
        int levelType = BattleInfo.Instance.LevelType;
        string tip = string.Empty;
        if (canSpeedAdd)
        {
            canSpeedAddLocker.SetActive(false);
            if (!BattleRateControlLogic.CurrentRateIsOpen(levelType, out tip))//当前倍速锁住
            {
                rateGo.SetVisible(true);
                // The closure captures tip as filled by CurrentRateIsOpen at setup, so every click
                // shows that same lock message.
                UIEventListener.Get(rateGo).onClick = (go) =>
                {
                    UIMsgTips.ShowText(tip);
                    int currentRate = BattleRateControlLogic.GetCurrentRate(levelType);
                    BattleEffectLogic.Instance.ClickSpeedUpBtn(currentRate);
                };

                //1倍速锁住的话不需要从控制逻辑获取，战斗创建的时候就知道默认1，并且为了避免界面未初始化残留上次设置值，所以强制设1
                this.SetBattleRateButtonState(rateGo, 1);
            }
            else
            {
                rateGo.SetVisible(true);
                // On click the current rate is read before GetNextRate, so ClickSpeedUpBtn
                // receives the rate being left. Then nextRate is applied even when a tip is shown.
                UIEventListener.Get(rateGo).onClick = (go) =>
                {
                    int currentRate = BattleRateControlLogic.GetCurrentRate(levelType);
                    int nextRate = BattleRateControlLogic.GetNextRate(levelType, out tip);
                    if (!string.IsNullOrEmpty(tip))
                    {
                        UIMsgTips.ShowText(tip);
                    }
                    
                        BattleEffectLogic.Instance.ClickSpeedUpBtn(currentRate);
                    this.SetBattleRateButtonState(go, nextRate);
                };

                //点击获取下个倍速，锁开否，设置界面状态，强制刷新UI显示
                this.SetBattleRateButtonState(rateGo, BattleRateControlLogic.GetCurrentRate(levelType));
            }
        }
        else
        {
            // The rate label is not set in this branch, so it keeps whatever text the prefab has.
            rateGo.SetVisible(true);
            canSpeedAddLocker.SetActive(true);
            UIEventListener.Get(rateGo).onClick = (go) =>
            {
                UIMsgTips.ShowText(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("23").Text);
            };
        }
    }

    
    void hideAutoBattleButton(UISprite autoBtn)
    {
        // UnityEngine.Object's bool conversion is false for both null and destroyed objects, so
        // this guard covers both.
        if (!autoBtn)
        {
            return;
        }
        autoBtn.gameObject.SetActive(false);
    }
    
    //自动战斗和变速按钮，每次设置状态值静止，调用该方法根据变量控制特效状态
    void UpdateAutoBattleEffectStatus()
    {
        effectAutoBattle.gameObject.SetActive(CanShowAutoBattleEffect());
    }

    /// <summary>
    /// True only when auto battle is off, the auto-battle feature is open, and the effect has not
    /// yet been shown in this battle. For example, auto off, feature open and not shown gives true;
    /// turning auto on gives false.
    /// </summary>
    bool CanShowAutoBattleEffect()
    {
        //战斗类型
        int levelType = BattleInfo.Instance.LevelType;

        //是否自动战斗
        bool isAutoBattle = BattleInfo.Instance.IsAutoBattle();

        //战斗中show过就算
        bool showedOver = BattleEffectLogic.Instance.AutoBattleEffectShowed();
                
        //是否开启自动战斗
        bool autoBattleOpen = OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.AUTO_BATTLE, false);

        bool canShow = !isAutoBattle && autoBattleOpen != false && !showedOver;
        
        return canShow;
    }
   
    //变速显示
    void UpdateSpeedUpEffectStatus()
    {
        effectSpeedUp.gameObject.SetActive(CanShowSpeedUpEffect());
    }

    
    /// <summary>
    /// 动态计算需要展示的倍速变速效果是否展示过
    /// </summary>
    /// <returns></returns>
    bool CanShowSpeedUpEffect()
    {
        // Looks ahead to the rate the next click would give. The effect shows only if that rate is
        // open and its effect has not been shown yet.
        int levelType = BattleInfo.Instance.LevelType;
        string nextRateTip = string.Empty;

        //当前倍速增加1后的变速状态
        int nextRate = BattleRateControlLogic.GetNextRate(levelType, out nextRateTip);
        bool showedOver = BattleEffectLogic.Instance.BattleSpeedUpEffectShowed(nextRate);

        bool isOpenWithRate = BattleRateControlLogic.IsOpenWithRate(nextRate, out nextRateTip);

        return isOpenWithRate && !showedOver;
    }

    /// <summary>
    /// Stores the rate in BattleRateControlLogic as a string for the current level type, writes the
    /// label (rate 2 gives "X2"), then recomputes the speed-up effect.
    /// </summary>
    void SetBattleRateButtonState(GameObject rateGo, int rate)
    {
        //变速数据设置
        int levelType = BattleInfo.Instance.LevelType;
        // Applied before the effect refresh below, because that refresh asks for the next rate
        // relative to the state set here.
        BattleRateControlLogic.Apply(levelType, rate.ToString());

        //倍速按钮UI设置
        UILabel speedLabel = rateGo.FindCom("Rate").GetComponent<UILabel>();
        speedLabel.text = string.Format("X{0}", rate);
        
        //倍速按钮红点状态设置
        this.UpdateSpeedUpEffectStatus();
    }
    /// <summary>
    /// Shows the locker and a gray or green look depending on needAuto. It then replaces any
    /// earlier click handler with one that only shows tip, so a locked button never changes the
    /// auto state.
    /// </summary>
    void lockAutoBattleButton(UISprite autoBtn, bool needAuto, string tip)
    {
        if (!autoBtn)
        {
            return;
        }

        //渲染账户等级锁住状态
        autoBtn.transform.Find("Locker").gameObject.SetActive(true);

        //渲染灰度颜色状态,这个状态再开启后会运用真实的开启状态渲染,这里只是给个默认值
        if (needAuto)
        {
            GameUtil.GraySprite(autoBtn, false);
            // The label is looked up on the m_AutoButton field, not on autoBtn; the two are the
            // same object when called from InitAutoBattleButton.
            m_AutoButton.gameObject.FindCom("Label").GetComponent<UILabel>().color = GreenColor;
        }
        else
        {
            GameUtil.GraySprite(autoBtn, true);

            m_AutoButton.gameObject.FindCom("Label").GetComponent<UILabel>().color = Color.gray;
        }

        //点击提示
        UIEventListener.Get(autoBtn.gameObject).onClick = (go) =>
        {
            UIMsgTips.Show(tip);
        };
    }

    /// <summary>
    /// Toggles the stored auto state and its look. Only turning auto on reports the click to
    /// BattleEffectLogic. The optional listener and the effect refresh run after the new state is
    /// stored.
    /// </summary>
    void OnAutoBattlePressed(GameObject go)
    {
        if (!BattleInfo.Instance.GetAutoBattle())
        {
            BattleEffectLogic.Instance.ClickAutoBtn();
            BattleInfo.Instance.SetAutoBattle(true);
            GameUtil.GraySprite(m_AutoButton, false);
            m_AutoButton.gameObject.FindCom("Label").GetComponent<UILabel>().color = GreenColor;
            
        }
        else
        {
            BattleInfo.Instance.SetAutoBattle(false);
            GameUtil.GraySprite(m_AutoButton, true);
            m_AutoButton.gameObject.FindCom("Label").GetComponent<UILabel>().color = Color.gray;

        }
        if (m_AutoBattleButtonEvent != null)
            m_AutoBattleButtonEvent();

        UpdateAutoBattleEffectStatus();
        
        
    }
    #endregion

    #region 初始化战斗主界面UI

    /// <summary>
    /// Creates a new main hero component on the player icon layer on every call, then builds or
    /// re-parents the portraits according to the current mode.
    /// </summary>
    public void InitHerosComponent()
    {
        this.m_UIMainHero = new UIMainHeroComponent();
        this.m_UIMainHero.Init(this.m_PlayerIconLayer,this.viewId);
        if (BattleInfo.Instance.IsBossMode)
        {
            InitHeroComponentForBossMode();
        }
        else
        {
            InitHeroComponentForNormalMode();
        }
    }

    void InitHeroComponentForNormalMode()
    {
        // The first call builds components from GetHeroList. Later calls only move the existing
        // ones, for example back to the middle grid after a boss layout.
        if (this.m_HeroIconList.Count <= 0)
        {
            List<Character> playerList = this.GetHeroList();
            // With no heroes it returns before Reposition, leaving the grid untouched.
            if (playerList.Count == 0)
                return;

            for (int i = 0; i < playerList.Count; i++)
            {
                Character player = playerList[i];
                this.m_HeroIconList.Add(new UIHeroComponent(this.heroIconMiddleGrid.gameObject, player, this.viewId));
            }
        }
        else
        {
            for (int i = 0; i < m_HeroIconList.Count; i++)
            {
                UIHeroComponent heroComponent = m_HeroIconList[i];
                heroComponent.ChangeBindParent(this.heroIconMiddleGrid.transform);
            }
        }

        heroIconMiddleGrid.Reposition();
    }

    void InitHeroComponentForBossMode()
    {
        if (this.m_HeroIconList.Count <= 0)
        {
            List<Character> playerList = this.GetHeroList();
            if (playerList.Count == 0)
                return;

            for (int i = 0; i < playerList.Count; i++)
            {
                Character player = playerList[i];
                // The first two sorted heroes go to the left grid and the rest to the right. Four
                // heroes give two and two; three give two and one.
                if (i < 2)
                {
                    this.m_HeroIconList.Add(new UIHeroComponent(this.heroIconLeftGrid.gameObject, player, this.viewId));
                }
                else
                {
                    this.m_HeroIconList.Add(new UIHeroComponent(this.heroIconRightGrid.gameObject, player, this.viewId));
                }
            }
        }
        else
        {
            for (int i = 0; i < m_HeroIconList.Count; i++)
            {
                UIHeroComponent heroComponent = m_HeroIconList[i];
                if (i < 2)
                {
                    heroComponent.ChangeBindParent(this.heroIconLeftGrid.transform);
                }
                else
                {
                    heroComponent.ChangeBindParent(this.heroIconRightGrid.transform);
                }
            }
        }

        // Both grids are repositioned after placement so their children line up.
        heroIconLeftGrid.Reposition();
        heroIconRightGrid.Reposition();
    }

    /// <summary>
    /// Only hero characters are kept. They are sorted by the m_xp offset in ascending order,
    /// then by their index in {4,2,1,3} in descending order. Example: with equal m_xp, positions
    /// 3,1,2,4 come out in that order. A position missing from the table gets index -1 and sorts
    /// last.
    /// </summary>
    List<Character> GetHeroList()
    {
        List<Character> heroList = new List<Character>();
        List<Character> playerList = PlayerMgr.Instance.GetPlayerList();
        int playerCount = playerList.Count;
        for (int i = 0; i < playerCount; i++)
        {
            if (playerList[i].m_playerType == BattleCommon.ePlayerType.ePlayerType_Hero)
            {
                heroList.Add(playerList[i]);
            }
        }
        // List.Sort is not stable, so heroes with equal m_xp and equal table index (including two
        // positions missing from the table) may come out in either order.
        List<int> sortPositions = new List<int>(){4,2,1,3};//排序用的对照表
        heroList.Sort((a, b) =>
        {
            //手工英雄按照手工英雄排序
            if (a.embattleControl.PositionOffset.m_xp > b.embattleControl.PositionOffset.m_xp)
            {
                return 1;
            }
            if (a.embattleControl.PositionOffset.m_xp < b.embattleControl.PositionOffset.m_xp)
            {
                return -1;
            }
            //再按照站位顺序排序
            int aIndex = sortPositions.IndexOf(a.embattleControl.Position);
            int bIndex = sortPositions.IndexOf(b.embattleControl.Position);
            if (aIndex < bIndex)
            {
                return 1;
            }
            if (aIndex > bIndex)
            {
                return -1;
            }
            return 0;
        });
        return heroList;
    }


    #endregion

    #region 战斗主界面角色状态刷新
    /// <summary>
    /// Dereferences m_UIMainHero without a check, so it needs InitHerosComponent to have run.
    /// </summary>
    public void Update()
    {
        //刷新头像血量,怒气
        for (int i = 0; i < m_HeroIconList.Count; i++)
        {
            m_HeroIconList[i].updateStatus();
        }

        //主角UI的刷新
        this.m_UIMainHero.Update();
        updateSummonMagic();//这个在UIMainHeroComponent统一维护显示比较好
    }

    public void UpdateMagicUI(float magicPercent)
    {
        this.m_UIMainHero.UpdateMagicUI(magicPercent);
    }
    #endregion
    #region 显示与隐藏角色头像
    /// <summary>
    /// The null check makes this harmless before OnBindViewElements has created gameObject.
    /// </summary>
    public void Show(bool show)
    {
        if(gameObject != null)
        {
            gameObject.SetActive(show);
        }
    }

    /// <summary>
    /// 显示魔法条的相关操作
    /// </summary>
    public void ShowMagicUI()
    {
        // Portraits, the auto button and the rate button are hidden before the magic layer
        // appears, and the slider is filled to 1. HideMagicUI reverses each step.
        HidePlayersIcon();
        HideAutoBattle();
        HideRateIcon();

        if (m_MagicLayer == null)
            return;
        m_MagicLayer.SetActive(true);
        m_MagicSlider.value = 1.0f;
    }
    /// <summary>
    /// 隐藏魔法条的相关操作
    /// </summary>
    public void HideMagicUI()
    {
        // Each Show helper applies its own gating again, so widgets hidden for a prologue battle
        // stay hidden.
        ShowPlayersIcon();
        ShowAutoBattle();
        ShowRateIcon();
        if (m_MagicLayer == null)
            return;
        m_MagicLayer.SetActive(false);
    }

    private void ShowAutoBattle()
    {
        // Reactivated only outside a prologue battle when the feature is open; otherwise the
        // button stays hidden after the magic bar closes.
        if (BattleInfo.Instance.IsPrologueBattle() == false &&
            OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.AUTO_BATTLE, false))
        {
            m_AutoButton.gameObject.SetActive(true);
        } 
    }

    private void HideAutoBattle()
    {
        if (m_AutoButton != null)
        {
            m_AutoButton.gameObject.SetActive(false);
        }
    }

    private void ShowPlayersIcon()
    {
        if (GameObjectHelper.notNull(this.m_PlayerIconLayer))//非Boss战情况，控制主角图标
        {
            this.m_PlayerIconLayer.SetActive(true);
        }
            
            // Boss mode restores the left and right grids, normal mode the middle one.
            // HidePlayersIcon hides all three regardless of mode.
            if (BattleInfo.Instance.IsBossMode)//Boss战情况，控制队伍图标
        {
            this.heroIconLeftGrid.gameObject.SetActive(true);
            this.heroIconRightGrid.gameObject.SetActive(true);
        }
        else
        {
            this.heroIconMiddleGrid.gameObject.SetActive(true);
        }
    }

    private void HidePlayersIcon()
    {
        if (GameObjectHelper.notNull(this.m_PlayerIconLayer))
        {
            this.m_PlayerIconLayer.SetActive(false);
        }
        this.heroIconLeftGrid.gameObject.SetActive(false);
        this.heroIconRightGrid.gameObject.SetActive(false);
        this.heroIconMiddleGrid.gameObject.SetActive(false);
    }
    private void HideRateIcon()
    {
        var rateGo = gameObject.FindCom("RateBg");
        rateGo.SetActive(false);    
    }
    private void ShowRateIcon()
    {
        // Skipped in a prologue battle, where InitBattleRateButton hid the rate button.
        if (BattleInfo.Instance.IsPrologueBattle() == false)
        {
            var rateGo = gameObject.FindCom("RateBg");
            rateGo.SetActive(true);  
        }
      
    }
    #endregion

    #region 刷新
    /// <summary>
    /// Forwards a progress refresh to the main hero, if present, and to each portrait.
    /// </summary>
    public void RefreshUI()
    {
        if (this.m_UIMainHero != null)
        {
            this.m_UIMainHero.RefreshProcess();
        }

        for (int i = 0; i < m_HeroIconList.Count; i++)
        {
            this.m_HeroIconList[i].RefreshProcess();
        }
    }
    #endregion

    #region 魔法大招按钮控制
    public void DeactiveMagicButton(bool isDisable)
    {
        this.m_UIMainHero.DeactiveMagicButton(isDisable);
    }
    public void ActiveMagicButton()
    {
        this.m_UIMainHero.ActiveMagicButton();
    }
    #endregion

    #region 英雄死亡回调

    public void HandleMainCharDeadUI()
    {
        if(this.m_UIMainHero != null)
        {
            this.m_UIMainHero.HandleMainCharDeadUI();
        }
    }

    /// <summary>
    /// Passes the dead hero to every portrait component rather than looking up a single match.
    /// </summary>
    public void HandleHeroDeadUI(Character hero)
    {
        for (int i = 0; i < m_HeroIconList.Count; i++)
        {
            this.m_HeroIconList[i].HeroDie(hero);
        }
    }
    #endregion

    #region 关闭按钮
    /// <summary>
    /// Disables the main icon, the magic button and every portrait button.
    /// </summary>
    public void DeactivedAllIconButton()
    {
        this.m_UIMainHero.DeactiveMainIconButton(true);
        this.m_UIMainHero.DeactiveMagicButton(true);
        for (int i = 0; i < m_HeroIconList.Count; i++)
        {
            m_HeroIconList[i].DeactivedIconButton(true);
        }
    }
    #endregion

    #region 召唤兽怒气
    /// <summary>
    /// The slider shows the summon's HpPercent. With no summon it is set to 0, and with no slider
    /// nothing happens.
    /// </summary>
    void updateSummonMagic()
    {
        Character summon = UIBattleMgr.instance.GetSummon();
        if(summon == null || m_MagicSlider == null)
        {
            if (m_MagicSlider != null)
            {
                m_MagicSlider.value = 0.0f;
            }
            return;
        }
        float magicPercent = summon.fightForceControl.Data.HpPercent;
        // Writes only when the value changes. Two frames at 0.5 cause one write.
        if(m_MagicSliderValue != summon.fightForceControl.Data.HpPercent)
        {
            m_MagicSliderValue = magicPercent;
            this.m_MagicSlider.value = magicPercent;
        }
    }    
    #endregion

    #region 敌我双方怒气控制

    /// <summary>
    /// Only clears the enemy magic energy list; no other widget is touched.
    /// </summary>
    public void DisableUI()
    {
        this.m_UIEnemy.ClearMagicEnergyList();
    }

    public void SpurtMagicEnergy(Character unit)
    {
        this.m_UIEnemy.SpurtMagicEnergy(unit);
    }
    #endregion

    #region 魔法书图标引导使用
    public GameObject GetUIItemMagic()
    {
        return m_UIMainHero.m_MagicObject;
    }
    #endregion

    #region 怒气倒计时

    public void StartMagicTime()
    {
        this.m_UIMainHero.StartMagicTime();
    }
    public void UpdateMagicTime(int timeCount)
    {
        this.m_UIMainHero.UpdateMagicTime(timeCount);
    }
    public void CloseMagicTime()
    {
        this.m_UIMainHero.CloseMagicTime();
    }
    #endregion

    #region 隐藏队伍角色
    /// <summary>
    /// 自动战斗时隐藏玩家未出手的英雄图片
    /// </summary>
    /// <param name="hideList">玩家已经出手过的英雄</param>
    /// <param name="isShow">是否是开启模式</param>
    public void UpdataHeroComponentShow(List<Character> hideList, bool isShow = true)
    {
        if (hideList == null || hideList.Count <= 0)
        {
            return;
        }

        for (int i = 0, length = m_HeroIconList.Count; i < length; i++)
        {
            UIHeroComponent heroComponent = m_HeroIconList[i];
            if (heroComponent == null)
            {
                continue;
            }
            // FindIndex gives -1 when the portrait's model is not in hideList, and that portrait
            // is skipped.
            int showSize = hideList.FindIndex(character => character.ModelId == heroComponent.GetHeroModelId());
            if (showSize == -1)
            {
                continue;
            }

            heroComponent.SetHeroComponentShow(isShow);
        }
        // Flags only the grids of the current mode for NGUI to reposition, instead of
        // repositioning immediately.
        if (BattleInfo.Instance.IsBossMode)
        {
            heroIconLeftGrid.repositionNow = true;
            heroIconRightGrid.repositionNow = true;
        }
        else
        {
            heroIconMiddleGrid.repositionNow = true;
        }

    }
    #endregion

}
}
