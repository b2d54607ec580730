/*
 * Drives a role detail screen with three tabs: skills, equipment and fetters. OnBindViewElements
 * finds every widget by child path, builds five skill cells and six equipment slots, and hooks the
 * tab toggles, so it must run before any refresh method or click setter that uses those fields.
 * Outside logic then pushes data in through the Refresh* methods and wires clicks through the
 * write-only Action properties. Switching tabs goes through toggleOnChange, which also sends skill
 * network messages and sets curType, the field GetSkillBtnState reads. A once-per-second
 * InvokeRepeating timer on updateTick counts down to the next skill point; tickSpan holds its
 * state, and CancelReeatingTick stops it once points are full or none recover.
 */
#region using

using System;
using System.Collections.Generic;
using UnityEngine;

using MultiTasks;
using Privilege;
using GameFramework;
using UIEventSystem;

#endregion


/// <summary>
/// Most fields are null until OnBindViewElements assigns them, so members that use them depend on
/// that binding having run.
/// </summary>
class RoleView : global::GameFramework.UIBaseView
{

    System.Action<int, int> heroFettersClickAction;




    #region  界面UI

    /// <summary>
    /// SetToggle and GetToggleType have no case for Attr, so passing Attr to SetToggle leaves every
    /// toggle as it is.
    /// </summary>
    public enum ToggleType
    {
        Skill,
        Equip,
        Attr,
        Fetter
    }




    /// <summary>
    /// preBtn reports Left and nextBtn reports Right through WhichBtnOnClick.
    /// </summary>
    public enum WhichBtnEvent
    {
        Left,
        Right,
    }


    /// <summary>
    /// Found again by path on each read rather than cached; it is the root handed to RoleModel and
    /// the point the equipment icons fly out from in AdvancePlayMotion.
    /// </summary>
    public GameObject modelEvent
    {
        get { return transform.Find("offset/RoleModel").gameObject; }
    }




    public List<RoleAttrItem> partAttrList { get; private set; }
    /// <summary>
    /// Filled by InitViewData with five cells whose Order equals their list position.
    /// </summary>
    public List<PartSkillCell> partSkillList { get; private set; }
    /// <summary>
    /// Filled by InitViewData with six items whose nIndex equals their list position; the Find
    /// lookups by nIndex rely on this.
    /// </summary>
    public List<PartEquipItem> partEquipList { get; private set; }
    public RoleModel model { get; private set; }
    public PartRoleEquipPre equipPre { get; private set; }

    /// <summary>
    /// InvokeRepeating and CancelInvoke find the method by this name string, so renaming updateTick
    /// without changing it would leave the timer calling nothing.
    /// </summary>
    string repeatingFun = "updateTick";
    UIButton backBtn;
    GameObject bgBtn;
    readonly AttributeCfgComparator comparator = new AttributeCfgComparator();//竞技场属性值排序
    /// <summary>
    /// Saved by RefreshView and read by setCareerTip, so the career tip needs RefreshView to have
    /// run first.
    /// </summary>
    CONFIG_role.RoleCfg cfg;
    #endregion





    #region  界面Top部分

    UIToggle skillToggle;
    UIToggle equipToggle;
    UIToggle fetterToggle;
    GameObject preBtn;
    GameObject nextBtn;
    GameObject tabEquip;
    GameObject tabSkill;
    GameObject tabFetter;
    GameObject curTabView;

    #endregion





    #region  界面角色详细信息

    GameObject objPlayer;

    UIGrid stars;
    UILabel nameTxt;
    UILabel fightingTxt;

    UILabel levelTxt;
    UILabel expTxt;

    UISprite careerIcon;
    GameObject preEquipBtn;
    GameObject attrBtn;
    GameObject careerBg;
    GameObject evaluation;//评级
    UITexture texHeroRating;
    public void RefreshView(tagRoleData role, CONFIG_role.RoleCfg cfg)
    {
        this.cfg = cfg;
        // Player data shows the player panel and hides the add-exp button and the background
        // button; other roles get the reverse.
        bool showPre = role is tagPlayerData;
        objPlayer.SetActive(showPre);
        addBtn.SetActive(!showPre);
        bgBtn.SetActive(!showPre);

        FSUserHeroGlobalData heroGlobalData = FSUserHeroGlobalDataHolder.Instance.Get();
        bool isOpenModel = heroGlobalData.IsActive;
        // The rating button only shows when the global hero data is active and the role is not the
        // player.
        if (!isOpenModel)
        {
            evaluation.SetActive(false);
        }
        else
        {
            evaluation.SetActive(!showPre);
        }

        nameTxt.text = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetNameAddQuality(role.Name, role.QualityId);



        // With no level config for this level, the else branch shows config text 862 and a full
        // bar instead of a ratio.
        LevelCfg upgrade = ICfgHelper<LevelCfgHelper, LevelCfg>.instance.GetLevelCfg(role.Level, true);
        if (upgrade != null)
        {
            expTxt.text = role.CurExp + "/" + upgrade.getUpgradeExp(role is tagPlayerData);
            // Example: CurExp 30 with 120 needed shows "30/120" and sets the bar to 0.25. If 0 exp
            // were needed, float division would give Infinity or NaN rather than throw.
            expProgress.value = (float)role.CurExp / (float)upgrade.getUpgradeExp(role is tagPlayerData);
        }
        else
        {
            expTxt.text = (ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg( "862").Text);
            expProgress.value = 1;
        }


        RoleAttrData roleAttr = NSGameData.GameData.GetAttrDatabyDataHolder(role.UUID);
        // The rating texture is only assigned when IsShow is true; otherwise the object is hidden
        // and keeps its old texture.
        HeroRatingData heroRatingData = HeroRatingLogic.GetHeroRatingData(role.ModelID, role.StarLevel);
        texHeroRating.gameObject.SetActive(heroRatingData.IsShow);
        if (heroRatingData.IsShow)
        {
            this.texHeroRating.mainTexture = heroRatingData.ratingTex;
        }
        fightingTxt.text = roleAttr.Fighting.ToString();
        levelTxt.text = role.Level.ToString();
        careerIcon.spriteName = SpriteUtil.GetCareerIcon(role.QualityId);
        SetStar(role.Star);

        //是否开启
        bool isOpenEquip = true;
        if (role is tagPlayerData)
        {
            // For the player, the preview-equipment button depends on an open-level check; for
            // other roles it is always shown.
            isOpenEquip = OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.PLAYER_WEAR_EQUIP);
        }
        preEquipBtn.gameObject.SetActive(isOpenEquip);


