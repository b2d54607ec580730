/*
 * Draws one hero row of the fast-upgrade list from a prefab: head icon, stars, name, level and
 * experience bar. AddVirtualExp previews the level that extra experience would reach, limited by
 * the main role's level, without changing any data. AddFastUpgrade takes the server's result and
 * animates the bar in Update, starting from the snapshot GetNowLevel took. Meanwhile
 * InvokeRepeating counts up the number of items used on a label and then calls the finish action.
 * The view's mask is shown while the animation runs.
 */
using System;
using GameFramework;
using UnityEngine;

public class FastUpgradeRoleItem : MonoBehaviour
{
    private const string prefabPath = "Assets/UIPrefab/MainCity/RoleInfo/Role/Base/Part_FastUpgradeRoleItem.prefab";

    private PartRoleHeadIcon roleHead;
    private UIGrid starsGrid;
    private UILabel nameTxt;
    private UILabel levelTxt;
    private UISlider expBar;
    private UILabel expTxt;
    private GameObject selectObj;
    private bool _seleted;
    private UILabel upLevelLabel;
    public int virtualLevel { get; private set; }
    public tagRoleData role { get; private set; }

    /// <summary>
    /// Adds this component to the object LoadRes returns and binds it, or returns null when loading
    /// fails; Init must precede SetData, which uses the found widgets.
    /// </summary>
    public static FastUpgradeRoleItem GetRoleItem(tagRoleData role)
    {
        var roleItemRoot = (GameObject)AssetManager.Instance.LoadRes(prefabPath, typeof(GameObject));
        if (roleItemRoot == null)
        {
            return null;
        }
        var obj = roleItemRoot;
        var item = obj.AddComponent<FastUpgradeRoleItem>();
        item.Init();
        item.SetData(role);
        return item;
    }

    private void Init()
    {
        // The head icon comes from the UI pool for the FastUpgrade view and is parented under the
        // Touxiang node.
        roleHead =
            transform.Find("Touxiang").gameObject.AddChildToTarget(
                UIPoolManager.Instance.GetUIPrefab(PartRoleHeadIcon.GetIconPrefab(), ViewID.FastUpgrade)).AddComponent
            <PartRoleHeadIcon>();
        starsGrid = transform.Find("Stars").GetComponent<UIGrid>();
        nameTxt = transform.Find("Mingzi").GetComponent<UILabel>();
        levelTxt = transform.Find("bg/Lv_bg/99").GetComponent<UILabel>();
        expBar = transform.Find("Jindutiao").GetComponent<UISlider>();
        expTxt = transform.Find("Jindutiao/Label").GetComponent<UILabel>();
        selectObj = transform.Find("Duihao").gameObject;
        upLevelLabel = transform.Find("Jindutiao/cost").GetComponent<UILabel>();
        selectObj.SetActive(false);
        // Any press on the row clears the head icon's upgrade effects.
        UIEventListener.Get(gameObject).onPress = (a, b) => { OnPressItem(); };
    }

    private void OnPressItem()
    {
        if (null != roleHead)
        {
            roleHead.DestroyAllHeroUpgrdeEffect();
        }
    }

    /// <summary>
    /// Write-only: on click it passes this row to the action, then marks the row selected, so a
    /// handler that deselects every row leaves the clicked one as the only selection.
    /// </summary>
    public Action<FastUpgradeRoleItem> ItemOnClick
    {
        set
        {
            gameObject.SetOnClick(obj =>
            {
                value(this);
                Selected = true;
            });
        }
    }

    public bool Selected
    {
        get { return _seleted; }
        set
        {
            _seleted = value;
            selectObj.SetActive(value);
        }
    }

    public void SetData(tagRoleData role)
    {
        // Reloads the role by UUID from game data instead of keeping the passed object, so the row
        // shows the latest stored values.
        this.role = NSGameData.GameData.Instance.GetRoleDataByUUID(role.UUID);
        roleHead.SetData(this.role, ViewID.Invaild);
        roleHead.StarActive = false;
        roleHead.Enable = false;
        for (int i = 0; i < starsGrid.transform.childCount; i++)
        {
            starsGrid.transform.GetChild(i).Find("star").gameObject.SetActive(i < this.role.Star);
        }
        nameTxt.text = this.role.Name;
        // Seeding with the real level keeps AddVirtualExp(0) from playing the level-up effect.
        curVirtualLv = this.role.Level;
        AddVirtualExp(0);
    }

