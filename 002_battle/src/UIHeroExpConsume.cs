/*
 * Shows a popup that lists heroes able to take experience cards, with one item row per hero.
 * Callers set callbacks through the Set...Action methods before InitViewData, because each item
 * copies its handlers when it is created. InitViewData spawns one pooled item per role and caches
 * the items by UUID, so UpdateHeroInfo can refresh a single row with its card count and effects.
 * Each item compares its previous level and experience with the new data to choose a level-up or
 * exp-gain effect. It then draws the icon, quality, stars, progress and add button, which is
 * grayed once the hero matches the main role's level. Hiding clears the cache and the grid
 * children, then runs the hide callback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using NSGameData;
using GameFramework;
using Random = UnityEngine.Random;
//使用经验卡界面

public class UIHeroExpConsume: UIBaseView
{
    private UIScrollView ds_scrollView;
    private UIGrid ds_grid;
    /// <summary>
    /// Items are keyed by hero UUID, so a duplicate UUID in the input list makes Dictionary.Add
    /// throw.
    /// </summary>
    private Dictionary<string, UIHeroExpItem> heroCache = new Dictionary<string, UIHeroExpItem>();

    private Action<UIHeroExpItem, bool> clickAction;
    private Action hideAction;
    private Action<UIHeroExpItem, bool> heroPressAction;
    private Action<UIHeroExpItem> heroClickAction;
    private Action onUpdateAction;

    protected override void OnBindViewElements()
    {
        var panelGo = gameObject;
        ds_scrollView = panelGo.FindThenScript<UIScrollView>("offset/Scroll View");
        ds_grid = panelGo.FindThenScript<UIGrid>("offset/Scroll View/Grid");
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        SetPopupViewProperty();
    }

    protected override void OnHideView(Action callbackAction = null)
    {
        // After hiding, the cache is empty, so UpdateHeroInfo calls find nothing until
        // InitViewData runs again.
        heroCache.Clear();
        GameUtil.DeleteAllChild(ds_grid.transform);
        hideAction.DoOnceNull();
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
        // Forwards each OnUpdate call to the caller's action.
        onUpdateAction.DoOnceNull();
    }

    #region generated logic

    public void InitViewData(List<tagRoleData> roleDataList)
    {
        heroCache.Clear();

        for (var i = 0; i < roleDataList.Count; i++)
        {
            var heroData = roleDataList[i];
            var go = UIPoolManager.Instance.GetUIPrefab(UIHeroExpItem.GetPrefab(), ViewID.UIHeroExpConsume);
            UIUtility.AddChildToTarget(ds_grid.gameObject, go, false, ViewID.Invaild);
            // Names each row after the hero's ModelID.
            go.name = heroData.ModelID.ToString();
            var comp = go.AddComponent<UIHeroExpItem>();
            comp.InitData(heroData);
            // Handlers are copied at creation, so setting a new action later does not reach
            // existing items.
            comp.SetAddBtnClickHandler(clickAction);
            comp.SetHeroPressHandler(heroPressAction);
            comp.SetHeroClickHandler(heroClickAction);

            heroCache.Add(heroData.UUID, comp);
        }

        ds_grid.repositionNow = true;
        // When the grid finishes repositioning, the scroll view is reset to its start.
        ds_grid.onReposition = () => { ds_scrollView.ResetPosition(); };
    }

    public void SetCloseBtnClickHandler(Action action)
    {
        //关闭按钮
        var go = gameObject.FindCom("offset/CloseBtn");
        go.GetEvtListener().onClick = (_) => { action.DoOnceNull(); };
    }

    public void UpdateHeroInfo(string heroId, string useItemCount, bool isShowEffect = true)
    {
        // Unknown hero ids are ignored.
        if (!heroCache.ContainsKey(heroId))
        {
            return;
        }

        var target = heroCache[heroId];
        // Re-initializing with fresh hero data lets the item compare against its previous level
        // and experience and pick an effect.
        target.InitData(GameData.Instance.GetHeroByUUId(heroId), isShowEffect);
        target.SetUseExpCardCountShow(true);
        target.SetUseExpCardCount(useItemCount);
    }

    public void SetAddBtnClickAction(Action<UIHeroExpItem, bool> action)
    {
        clickAction = action;
    }

    public void SetHideCallbackAction(Action action)
    {
         hideAction = action;
    }

    public void SetHeroPressAction(Action<UIHeroExpItem, bool> action)
    {
        heroPressAction = action;
    }

    public void SetHeroClickAction(Action<UIHeroExpItem>  action)
    {
        heroClickAction = action;
    }

    public void SetOnUpdateAction(Action action)
    {
        onUpdateAction = action;
    }

    public void SetOnDragStartAction(Action action)
    {
        // Each call replaces the previous drag-start handler.
        ds_scrollView.onDragStarted = () => 
        {
            action.DoOnceNull();
        };
    }
    #endregion
}

//-------------------------英雄item-------------------------
public class UIHeroExpItem: MonoBehaviour
{
    private UISprite ds_occupation;
    private UISprite ds_quality;
    private UITexture ds_icon;
    /// <summary>
    /// The capacity of 5 matches the five star sprites added in Awake; SetStarNum walks them in
    /// order.
    /// </summary>
    private List<UISprite> ds_startList = new List<UISprite>(5);
    private UILabel ds_name;
    private UILabel ds_level;

    private GameObject dh_fxEatExp;
    private GameObject dh_fxLevelUp;
    private UILabel ds_useExpCardCount;
    private UISlider ds_slider;
    private UILabel dh_expFull;
    private UIButton ds_addBtn;
    private UILabel ds_addBtnLabel;

    private UISprite dh_maskUI;
    private GameObject ds_head;

    const string ENABLED_BTN_BG = "btn_06";

    const string GRAY_STAR_BG = "ect_star_d";

    const string GOLD_STAR_BG = "ect_star_03";

    /// <summary>
    /// Wraps text in an NGUI color tag, so color "000000" with text "x" gives "[000000]x[-]".
    /// </summary>
    const string COLOR_TEXT_FORMAT = "[{0}]{1}[-]";

    const string UNENABLE_BTN_LABEL_COLOR = "969696";

    const string ENABLE_BTN_LABEL_COLOR = "000000";

    const string LEVEL_UP_SPRITE_NAME = "ZT_ShengJiLa";

    private static GameObject hero_exp_prefab;
    private static UIAtlas common_atlas;
    private string roleId;
    /// <summary>
    /// Stays 0 until the first InitData, which is how a first fill is told apart from an update.
    /// </summary>
    private int curLevel;
    private long curExp;

    public static string GetPrefab()
    {
        return "Assets/UIPrefab/MainCity/RoleInfo/Hero/UI_Hero_ExpItem.prefab";
    }

    void Awake()
    {
        ds_occupation = gameObject.FindThenScript<UISprite>("head/OccupationIcon");
        ds_quality = gameObject.FindThenScript<UISprite>("head/quality");
        ds_icon = gameObject.FindThenScript<UITexture>("head/Icon");
        var star1 = gameObject.FindThenScript<UISprite>("head/Stars/Star1");
        var star2 = gameObject.FindThenScript<UISprite>("head/Stars/Star2");
        var star3 = gameObject.FindThenScript<UISprite>("head/Stars/Star3");
        var star4 = gameObject.FindThenScript<UISprite>("head/Stars/Star4");
        var star5 = gameObject.FindThenScript<UISprite>("head/Stars/Star5");
        ds_startList.Add(star1);
        ds_startList.Add(star2);
        ds_startList.Add(star3);
        ds_startList.Add(star4);
        ds_startList.Add(star5);
        ds_name = gameObject.FindThenScript<UILabel>("Name");
        ds_level = gameObject.FindThenScript<UILabel>("LevelVal");

        dh_fxEatExp = gameObject.FindCom("head/fx_zhuangbeihecheng");
        dh_fxLevelUp = gameObject.FindCom("head/fx_Hero_ExpItem_LevelUp");
        ds_useExpCardCount = gameObject.FindThenScript<UILabel>("Exp");
        ds_slider = gameObject.FindThenScript<UISlider>("Progress Bar");
        dh_expFull = gameObject.FindThenScript<UILabel>("LvFull");
        ds_addBtn = gameObject.FindThenScript<UIButton>("AddBtn");
        ds_addBtnLabel = gameObject.FindThenScript<UILabel>("AddBtn/add");

        dh_maskUI = gameObject.FindThenScript<UISprite>("MaskUI");
        ds_head = gameObject.FindCom("head");
        // The mask, the card-count label and both effects start hidden.
        dh_maskUI.gameObject.SetActive(false);
        ds_useExpCardCount.gameObject.SetActive(false);
        dh_fxEatExp.SetActive(false);
        dh_fxLevelUp.SetActive(false);
    }

    /// <summary>
    /// 初始化item数据
    /// </summary>
    public void InitData(tagRoleData roleData, bool isShowEffect = false)
    {
        //当前主角的等级
        var mainLevel = GameData.MainRole.Level;

        //出使用经验卡之前的等级
        var oldLevel = curLevel;

        //使用星星吃经验(精炼)之前的经验
        var oldExp = curExp;

        // The previous values were captured above before these assignments overwrite them.
        roleId = roleData.UUID;
        curLevel = roleData.Level;
        curExp = roleData.CurExp;

        //初始化之前的等级大于0, 说明刚刚成功吃了经验卡
        if(isShowEffect && oldLevel > 0)
        {
            // For example, going from level 5 to 6 plays the level-up effects, while staying at 5
            // with experience going from 100 to 250 plays the eat-exp effect. A first fill
            // (oldLevel 0) plays neither.
            if(curLevel != oldLevel)    //升级了
            {
                // Switching the effect off and then on restarts it.
                ShowExpFullFx(false);
                ShowExpFullFx(true);
                AddLevelUpFx();
            }
            else if(oldExp > 0 && oldExp != curExp)  //经验增加了
            {
                ShowEatExpFx(false);
                ShowEatExpFx(true);
            }
        }

        var roleCfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(roleData.TemplateId);

        // A missing role, quality or level config stops the fill early, so later parts of the row
        // keep their old values.
        if(roleCfg == null)
        {
            return;
        }

        GameUtil.LoadHeadIcon(ds_icon.gameObject, roleCfg.battleIcon);
        SetQualityImg(SpriteUtil.GetHeroQuality(roleData.QualityId));

        SetHeroName(roleCfg.name);

        SetHeroLevel(string.Format("Lv.{0}", curLevel));

        RoleQualityCfg qualityCfg = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.GetCfg(roleData.QualityId);

        if (null == qualityCfg)
        {
            return;
        }
        SetOccupationIcon(qualityCfg.careerIcon);
        SetStarNum(roleData.Star);

        var data = ICfgHelper<LevelCfgHelper, LevelCfg>.instance.GetLevelCfg(curLevel,true);

        if(data == null)
        {
            return;
        }
        var exp = data.getUpgradeExp(false);

        // The float cast avoids integer division, so 250 out of 1000 gives 0.25.
        var progressValue = (float) curExp / exp;

        SetProgressValue(progressValue);

        string addLabel = ENABLE_BTN_LABEL_COLOR;
        // At the main role's level, the add button is grayed and its label uses the gray color.
        // The mask and the full label appear only when the experience exactly equals the amount
        // needed.
        if (curLevel == mainLevel)
        {
            //当等级等于主等级，并且经验也满了ed的时候，显示满级标示
            if (curExp == exp)
            {
                SetMaskUIShow(true);
                SetFullExpLabelShow(true);

                SetFullExpLabel(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("769").Text);
            }
            else
            {
                SetMaskUIShow(false);
                SetFullExpLabelShow(false);
            }

            SetAddBtnDisable(false);
            addLabel = UNENABLE_BTN_LABEL_COLOR;
        }
        else
        {
            SetMaskUIShow(false);
            SetFullExpLabelShow(false);
            SetAddBtnDisable(true);
        }
        var ButtonStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("772").Text;
        // The step count is formatted into the button text: with main level 30 and hero level 18
        // the gap is 12, so 10 is used; a gap of 5 uses 1.
        if (mainLevel - curLevel >= 10)
        {
            SetAddBtnLabel(string.Format(ButtonStr, 10), addLabel);
        }
        else
        {
            SetAddBtnLabel(string.Format(ButtonStr, 1), addLabel);
        }
    }

    //---------------------相关事件-------------------------
    public void SetAddBtnClickHandler(Action<UIHeroExpItem, bool> action)
    {
        // The add button always reports true as the second argument.
        ds_addBtn.gameObject.GetEvtListener().onClick = (_) => { if(action != null) action(this, true); };
    }

    public void SetHeroPressHandler(Action<UIHeroExpItem, bool> action)
    {
        gameObject.GetEvtListener().onPress = (_, isPressed) => { if(action != null) action(this, isPressed); };
    }

    public void SetHeroClickHandler(Action<UIHeroExpItem> action)
    {
        gameObject.GetEvtListener().onClick = (_) => { if(action != null) action(this); };
    }
    //---------------------设置UI数据-------------------------
    public void SetProgressValue(float value)
    {
        ds_slider.value = value;
    }

    public void SetAddBtnLabel(string addBtnLabel, string color)
    {
        var label = addBtnLabel;
        // An empty or null color leaves the text untagged.
        if(!string.IsNullOrEmpty(color))
        {
            label = string.Format(COLOR_TEXT_FORMAT, color, addBtnLabel);
        }

        ds_addBtnLabel.text = label;
    }

    /// <summary>
    /// 给品质框换图
    /// </summary>
    /// <param name="img"></param>
    public void SetQualityImg(string img)
    {
        ds_quality.spriteName = img;
    }

    /// <summary>
    /// 显示或者隐藏消耗多少张经验卡
    /// </summary>
    public void SetUseExpCardCountShow(bool show)
    {
        ds_useExpCardCount.gameObject.SetActive(show);
    }

    /// <summary>
    /// 设置消耗多少张经验卡
    /// </summary>
    /// <param name="count"></param>
    public void SetUseExpCardCount(string count)
    {
        ds_useExpCardCount.text = count;
    }

    /// <summary>
    /// 添加按钮是否可点击
    /// </summary>
    /// <param name="disable"></param>
    public void SetAddBtnDisable(bool disable)
    {
        // true enables the button and removes the gray, and false disables and grays it.
        ds_addBtn.enabled = disable;
        GameUtil.GrayBtn(ds_addBtn, !disable);
    }

    /// <summary>
    /// 设置星级
    /// </summary>
    /// <param name="starNum"></param>
    public void SetStarNum(int starNum)
    {
        for (var i = 0; i < ds_startList.Count; i++)
        {
            var start = ds_startList[i];
            // With starNum 3, the first three stars are gold and the last two gray; any value of 5
            // or more makes all of them gold.
            if (i < starNum)
                start.spriteName = GOLD_STAR_BG;
            else
                start.spriteName = GRAY_STAR_BG;
        }
    }

    /// <summary>
    /// 设置职业图标
    /// </summary>
    /// <param name="icon"></param>
    public void SetOccupationIcon(string icon)
    {
        ds_occupation.spriteName = icon;
    }

    /// <summary>
    /// 显示或者隐藏吃经验特效
    /// </summary>
    /// <param name="show"></param>
    public void ShowEatExpFx(bool show)
    {
        dh_fxEatExp.SetActive(show);
    }

    public void ShowExpFullFx(bool show)
    {
        dh_fxLevelUp.SetActive(show);
    }

    public void SetMaskUIShow(bool show)
    {
        dh_maskUI.gameObject.SetActive(show);
    }

    public void SetHeroName(string name)
    {
        ds_name.text = name;
    }

    public void SetHeroLevel(string level)
    {
        ds_level.text = level;
    }

    public void SetFullExpLabelShow(bool show)
    {
        dh_expFull.gameObject.SetActive(show);
    }

    public void SetFullExpLabel(string label)
    {
        dh_expFull.text = label;
    }

    public string GetHeroUUId()
    {
        return roleId;
    }

    public long GetCurExp()
    {
        return curExp;
    }

    public int GetCurLevel()
    {
        return curLevel;
    }

    public void AddLevelUpFx()
    {
        // Creates a temporary "level up" sprite under the head. It is drawn at depth 100, moved to
        // (0, 30, 0) by a tween of duration 1, and destroyed when the tween finishes.
        GameObject levelUp = NGUITools.AddChild(ds_head);
        levelUp.name = "levelUp";
        UISprite _levelUiSprite = levelUp.AddComponent<UISprite>();
        _levelUiSprite.spriteName = LEVEL_UP_SPRITE_NAME;
        _levelUiSprite.type = UIBasicSprite.Type.Sliced;
        _levelUiSprite.MakePixelPerfect();
        _levelUiSprite.depth = 100;
        TweenPosition twp = TweenPosition.Begin(levelUp, 1, new Vector3(0, 30, 0));
        twp.SetOnFinished(delegate ()
        {
            Destroy(levelUp);
        });
    }
}