        ShowEvolutionEffect(cfg);

        //是否有6个装备
        if ((role.GetEquipNum() >= 6))
        {
            // updateAttachBtnInfo also sets advanceEffect, so whichever of RefreshView and
            // RefreshEquipList runs last decides whether that effect is visible.
            updateAttachBtnInfo(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("846").Text, true, "bg_YingXiong_04");
        }
        else
        {
            updateAttachBtnInfo(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg( "863").Text, false, "btn_JiaHao_02");
        }
       
 
    }



    void SetStar(int star)
    {

         // The grid is drawn for up to 7 stars, the same cap RefreshEvolution tests curStar
         // against.
         PartStar.UpdateStarShow(stars, 7, star, EStarSizeType.STAR_LARGE);
    }


    GameObject careerTip;
    string careerTipPrefab = "Assets/UIPrefab/MainCity/UI_Tips.prefab";
    /// <summary>
    /// Bound as careerBg's onPress in OnBindViewElements: press creates a pooled tip under go
    /// showing the career name, and release destroys it. Only the last tip is held in careerTip.
    /// </summary>
    public void setCareerTip(GameObject go, bool state)
    {
        if (state)
        {
            string txt = SpriteUtil.GetCareerName(cfg.qualityId);

            careerTip = UIPoolManager.Instance.GetUIPrefab(careerTipPrefab, ViewID.Role);
            UIUtility.AddChildToTarget(go, careerTip, false, ViewID.Invaild);
            careerTip.transform.Find("text").GetComponent<UILabel>().text = txt;

            Vector3 vet3 = Input.mousePosition;
            // The first touch, when there is one, takes priority over the mouse position.
            if (Input.touchCount > 0)
            {
                vet3 = Input.GetTouch(0).position;
            }
            vet3 = UICamera.currentCamera.ScreenToWorldPoint(vet3);
            // The world point is raised by 40 on y before it is written to localPosition.
            vet3 += new Vector3(0, 40);
            careerTip.transform.localPosition = vet3;
        }
        else
        {
            // Unity's bool test is false for a tip that was never made or was already destroyed,
            // so a release without a press does nothing.
            if (careerTip)
            {
                GameObject.Destroy(careerTip);
            }
        }
    }

    public void RefreshFighting(int fighting)
    {
        fightingTxt.text = fighting.ToString();
    }

    /// <summary>
    /// Each equipIndex must match an nIndex from 0 to 5; otherwise Find returns null and the next
    /// line throws. A click handler is only replaced when one is passed.
    /// </summary>
    public void RefreshEquipList(List<EquipIconData> list, PartEquipItem.ItemHandler equipItemOnClick = null)
    {
        bool isCanAdvance = true;//是否可以进阶
        foreach (var data in list)
        {

            PartEquipItem part = this.partEquipList.Find(s =>
            {
                return s.nIndex == data.equipIndex;
            }
            );
            if (equipItemOnClick != null)
            {
                part.ItemClick = equipItemOnClick;
            }
            RefreshEquipItem(data);
            if (data.state != EquipItemState.On)
            {
                isCanAdvance = false;
            }

        }
        // The advance effect shows only if every entry is in the On state; an empty list leaves it
        // true and shows it.
        advanceEffect.SetActive(isCanAdvance);
    }
    public void RefreshEquipItem(EquipIconData data)
    {
        PartEquipItem part = this.partEquipList.Find(s =>
           {
               return s.nIndex == data.equipIndex;
           }
           );

        part.SetData(data.id, data.attachLevel);
        part.ItemState = data.state;
        // Any state but On draws the icon gray.
        part.IconGray = !(data.state == EquipItemState.On);
    }


    /// <summary>
    /// Example: 15 stones owned and 30 needed sets the bar to 0.5 and the text to "15/30". At 7
    /// stars the text becomes config 864 instead.
    /// </summary>
    public void RefreshEvolution(CONFIG_role.RoleCfg cfg, int soulNum, int curStar)
    {

        int ownNum = NSGameData.GameData.Instance.GetItemCountByModelId(cfg.soulStoneId);
        evolutionMateBar.value = (float)ownNum / (float)soulNum;
        evolutionMateTxt.text = curStar >= 7 ? ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("864").Text : (ownNum + "/" + soulNum);
        UILabel label = evolutionBtn.transform.Find("Label").GetComponent<UILabel>();
        // The bar's value is read back after being set; the progress bar clamps to 0 to 1, so
        // owning 45 of 30 reads as 1. Config 428 is used only below 7 stars with enough stones,
        // and 865 in every other case.
        label.text = curStar < 7 && !(evolutionMateBar.value < 1) ? ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("428").Text : ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("865").Text;
    }
    /// <summary>
    /// Puts an icon back at its parent's origin after the fly-out motion moves it.
    /// </summary>
    private void resetPosition(GameObject target)
    {
        target.transform.localPosition = Vector3.zero;
    }
    public void ShowEvolutionEffect(CONFIG_role.RoleCfg cfg)
    {
        bool isShow = true;

        int ownNum = NSGameData.GameData.Instance.GetItemCountByModelId(cfg.soulStoneId);
        //是否进阶到顶
        //升星所需碎片数量
        if (ownNum < cfg.risingNumber || string.IsNullOrEmpty(cfg.nextRoleId))
        {
            isShow = false;
        }
        // SetActive is only called when the state actually changes.
        if (evolutionEffect.activeSelf != isShow)
            evolutionEffect.SetActive(isShow);
    }


    public void ItemEffect(int index)
    {
        // The index is matched against nIndex; a value outside 0 to 5 leaves part null and throws.
        PartEquipItem part = this.partEquipList.Find(s =>
        {
            return s.nIndex == index;
        }
           );
        part.ShowEffect1();
    }


    #endregion









    #region  界面Skill


    /// <summary>
    /// The tab is shown and the list is drawn from RoleLogic's current data before the server is
    /// queried for fresh skill info.
    /// </summary>
    void showSkillList()
    {
        tabSkill.SetActive(true);

        initSkillPointInfo();
        RoleLogic.RefreshSkillList();

        NetMsg_Skill.SendQuerySkillInfo();
    }

    void hideSkillList()
    {
        tabSkill.SetActive(false);

        // Leaving the skill tab sends the upgrade message, and the list is reloaded from RoleLogic
        // once the callback runs.
        NetMsg_Skill.SendUpgradeSkill(() =>
        {
            RoleLogic.RefreshSkillList();//如果关闭界面就要重新加载
        });

    }

    UILabel pointTxt;
    UILabel tickTxt;
    UIGrid skills;
    UIScrollView scroll;
    GameObject buyBtn;

    /// <summary>
    /// 显示技能头部信息
    /// </summary>
    public void ShowSkillHeadInfo()
    {
        skillPointInfo.SetActive(true);
    }

    public void ShowSkillCoutDown()
    {
        if (!tickTxt.gameObject.activeSelf)
        {
            tickTxt.gameObject.SetActive(true);
        }
    }

    public void HideSkillCountDown()
    {
        if (tickTxt.gameObject.activeSelf)
        {
            tickTxt.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// This only hides the point panel when there is no head info; ShowSkillHeadInfo is what shows
    /// it again.
    /// </summary>
    private void initSkillPointInfo()
    {
        if (RoleLogic.SkillHeadInfo == null)
        {
            skillPointInfo.SetActive(false);
        }
    }


    /// <summary>
    /// 刷新技能列表
    /// </summary>
    /// <param name="skill"></param>
    public void RefreshSkillList(List<SkillItem> skill, int rolelevel, PartSkillCell.AddOnClick SkillGradeOnClick)
    {
        for (int i = 0; i < this.partSkillList.Count; i++)
        {
            PartSkillCell item = this.partSkillList[i];
            // A cell is hidden when no skill in the list has its Order.
            if (skill.FindIndex(s =>
            {
                return s.Order == item.Order;
            }
            ) == -1)
            {
                item.Active = false;
                continue;
            }
            item.Active = true;
            // The list is indexed by Order, not searched, so it assumes skill[n].Order == n. A
            // list holding Orders 0 and 2 but not 1 makes cell 2 read skill[2], which is out of
            // range.
            SkillItem skillItem = skill[item.Order];
            item.SetData(skillItem, gameObject, rolelevel);
            item.GradeClick = SkillGradeOnClick;
        }
        // Asks the grid to lay out its children again on its next update after cells were shown or
        // hidden.
        skills.repositionNow = true;

        this.SetSkillBtnEffect(skill);
    }

    /// <summary>
    /// 刷新技能类表某一项
    /// </summary>
    /// <param name="skill"></param>
    public void RefreshSkillItem(SkillItem skill, int rolelevel)
    {
        // Indexes by Order directly, so skill.Order must be 0 to 4.
        PartSkillCell item = this.partSkillList[skill.Order];
        item.SetData(skill, gameObject, rolelevel);
        item.ShowAttValue(skill.SkillId, item.Icon.transform);
        item.PlayEffect();
    }




    /// <summary>
    /// 除order外的其他项的更新
    /// </summary>
    /// <param name="order"></param>
    public void RefreshSkillItemExceptForOrder(int order)
    {
        for (int i = 0; i < partSkillList.Count; i++)
        {
            // Compares the list position with order, relying on each cell's Order equalling its
            // position.
            if (i == order) continue;
            partSkillList[i].RefreshSkillCellStatus();
        }
    }

    public void RefreshSkillItemStatus()
    {
        for (int i = 0; i < partSkillList.Count; i++)
        {
            partSkillList[i].RefreshSkillCellStatus();
        }
    }

    /// <summary>
    /// 技能的特效
    /// </summary>
    public void SetSkillBtnEffect(List<SkillItem> skill)
    {
        SetSkillEffectState(GetSkillBtnState(skill));
    }

    private bool GetSkillBtnState(List<SkillItem> skills)
    {
        // No tab effect while the skill tab is current. curType is written by toggleOnChange
        // whether a toggle turns on or off, so it holds the type whose toggle fired last.
        if (curType == ToggleType.Skill)
        {

            return false;
        }

        bool state = false;
        
        for (int i = 0; i < partSkillList.Count; i++)
        {
            if (null != partSkillList[i])
            {
                PartSkillCell partCell = partSkillList[i];

                // Cells with no matching skill are skipped; the first matching cell that is not
                // gray turns the effect on.
                if (skills.FindIndex(s =>
                {
                    return s.Order == partCell.Order;
                }) == -1)
                {
                    continue;
                }

                if ( !partSkillList[i].CheckIsGray())
                {
                    state = true;
                    return state;

                }
            }
        }

        return state;
    }

    UISlider expProgress;

    public void RefreshSkillCount(SkillPointInfo pointInfo)
    {
        if (pointInfo == null) return;

        // ResetCurCount can add a point to pointInfo before the label below reads it, so the label
        // shows the value after that addition.
        ResetCurCount(pointInfo);
        pointTxt.text = pointInfo.RemainSkillPoint.ToString();
        // The buy button shows only when no points remain.
        BuySkillPointBtnActive = pointInfo.RemainSkillPoint < 1;

        for (int i = 0; i < partSkillList.Count; i++)
        {
            PartSkillCell item = partSkillList[i];
            item.SetEffectActive();
        }
    }

    /// <summary>
    /// Filled from public data id 10 in OnBindViewElements; it is the full countdown length in
    /// seconds before the privilege reduction.
    /// </summary>
    int COOL_TIME;
    private void ResetCurCount(SkillPointInfo pointInfo)
    {
        // Full points or no recovery stop the timer here; when RoleLogic has no head info this
        // returns false and the countdown still starts.
        if (CancelReeatingTick()) return;

        int maxCount = ICfgHelper<PublicDataCfgHelper, PublicDataCfg>.instance.GetPublicDataValueById(10);


        // An expired countdown grants one point and restarts it. Example: COOL_TIME 300 with a
        // RecoveryCD privilege of 60 gives 240 seconds.
        if (pointInfo.RemainSeconds < 1)
        {
            pointInfo.RemainSkillPoint += 1;

            bool isHave;
            pointInfo.RemainSeconds = COOL_TIME - PrivilegeDataMgr.GetIntVal(HeroPrivilegeNames.RecoveryCD, out isHave);
        }

        // CancelReeatingTick reads RoleLogic.SkillHeadInfo, not pointInfo, so this second check
        // sees the added point only when both refer to the same object.
        if (CancelReeatingTick()) { return; }


        tickSpan = new TimeSpan(0, 0, pointInfo.RemainSeconds);

        // Only Minutes and Seconds are shown, so hours drop out: 3700 seconds prints "(01:40)".
        tickTxt.text = "(" + tickSpan.Minutes.ToString("00") + ":"
                           + tickSpan.Seconds.ToString("00") + ")";

        RepeatingTick();
    }




    /// <summary>
    /// -1 second marks no countdown running; passTick is the one-second step taken on each
    /// updateTick.
    /// </summary>
    TimeSpan tickSpan = new TimeSpan(0, 0, -1);
    TimeSpan passTick = new TimeSpan(0, 0, 1);

    /// <summary>
    /// Called once a second by RepeatingTick. The label shows the current value before one second
    /// is taken off, so a 2-second span shows 00:02, 00:01 and 00:00 before the point is granted on
    /// the tick that reaches -1.
    /// </summary>
    void updateTick()
    {
        if (RoleLogic.SkillHeadInfo == null) return;

        tickTxt.text = "(" + tickSpan.Minutes.ToString("00") + ":"
                          + tickSpan.Seconds.ToString("00") + ")";


        //渲染之后减少时间
        tickSpan = tickSpan.Subtract(passTick);
      
        if (tickSpan.TotalSeconds <= -1)
        {
            if (RoleLogic.SkillHeadInfo.RemainSkillPoint < RoleLogic.SkillHeadInfo.MaxSkillPoint)
            {//累加技能点
                RoleLogic.SkillHeadInfo.RemainSkillPoint += 1;
                // Going from 0 to 1 point refreshes every cell, since their status depends on
                // whether any point is left.
                if (RoleLogic.SkillHeadInfo.RemainSkillPoint == 1)
                {
                    RefreshSkillItemStatus();
                }

                // When the new point fills the pool, CancelReeatingTick has already stopped the
                // timer; otherwise the buy button hides and a new full countdown starts.
                if (!CancelReeatingTick())
                {
                    BuySkillPointBtnActive = false;

                    bool isHave;
                    int num = COOL_TIME - PrivilegeDataMgr.GetIntVal(HeroPrivilegeNames.RecoveryCD, out isHave);
                    tickSpan = new TimeSpan(0, 0, num);
                }

                RoleLogic.RefreshSkillBtnEffect();
            }
            pointTxt.text = RoleLogic.SkillHeadInfo.RemainSkillPoint.ToString();
        }
    }


    public void RepeatingTick()
    {
        // Cancelling first keeps repeated calls from stacking several timers; the first tick comes
        // after 1 second, then one every second.
        this.CancelInvoke(repeatingFun);
        this.InvokeRepeating(repeatingFun, 1, 1);
    }

    bool CancelReeatingTick()
    {

        // With no head info nothing is stopped and false is returned.
        if (RoleLogic.SkillHeadInfo == null) return false;



        if (RoleLogic.SkillHeadInfo.RemainSkillPoint >= RoleLogic.SkillHeadInfo.MaxSkillPoint)
        {
            // Clamps points to the maximum and resets tickSpan to its idle -1 value.
            RoleLogic.SkillHeadInfo.RemainSkillPoint = RoleLogic.SkillHeadInfo.MaxSkillPoint;
            tickSpan = new TimeSpan(0, 0, -1);

            //1 :可购买数量归零时刷新。
            bool isHave;
            var buytime = PrivilegeDataMgr.GetIntVal(HeroPrivilegeNames.RemainTimes, out isHave);
            // When the maximum equals the RemainTimes privilege value, the countdown label stays
            // visible with config text 866; otherwise it is hidden.
            if (RoleLogic.SkillHeadInfo.RemainSkillPoint == buytime)
            {
                this.ShowSkillCoutDown();
                tickTxt.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("866").Text;
            }
            else
            {
                HideSkillCountDown();
            }


            CancelInvoke(repeatingFun);
            return true;
        }
        else if (RoleLogic.SkillHeadInfo.RecoverPoints == 0)
        {
            CancelInvoke(repeatingFun);
            return true;
        }

        return false;
    }
    /// <summary>
    /// Write-only; SetActive is only called when the button's state changes.
    /// </summary>
    bool BuySkillPointBtnActive
    {
        set
        {
            if (buyBtn.activeSelf != value)
            {
                buyBtn.SetActive(value);
            }
        }
    }

    #endregion
    #region 英雄羁绊

    public void SetHeroFettersClickAction(Action<int, int> action)
    {
        heroFettersClickAction = action;
    }

    #endregion

    #region  界面Equip




    GameObject addBtn;









    UISlider evolutionMateBar;
    UILabel evolutionMateTxt;
    UIGrid equipGrid;
    UIButton evolutionBtn;
    UIButton attachBtn;
    UIButton gemBtn;
    GameObject evolutionEffect;
    /// <summary>
    /// Each of these setters assigns onClick with =, so a later assignment on the same listener
    /// replaces the earlier handler rather than adding another.
    /// </summary>
    public System.Action careerBtnOnClick
    {
        set { objPlayer.FindCom("career").GetEvtListener(null).onClick = (GameObject o) => { value(); }; }
    }
    public System.Action preEquipBtnOnClick
    {
        set { preEquipBtn.GetEvtListener(null).onClick = (GameObject o) => { value(); }; }
    }
    public System.Action attrBtnOnClick
    {
        set { attrBtn.GetEvtListener(null).onClick = (GameObject o) => { value(); }; }
    }
    public System.Action evolutionBtnOnClick
    {
        // Looks the button up by path instead of using evolutionBtn, so it does not depend on
        // OnBindViewElements having run; the gem, attach and buy setters do the same.
        set { transform.Find("offset/tabEquip/Progress Bar/AddStoneBtn").gameObject.GetEvtListener(null).onClick = (GameObject o) => { value(); }; }
    }
    GameObject advanceEffect;
    UIButton advanceBtn;
    UIButton fixEquipBtn;
    public System.Action advanceBtnOnClick
    {
        set
        {
            // Unity's null test skips the wiring silently when the button has not been bound yet.
            if (advanceBtn)
            {
                advanceBtn.gameObject.GetEvtListener(null).onClick = (GameObject o) => { value(); };
            }
        }
    }
    public System.Action fixEquipBtnOnClick
    {
        set
        {
            if (fixEquipBtn)
            {
                fixEquipBtn.gameObject.GetEvtListener(null).onClick = (GameObject o) => { value(); };
            }
        }
    }
    public System.Action gemBtnOnClick
    {
        set { transform.Find("offset/tabEquip/BaoShi").gameObject.GetEvtListener(null).onClick = (GameObject o) => { value(); }; }
    }

    public System.Action attachBtnOnClick
    {
        set { transform.Find("offset/tabEquip/ForgingBtn").gameObject.GetEvtListener(null).onClick = (GameObject o) => { value(); }; }
    }

    public System.Action buyBtnOnClick
    {
        set { transform.Find("offset/tabSkill/buySkillBtn").gameObject.GetEvtListener(null).onClick = (GameObject o) => { value(); }; }
    }


    public System.Action addExpOnClick
    {
        set { addBtn.GetEvtListener(null).onClick = (GameObject o) => { value(); }; }
    }
    public System.Action<WhichBtnEvent> WhichBtnOnClick
    {
        set
        {
            // Only the first assignment wires the two buttons; while preBtn already has an
            // onClick, later values are ignored.
            if (preBtn.GetEvtListener(null).onClick == null)
            {
                preBtn.GetEvtListener(null).onClick = (GameObject o) => { value(WhichBtnEvent.Left); };
                nextBtn.GetEvtListener(null).onClick = (GameObject o) => { value(WhichBtnEvent.Right); };
            }
        }
    }
    public System.Action bgBtnOnClick
    {

        set
        {
            UIButton button = bgBtn.GetComponent<UIButton>();
            UIUtility.SetButtonEventDelegate(button, delegate ()
            {
                // The null test runs at click time, so assigning null leaves a handler that does
                // nothing.
                if (value != null)
                {
                    value();
                }
            }, true);
        }

    }
    public System.Action evaluationBtnOnClick
    {
        set
        {
            UIButton button = evaluation.GetComponent<UIButton>();
            UIUtility.SetButtonEventDelegate(button, delegate ()
            {
                if (value != null)
                {
                    value();
                }
            }, true);
        }

    }
    #endregion





    /// <summary>
    /// Order matters here: the lists must exist before InitViewData fills them, skillEff must be
    /// found before SetSkillEffectState, and the toggle handlers are set last, once the cells they
    /// refresh exist.
    /// </summary>
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        GameObject root = this.gameObject;
        tabEquip = transform.Find("offset/tabEquip").gameObject;
        tabSkill = transform.Find("offset/tabSkill").gameObject;
        tabFetter = transform.Find("offset/tabXianYuan").gameObject;
        backBtn = transform.Find("offset/CloseBtn").GetComponent<UIButton>();
        skillToggle = transform.Find("offset/skillBtn").GetComponent<UIToggle>();
        equipToggle = transform.Find("offset/equipBtn").GetComponent<UIToggle>();
        fetterToggle = transform.Find("offset/fetterBtn").GetComponent<UIToggle>();
        preBtn = transform.Find("offset/PreBtn").gameObject;
        nextBtn = transform.Find("offset/NextBtn").gameObject;


        objPlayer = transform.Find("offset/player").gameObject;
        stars = transform.Find("offset/name/Stars").GetComponent<UIGrid>();
        nameTxt = transform.Find("offset/name/MercName/Label").GetComponent<UILabel>();
        texHeroRating = transform.Find("offset/HeroRating").GetComponent<UITexture>();
        fightingTxt = transform.Find("offset/name/power").GetComponent<UILabel>();
        levelTxt = transform.Find("offset/name/level").GetComponent<UILabel>();
        expTxt = transform.Find("offset/name/exp").GetComponent<UILabel>();
        careerIcon = transform.Find("offset/name/MercName/ProfessionIcon").GetComponent<UISprite>();

        expProgress = transform.Find("offset/name/ExpProgress").GetComponent<UISlider>();
        preEquipBtn = transform.Find("offset/preEquip/preEquip").gameObject;
        attrBtn = transform.Find("offset/attr/attr").gameObject;
        careerBg = transform.Find("offset/name/MercName").gameObject;
        evaluation = transform.Find("offset/Evaluation/evaluation").gameObject;
        skillPointInfo = transform.FindChild("offset/tabSkill/SkillPointInfo").gameObject;
        pointTxt = transform.FindChild("offset/tabSkill/SkillPointInfo/SkillPoint").GetComponent<UILabel>();
        tickTxt = transform.FindChild("offset/tabSkill/SkillPointInfo/Time").GetComponent<UILabel>();


        skills = transform.Find("offset/tabSkill/ScrollView/SkillList").GetComponent<UIGrid>();
        scroll = transform.Find("offset/tabSkill/ScrollView").GetComponent<UIScrollView>();
        // The buy button starts hidden until RefreshSkillCount decides otherwise.
        buyBtn = transform.Find("offset/tabSkill/buySkillBtn").gameObject; buyBtn.SetActive(false);
        addBtn = transform.Find("offset/name/exp/Button").gameObject;


        evolutionMateBar = transform.Find("offset/tabEquip/Progress Bar").GetComponent<UISlider>();
        evolutionMateTxt = transform.Find("offset/tabEquip/Progress Bar/text").GetComponent<UILabel>();
        evolutionBtn = transform.Find("offset/tabEquip/Progress Bar/AddStoneBtn").GetComponent<UIButton>();

        attachBtn = transform.Find("offset/tabEquip/ForgingBtn").GetComponent<UIButton>();
        // Forced on here, but SetAttachBtnIsOpen at the end of binding may hide it again.
        attachBtn.gameObject.SetActive(true);

        gemBtn = transform.Find("offset/tabEquip/BaoShi").GetComponent<UIButton>();

        equipPre = transform.Find("offset/EquipPre").gameObject.AddComponent<PartRoleEquipPre>();
        equipGrid = transform.Find("offset/tabEquip/Equip").GetComponent<UIGrid>();
        // The equipment preview component is added on every bind and starts hidden.
        equipPre.gameObject.SetActive(false);

        evolutionEffect = evolutionBtn.transform.Find("fx_ui_anniu_lan").gameObject;
        evolutionEffect.SetActive(false);

        advanceBtn = transform.Find("offset/tabEquip/SmeltingBtn").GetComponent<UIButton>();
        advanceBtnLabel = transform.Find("offset/tabEquip/SmeltingBtn/Label").GetComponent<UILabel>();
        advanceEffect = advanceBtn.transform.Find("fx_ui_anniu_huang").gameObject;
        advanceBtnMark = transform.Find("offset/tabEquip/SmeltingBtn/Back").GetComponent<UISprite>();
        advanceEffect.SetActive(false);

        fixEquipBtn = transform.Find("offset/tabEquip/Fixeuip").GetComponent<UIButton>();
        fixHotPoint = fixEquipBtn.transform.Find("HotPoint");




        //TOP

        //model
        model = new RoleModel(EModelSetting.Role, modelEvent);




        //LEFT
        partAttrList = new List<RoleAttrItem>();//竞技场属性值list
        partEquipList = new List<PartEquipItem>();
        partSkillList = new List<PartSkillCell>();




        evaluation.SetActive(false);

        bgBtn = root.FindCom("offset/BeiJing");
        bgBtn.SetVisible(false);


        // Read once here; ResetCurCount and updateTick subtract the RecoveryCD privilege from it
        // each time a countdown starts.
        COOL_TIME = ICfgHelper<PublicDataCfgHelper, PublicDataCfg>.instance.GetPublicDataValueById(10);

        InitViewData();//初始化

        // 技能界面初始化技能特效
        skillEff = root.FindCom("offset/skillBtn/fx_2222");
        SetSkillEffectState(false);

        EventDelegate.Set(skillToggle.onChange, () =>
        {
            toggleOnChange(ToggleType.Skill, skillToggle.value);
        });
        EventDelegate.Set(equipToggle.onChange, () =>
        {
            toggleOnChange(ToggleType.Equip, equipToggle.value);
        });
        EventDelegate.Set(fetterToggle.onChange, () =>
        {
            toggleOnChange(ToggleType.Fetter, fetterToggle.value);
        });
        // Closing the view also sends the skill upgrade message, with no callback.
        EventDelegate.Set(backBtn.onClick, () =>
        {
            ((GameFramework.ViewManager)uiManager).CloseView(ID, null);
            NetMsg_Skill.SendUpgradeSkill(null);
        });
        // Press and release on the career name both go to setCareerTip with the press state.
        careerBg.GetEvtListener(null).onPress = setCareerTip;
        // The open flag comes from a config entry keyed by the attach button's object name;
        // int.Parse throws if that text is not an integer.
        SetAttachBtnIsOpen(int.Parse(ICfgHelper<OpenFuncHelper, OpenFuncCfg>.instance.GetCfg(attachBtn.name).IsOpen));
    }



    GameObject skillEff;

    /// <summary>
    /// 设置技能页签上的特效
    /// </summary>
    /// <param name="show"></param>
    private void SetSkillEffectState(bool show)
    {
        skillEff.SetActive(show);
    }






    /// <summary>
    /// Puts icon scales back to 1, including the 1.4 that InitViewData set when the items were
    /// created.
    /// </summary>
    void ResetIconScale()
    {
        this.partEquipList.ForEach(item =>
        {
            GameObject mainCopy = item.Icon;
            if (mainCopy)
            {
                mainCopy.transform.localScale = Vector3.one;
            }


        });
    }

    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);
        Clear();
        cancelAction = cancelAction.DoOnceNull();
    }

    private void OnDestroy()
    {
        Clear();
        cancelAction = cancelAction.DoOnceNull();
    }
    /// <summary>
    /// Removes the position and scale tweens from each icon, stopping any motion started by
    /// AdvancePlayMotion or AfterUpdateMotion.
    /// </summary>
    private void Clear()
    {
        this.partEquipList.ForEach(item =>
        {
            GameObject obj = item.Icon;
            obj.DestroyComs<TweenPosition>();
            obj.DestroyComs<TweenScale>();
        });
    }


    /// <summary>
    /// 进阶
    /// </summary>
    public void AdvancePlayMotion(Action callback = null)
    {
        // Unity's null test returns before any motion when the model object is gone.
        if (!modelEvent)
        {
            return;
        }

        int count = this.partEquipList.Count;
        // Total length is 0.15 seconds per item less 0.05, so six items give 0.85 seconds at a
        // 0.15-second step.
        TimingEventGenerator.Schedule(0.15f * count - 0.05f, 0.15f, (TimingController ctl) =>
        {
            // getCount() - 1 turns the controller's count into a list index; counts past the list
            // end are ignored.
            int index = ctl.getCount() - 1;//从零开始
            if (index >= this.partEquipList.Count)
            {
                return;
            }

            PartEquipItem part = this.partEquipList.Find(s =>
            {
                return s.nIndex == index;
            }
                );
            if (part != null)
            {
                part.ShowAdvanceEffect();
            }

            //动
            GameObject go = this.partEquipList[index].Icon;
            Transform trans = go.transform;
            Vector3 pos = trans.position;
            // The icon's original world position is saved, then the icon jumps to the model, and
            // its local position there is taken as the start for playWithPos.
            trans.position = modelEvent.transform.position;
            Vector3 localPos = trans.localPosition;

            bool willTimeOut = ctl.willTimeOut();
            go.playWithPos(pos, localPos, 1, () =>
            {
                resetPosition(go);
                // willTimeOut is read when the step is scheduled, so only the step flagged as the
                // last one runs the callback when its motion ends.
                if (willTimeOut)
                {
                    callback = callback.DoOnceNull();
                }
            }
                );
        }
        );
    }


    /// <summary>
    /// 进阶完装备的刷新
    /// </summary>
    /// <param name="callback"></param>
    public void AfterUpdateMotion(Action callback = null)
    {
        // Each icon scales to 1 over one second; only the last icon's tween runs the callback, so
        // an empty list never calls it.
        int count = this.partEquipList.Count;
        for (int index = 0; index < count; index++)
        {
            GameObject go = this.partEquipList[index].Icon;
            TweenScale tween = TweenScale.Begin(go, 1, Vector3.one);

            if (index == count - 1)
            {
                tween.SetOnFinished(() =>
                {
                    go.DestroyComs<TweenScale>();
                    if (callback != null)
                    {
                        callback();
                    }
                }
                    );
            }
            else
            {
                tween.SetOnFinished(() =>
                {
                    go.DestroyComs<TweenScale>();
                });
            }
        }
    }





    /// <summary>
    /// Starts as Equip and is then updated by toggleOnChange.
    /// </summary>
    ToggleType curType = ToggleType.Equip;


    /// <summary>
    /// 切换界面
    /// </summary>
    /// <param name="type"></param>
    public void SetToggle(ToggleType type)
    {
        switch (type)
        {
            case RoleView.ToggleType.Skill:
                skillToggle.value = true;
                break;
            case RoleView.ToggleType.Equip:
                equipToggle.value = true;
                break;
            case RoleView.ToggleType.Fetter:
                fetterToggle.value = true;
                break;
        }
    }

    /// <summary>
    /// Equip is the fallback whenever neither the skill nor the fetter toggle is on.
    /// </summary>
    public ToggleType GetToggleType()
    {
        if (skillToggle.value)
        {
            return ToggleType.Skill;
        }
        else if (fetterToggle.value)
        {
            return ToggleType.Fetter;
        }
        else
        {
            return ToggleType.Equip;
        }
    }
    private GameObject skillPointInfo;

    /// <summary>
    /// Returns the view to its starting state: preview hidden, Equip tab selected, icons at scale 1
    /// and at their parents' origins.
    /// </summary>
    public void Init()
    {
        equipPre.gameObject.SetActive(false);
        this.SetToggle(RoleView.ToggleType.Equip);
        this.ResetIconScale();
        this.ResetIconPosition();
    }
    protected override void OnShowView()
    {
        base.OnShowView();
        // OnShow is invoked before the exchange event is registered.
        if (this.OnShow != null)
        {
            this.OnShow();
        }

        // The returned unregister action is combined into cancelAction, which is called and
        // cleared when the view hides or is destroyed.
        cancelAction += UIEventMgr.Register(CommonSoulEvents.ExchangeSucc.ToString(), (string a, object b) =>
        {
            // Each successful soul stone exchange makes RoleLogic refresh while the view is shown.
            RoleLogic.RefreshStrong();
        });//注册魂石合成刷新
    }
    private void ResetIconPosition()
    {
        if (null == this.partEquipList)
        {
            return;
        }

        for (int i = 0, count = this.partEquipList.Count; i < count; i++)
        {
            GameObject go = this.partEquipList[i].Icon;
            if (null != go)
            {
                resetPosition(go);
            }
        }
    }



    /// <summary>
    /// Opens the view through the UI manager under ViewID.Role.
    /// </summary>
    public static RoleView ShowView(GameFramework.UIActiveEvent activeEvent)
    {
        return GameFramework.UIManager.Instance.ShowView<RoleView>(ViewID.Role, activeEvent);
    }




    public System.Action OnShow;
    public System.Action OnActiveView;

    #region UI Event

    System.Action cancelAction;
    #endregion
    /// <summary>
    /// Only the skill tab sends network messages on change: a query when it turns on and an upgrade
    /// when it turns off. The fetter tab asks HeroFetterLogic for data only when it turns on.
    /// </summary>
    private void toggleOnChange(ToggleType type, bool value)
    {
        switch (type)
        {
            case ToggleType.Skill:
                curType = ToggleType.Skill;
                if (value)
                {
                    showSkillList();


                }
                else
                {
                    this.hideSkillList();
                }

                RoleLogic.RefreshSkillBtnEffect();
                break;
            case ToggleType.Equip:
                curType = ToggleType.Equip;
                tabEquip.SetVisible(value);
                RoleLogic.RefreshSkillBtnEffect();
                break;
            case ToggleType.Fetter:
                curType = ToggleType.Fetter;
                tabFetter.SetVisible(value);
                if (value)
                {
                    HeroFetterLogic.Instance.FireData();
                }

                RoleLogic.RefreshSkillBtnEffect();
                break;
        }
    }

    protected override void OnActive()
    {
        base.OnActive();
        if (this.OnActiveView != null)
        {
            this.OnActiveView();
        }
    }
    static System.Action cachedAction;
    static System.Action<string, object> cachedEventHandler;
    /// <summary>
    /// Clears any existing children, then builds five skill cells with Order 0 to 4 and six
    /// equipment items with nIndex 0 to 5, drawn at 1.4 scale.
    /// </summary>
    void InitViewData()
    {
        GameUtil.DeleteAllChild(skills.transform);
        for (int i = 0; i < 5; i++)
        {

            PartSkillCell cell = UIPoolManager.Instance.GetUIPrefab(PartSkillCell.IconPrefab, ViewID.Role).AddComponent<PartSkillCell>();
            UIUtility.AddChildToTarget(skills.gameObject, cell.gameObject, false, ViewID.Invaild);
            cell.Order = i;
            partSkillList.Add(cell);
        }

        GameUtil.DeleteAllChild(equipGrid.transform);
        for (int i = 0; i < 6; ++i)
        {
            GameObject go = UIPoolManager.Instance.GetUIPrefab(PartEquipItem.GetIconPrefab(), ViewID.Role);
            UIUtility.AddChildToTarget(equipGrid.gameObject, go, false, ViewID.Invaild);
            PartEquipItem item = go.AddComponent<PartEquipItem>();
            item.transform.localScale = Vector3.one * 1.4f;
            item.nIndex = i;
            partEquipList.Add(item);
        }
        equipGrid.repositionNow = true;

        // The fetter panel component is added to tabFetter here and handed to HeroFetterLogic.
        var heroFetterPanel = tabFetter.AddComponent<HeroFetterPanel>();
        HeroFetterLogic.Instance.InitView(heroFetterPanel);
    }








    protected override void InitUIView()
    {
        base.InitUIView();
        // Uses the model created in OnBindViewElements, so it depends on that binding having run
        // first.
        Add3DModelToBackGround(model.GetModelRoot());
    }
    #region process

    #endregion


    #region data
    /// <summary>
    /// Only 1 shows the attach button and spreads the other two buttons out; any other value hides
    /// it and draws them closer together.
    /// </summary>
    public void SetAttachBtnIsOpen(int isOpen)
    {
        if (isOpen == 1)
        {
            advanceBtn.transform.localPosition = new Vector3(206.3f, -408, 0);
            attachBtn.gameObject.SetActive(true);
            fixEquipBtn.transform.localPosition = new Vector3(-43.5f, -408, 0);
        }
        else
        {
            advanceBtn.transform.localPosition = new Vector3(161.8f, -408, 0);
            attachBtn.gameObject.SetActive(false);
            fixEquipBtn.transform.localPosition = new Vector3(0, -408, 0);
        }
    }

    #endregion

    Transform fixHotPoint;
    public void SetEvolutionHot(bool value)
    {
        if (!evolutionBtn)
        {
            return;
        }
        // The red-dot child is found by name on each call, and the next line throws if it is
        // missing.
        GameObject hotPoint = evolutionBtn.transform.Find("HongDian").gameObject;
        hotPoint.SetActive(value);
    }
    public void SetAdvanceHot(bool value)
    {
        if (!advanceBtn)
        {
            return;
        }
        GameObject hotPoint = advanceBtn.transform.Find("HongDian").gameObject;
        hotPoint.SetActive(value);
    }

    public void SetFixequipHot(bool value)
    {
        // Uses the HotPoint transform cached during binding instead of finding it again.
        if (!fixHotPoint)
        {
            return;
        }
        fixHotPoint.gameObject.SetActive(value);
    }
    public void ShowAdvanceEffcet(bool isShow)
    {

    }
    UILabel advanceBtnLabel;
    UISprite advanceBtnMark;

    public void updateAttachBtnInfo(string btnLabel, bool showEffect, string spriteName)
    {

        advanceBtnLabel.text = btnLabel;
        advanceEffect.SetActive(showEffect);
        // An empty or null sprite name leaves the current sprite unchanged.
        if (!string.IsNullOrEmpty(spriteName))
            advanceBtnMark.spriteName = spriteName;
    }

}