    /// <summary>
    /// Adds addExp to the hero's cumulative experience, the previous level's heroFullExp plus
    /// CurExp, and looks for the level that holds it. The search goes no higher than the main
    /// role's level, and a change of level plays the upgrade effect. Returns false while the total
    /// is below the main role level's heroFullExp; otherwise it draws the real level and returns
    /// true.
    /// </summary>
    public bool AddVirtualExp(long addExp)
    {
        var mainRoleLevel = NSGameData.GameData.MainRole.Level;
        var heroLevel = role.Level;
        var cfg = ICfgHelper<LevelCfgHelper, LevelCfg>.instance.GetCfg(heroLevel.ToString());
        var mainRoleCfg = ICfgHelper<LevelCfgHelper, LevelCfg>.instance.GetCfg(mainRoleLevel.ToString());
        var lastLvCfg = ICfgHelper<LevelCfgHelper, LevelCfg>.instance.GetCfg((heroLevel - 1).ToString());
        long lastLvExp = 0;
        if (lastLvCfg != null)
        {
            lastLvExp = lastLvCfg.heroFullExp;
        }
        var thisLvExp = addExp + role.CurExp + lastLvExp;
        if (thisLvExp < mainRoleCfg.heroFullExp)
        {
            // Searches downward from the player's level for the level whose range [previous
            // heroFullExp, own heroFullExp) holds the total. Example: thresholds 100 and 250 with
            // total 180 give level 2 and 80 within it.
            for (var lv = mainRoleLevel; lv >= heroLevel; lv--)
            {
                cfg = ICfgHelper<LevelCfgHelper, LevelCfg>.instance.GetCfg(lv.ToString());
                lastLvCfg = ICfgHelper<LevelCfgHelper, LevelCfg>.instance.GetCfg((lv - 1).ToString());
                lastLvExp = 0;
                if (lastLvCfg != null)
                {
                    lastLvExp = lastLvCfg.heroFullExp;
                }
                if (lastLvExp > thisLvExp || thisLvExp >= cfg.heroFullExp)
                {
                    continue;
                }
                if (curVirtualLv != 0 && curVirtualLv != lv)
                {
                    roleHead.PlayHeroUpgradeEffectMulti();
                }
                curVirtualLv = lv;
                levelTxt.text = lv.ToString();
                roleHead.SetData(role.TemplateId, role.QualityId, lv, false,EStarSizeType.STAR_MIDDLE, ViewID.Invaild);
                var expTmp = thisLvExp - lastLvExp;
                // Progress within the found level: the experience past its start over its
                // heroUpgradeExp.
                expBar.value = (float)expTmp / cfg.heroUpgradeExp;
                expTxt.text = expTmp + "/" + cfg.heroUpgradeExp;
                return false;
            }
        }
        // Reached at the cap or when no level in the range matched: shows the real level and
        // CurExp plus addExp over that level's requirement.
        levelTxt.text = heroLevel.ToString();
        roleHead.SetData(role.TemplateId, role.QualityId, heroLevel, false, EStarSizeType.STAR_MIDDLE, ViewID.Invaild);
        expBar.value = (float)role.CurExp / cfg.heroUpgradeExp;
        expTxt.text = (addExp + role.CurExp) + "/" + cfg.heroUpgradeExp;
        return true;
    }

    private Action autoUpgradeAnimationFinishedAct;

    public void SetAutoUpgradeAnimationFinishedAction(Action act)
    {
        autoUpgradeAnimationFinishedAct = act;
    }

    /// <summary>
    /// Takes the target level and in-level experience from the server result and spreads the total
    /// gain over addTime seconds. It also ticks the count label costNum times across about 2
    /// seconds, so costNum 4 ticks every 0.5 s. GetNowLevel must run first, because getAddExp and
    /// Update start from nowLevel and nowExp.
    /// </summary>
    public void AddFastUpgrade(HeroService.MaxUseExpRes res)
    {
        FastUpgradeLogic.SetUpgradeMask(true);
        endLevel = res.level;
        endExp = res.incrExp;
        var addExp = getAddExp();
        // A per-frame step fixed from this frame's deltaTime, so 1000 experience at 0.02 s per
        // frame moves 10 per frame.
        addSpeed = addExp / addTime * Time.deltaTime;
        showUpgrade = true;
        upLevel = res.costNum;
        var freshTime = 2f / upLevel;
        upLevelLabel.gameObject.SetActive(true);
        uplevelShow = 0;
        InvokeRepeating("UpLevelFresh", 0.1f, freshTime);
    }

    private int upLevel;
    private int uplevelShow;

    /// <summary>
    /// Raises the shown count by one per tick; once it passes upLevel it shows upLevel, stops
    /// repeating, hides the label after 0.5 s and runs the finish action.
    /// </summary>
    private void UpLevelFresh()
    {
        uplevelShow++;
        upLevelLabel.text = "x" + uplevelShow;
        if (uplevelShow > upLevel)
        {
            upLevelLabel.text = "x" + upLevel;
            CancelInvoke("UpLevelFresh");
            Invoke("upLevelHide", 0.5f);
            autoUpgradeAnimationFinishedAct.DoOnceNull();
        }
    }

    private void upLevelHide()
    {
        upLevelLabel.gameObject.SetActive(false);
    }

    /// <summary>
    /// While animating it adds addSpeed each frame and redraws the bar for nowLevel; filling a
    /// level below endLevel plays the effect and moves up. At endLevel, reaching endExp snaps to
    /// the exact values, stops and hides the mask.
    /// </summary>
    private void Update()
    {
        if (showUpgrade)
        {
            var curLevelCfg = ICfgHelper<LevelCfgHelper, LevelCfg>.instance.GetCfg(nowLevel.ToString());
            nowExp += addSpeed;
            expBar.value = nowExp / curLevelCfg.heroUpgradeExp;
            expTxt.text = (int)nowExp + "/" + curLevelCfg.heroUpgradeExp;
            if (nowLevel < endLevel)
            {
                if (nowExp >= curLevelCfg.heroUpgradeExp)
                {
                    roleHead.PlayHeroUpgradeEffectMulti();
                    nowLevel++;
                    levelTxt.text = nowLevel.ToString();
                    roleHead.SetData(role.TemplateId, role.QualityId, nowLevel, false,
                        EStarSizeType.STAR_MIDDLE, ViewID.Invaild);
                    // Restarting at 0 matches getAddExp, which counts every level after the first
                    // from zero.
                    nowExp = 0f;
                }
            }
            else if (nowLevel == endLevel && nowExp >= endExp)
            {
                expBar.value = endExp / curLevelCfg.heroUpgradeExp;
                expTxt.text = endExp + "/" + curLevelCfg.heroUpgradeExp;
                nowExp = endExp;
                nowLevel = endLevel;
                levelTxt.text = nowLevel.ToString();
                roleHead.SetData(role.TemplateId, role.QualityId, nowLevel, false, EStarSizeType.STAR_MIDDLE,
                    ViewID.Invaild);
                showUpgrade = false;			
                FastUpgradeLogic.SetUpgradeMask(false);
            }
        }
    }

    /// <summary>
    /// Sums the rest of the current level, every full level in between, and endExp: level 3 at 40
    /// of 100, level 4 needing 150 and an end of level 5 at 30 give 60 + 150 + 30 = 240.
    /// </summary>
    private float getAddExp()
    {
        var addExp = 0f;
        var lv = nowLevel;
        if (lv == endLevel)
        {
            addExp = endExp - nowExp;
            return addExp;
        }
        var lvCfg = ICfgHelper<LevelCfgHelper, LevelCfg>.instance.GetCfg(lv.ToString());
        addExp += (lvCfg.heroUpgradeExp - nowExp);
        lv++;
        for (; lv <= (endLevel - 1); lv++)
        {
            var cfg = ICfgHelper<LevelCfgHelper, LevelCfg>.instance.GetCfg(lv.ToString());
            addExp += cfg.heroUpgradeExp;
        }
        addExp += endExp;
        return addExp;
    }

    /// <summary>
    /// Snapshots the stored level and experience; the animation counts up from here.
    /// </summary>
    public void GetNowLevel()
    {
        var roleData = NSGameData.GameData.Instance.GetRoleDataByModelId(role.ModelID);
        nowLevel = roleData.Level;
        nowExp = roleData.CurExp;
    }

    /// <summary>
    /// Seconds over which AddFastUpgrade spreads the gain when computing addSpeed.
    /// </summary>
    private const float addTime = 2f;

    /// <summary>
    /// Last level AddVirtualExp drew; a different result plays the upgrade effect.
    /// </summary>
    private int curVirtualLv;
    private bool showUpgrade;
    private int endLevel;
    private float endExp;
    private int nowLevel;
    private float nowExp;
    private float addSpeed;

    /// <summary>
    /// Stops the animation and the count ticks and hides the label when the row is disabled.
    /// </summary>
    void OnDisable()
    {
        showUpgrade = false;
        CancelInvoke("UpLevelFresh");
        upLevelHide();
    }
}
