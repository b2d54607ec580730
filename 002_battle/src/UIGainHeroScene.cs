/*
 * Presents a newly gained hero. It resolves a role config from an id shaped like "model" or
 * "model_star", builds or reuses a 3D preview scene with a camera chosen per model, spawns the
 * model after a delay and plays its showcase skill action with timed effects. When the action's
 * non-idle state finishes, the view shows either a soul stone item (hero already owned) or stat
 * sliders with a skill description; once the sliders finish filling, the rating animation, the
 * confirm button and click-to-replay become available. InitData sets m_RoleCfg and m_modelId, and
 * initScene and the model coroutine both read them. OnUpdate drives the end of the action and the
 * slider fill through the m_IsPlaySkillAction and m_IsPlayDataAction flags. Hiding the view tears
 * down effects, the model and the target object, then asks for the next gained hero on the
 * following frame.
 */
using FRP;
using GameFramework;
using ICSharpCode.SharpZipLib;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using battle;
using ItemNameSpace;
using CONFIG_role;
using CONFIG_Hero;

public class UIGainHeroScene : UIBaseView
{
    /// <summary>
    /// Preview scene root, loaded on the first show and reused afterwards; initScene only
    /// re-rotates the model and swaps the camera when it is already set.
    /// </summary>
    private GameObject heroScene;

    /// <summary>
    /// Instance of the piece effect prefab, created in showHeroPieces and destroyed in ResetView
    /// before the next show.
    /// </summary>
    private GameObject HeroPicecsEffect;
    /// <summary>
    /// Pooled item slot that displays the soul stone when the hero is already owned; it is hidden
    /// while the 3D model is shown.
    /// </summary>
    private GameObject pieceItem;
    private UISprite titleBg;

    const string idle = "idle";
    /// <summary>
    /// Seconds waited before and after model creation in CreateModel; also the minimum gap between
    /// two action starts for the voice to play again.
    /// </summary>
    float createTime = 0.5f;
    /// <summary>
    /// The "modelpos" node of the preview scene. The model is parented here, and dragging rotates
    /// this node rather than the model.
    /// </summary>
    private GameObject m_ModerContent;
    private GameObject dragBg;
    /// <summary>
    /// Spawned effects keyed by effect name, so replaying an action restarts an existing effect
    /// instead of creating a second one.
    /// </summary>
    private Dictionary<string, GameObject> m_EffectBuffList = new Dictionary<string, GameObject>();
    private GameObject showEffectObj;        
    private UISprite sureBtn;
    private UIGrid stars;
    private UILabel titleLabel;
    /// <summary>
    /// Name of the preview camera prefab now under heroScene; initScene loads a new camera only
    /// when the config names a different one.
    /// </summary>
    private string currentCameraName = string.Empty;
    /// <summary>
    /// Numeric first part of the id. It keys HeroTransformCfg, the pooled model and effect
    /// creation.
    /// </summary>
    private int m_modelId;
    private RoleCfg m_RoleCfg;
    private int m_nModelId;

    /// <summary>
    /// Set to true on every InitData; when true, hiding the view makes the popup queue show its
    /// next entry.
    /// </summary>
    public bool CloseToCheckPopupList { get; set; }

    /// <summary>
    /// Wraps the id in HeroGainViewData with forceResetView set and opens the view. An empty id
    /// logs an error and returns null before anything is shown, so callers must handle a null
    /// result.
    /// </summary>
    public static UIGainHeroScene Show(string moderId, Action closeAction = null)
    {
        var viewData = new ViewData();

        var heroGainViewData = new HeroGainViewData();
        heroGainViewData.ModelId = moderId;
        viewData.data = heroGainViewData;
        viewData.forceResetView = true;

        if (string.IsNullOrEmpty(moderId))
        {
            Debug.LogError("[UIGainHeroScene] show moderid is empty!");
            return null;
        }

        var ret = UIManager.Instance.ShowView<UIGainHeroScene>(ViewID.UIGainHeroScene, viewData);
        // The close action is attached after ShowView returns, so it is stored on the instance
        // that was just opened.
        ret.SetCloseAction(closeAction);

        return ret;
    }

    public void SetCloseAction(Action action)
    {
        m_CloseAction = action;
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        GameObject target = gameObject;      

        // Child paths are fixed; a missing child makes Find return null and the following
        // GetComponent throws.
        sureBtn = transform.Find("SureButton").GetComponent<UISprite>();
        stars = transform.Find("QualityStars").GetComponent<UIGrid>();
        titleLabel = transform.Find("titleLabel").GetComponent<UILabel>();

        m_skillDataView = transform.Find("Container_Left");
        m_skillDiscribView = transform.Find("Container_Right");

        // Sliders are added in the order Hit, Survival, Skill, and OnUpdate matches them by index
        // to m_StatData, so this order must follow the order of values in statInfo.
        m_SliderList = new List<UISlider>();
        var slider = m_skillDataView.Find("Discrib_left/Hit/Tiao").GetComponent<UISlider>();
        if (slider)
        {
            m_SliderList.Add(slider);
        }
        slider = m_skillDataView.Find("Discrib_left/Survival/Tiao").GetComponent<UISlider>();
        if (slider)
        {
            m_SliderList.Add(slider);
        }
        slider = m_skillDataView.Find("Discrib_left/Skill/Tiao").GetComponent<UISlider>();
        if (slider)
        {
            m_SliderList.Add(slider);
        }
        m_StatInfo = m_skillDataView.Find("Discrib_left/Psition/Psitions").GetComponent<UILabel>();
        m_SkillName = m_skillDiscribView.Find("Discrib_Right/Skill").GetComponent<UILabel>();
        m_SkillDiscrib = m_skillDiscribView.Find("Discrib_Right/UniqueSkill").GetComponent<UILabel>();
        m_Icon = m_skillDiscribView.Find("Discrib_Right/Icon/Texture").GetComponent<UITexture>();

        heroRatingGO = GameObjectExtension.FindCom(gameObject, "Container_Right/Discrib_Right/HeroRating");
        m_HeroGradeAnim = heroRatingGO.GetComponent<Animator>();
        texHeroRating = GameObjectExtension.FindCom(gameObject, "Container_Right/Discrib_Right/HeroRating/Rating").GetComponent<UITexture>();

        // The item slot comes from the UI pool under this view's id and is parented to the view
        // root, centred, at unit scale and with a 159 by 159 collider.
        GameObject itemObj = UIPoolManager.Instance.GetUIPrefab(ItemNameSpace.ItemSlot.GetItemGameObject(), ViewID.UIGainHeroScene);
        pieceItem = UIUtility.AddChildToTarget(gameObject, itemObj);
        pieceItem.transform.localScale = new Vector3(1f, 1f, 1);
        pieceItem.transform.GetComponent<BoxCollider>().size = new Vector3(159, 159, 0);
        pieceItem.transform.localPosition = Vector3.zero;

        titleBg = transform.Find("titleBg").GetComponent<UISprite>();
        dragBg = transform.Find("Bg").gameObject;

        // The confirm button closes the view, while the background both rotates the model by
        // dragging and replays the action by clicking.
        UIEventListener.Get(sureBtn.gameObject).onClick = closeHandle;
        UIEventListener.Get(dragBg).onDrag = OnDragRole;
        UIEventListener.Get(dragBg).onClick = OnClickRole;

        // Tweens from the stat panel, skill panel, stars, title and confirm button are collected
        // into one list so they can be played together and reset together.
        m_TweenList = new List<UITweener>();
        var tweenList = m_skillDataView.GetComponentsInChildren<UITweener>();
        if (tweenList != null && tweenList.Length > 0)
        {
            m_TweenList.AddRange(tweenList);
        }

        tweenList = m_skillDiscribView.GetComponentsInChildren<UITweener>();
        if (tweenList != null && tweenList.Length > 0)
        {
            m_TweenList.AddRange(tweenList);
        }

        tweenList = stars.GetComponentsInChildren<UITweener>();
        if (tweenList != null && tweenList.Length > 0)
        {
            m_TweenList.AddRange(tweenList);
        }

        tweenList = titleLabel.GetComponentsInChildren<UITweener>();
        if (tweenList != null && tweenList.Length > 0)
        {
            m_TweenList.AddRange(tweenList);
        }

        tweenList = sureBtn.GetComponentsInChildren<UITweener>();
        if (tweenList != null && tweenList.Length > 0)
        {
            m_TweenList.AddRange(tweenList);
        }
    }

    protected override void InitData(ViewData viewData)
    {
        // The cast yields null for any other data type, and the next line would then throw.
        var heroGainViewData = viewData.data as HeroGainViewData;

        string strId = heroGainViewData.ModelId;

        // Resetting the flag here means every show re-enables the popup check, even if an earlier
        // show turned it off.
        CloseToCheckPopupList = true;

        // With no id there is no model or config to show, so the title, stars and stat panel are
        // revealed at once and their tweens are played.
        if (string.IsNullOrEmpty(strId))
        {
            Debug.LogError("[UIGainHeroScene] InitData templateId is empty!");
            showCloseView();
            showSkillDataView();
            for (int i = 0; i < m_TweenList.Count; i++)
            {
                m_TweenList[i].Play();
            }

            return;
        }

        // Example: "1001" gives a single part and a lookup by model id alone; "1001_3" gives star
        // 3 and a lookup by model and star; "1001_0" falls back to star 1.
        string[] strs = strId.Split('_');

        var isTemplateId = false;
        var modelId = 0;
        var starLevel = 0;
        int.TryParse(strs[0], out modelId);
        if (strs.Length >= 2)
        {
            int.TryParse(strs[1], out starLevel);
            isTemplateId = true;
        }

        m_RoleCfg = !isTemplateId
            ? ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetByModelId(modelId.ToString())
            : ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetByModelIdAndStar(modelId, starLevel > 0 ? starLevel : 1);

        // Returning here skips initScene, so neither the scene nor the model state is updated for
        // this show.
        if (m_RoleCfg == null)
        {
            Debug.LogError("[UIGainHeroScene] can not load RoleCfg m_RoleCfg is null , modelId : " + modelId + ", templateId : " + strId);
            return;
        }

        initPreViewData();

        m_IsHaveHero = RoleMgr.isHaveHero(m_RoleCfg.modelId);

        m_modelId = int.Parse(strs[0]);

        // Sliders start empty so that the fill animation in OnUpdate grows them from zero to the
        // config values.
        for (int i = 0; i < m_SliderList.Count; i++)
        {
            m_SliderList[i].value = 0;
        }

        // Stars are repositioned after 0.2 seconds, giving the star grid time to be filled before
        // it lays out.
        Invoke("repositionNow", 0.2f);

        // Clearing m_preTime makes the first action of this show always play its voice, because
        // Time.time is then at least createTime.
        m_preTime = 0;
        m_BegainTime = 0;
        m_BeginEffectDelayTime = 0;
        m_EndEffectDelayTime = 0;

        // Runs after m_modelId is assigned, because initScene reads it to look up the transform
        // config.
        initScene();
    }

    /// <summary>
    /// Fills the title, stat label, stat targets and skill name, description and icon from
    /// m_RoleCfg.
    /// </summary>
    private void initPreViewData()
    {
        if (m_RoleCfg == null)
        {
            return;
        }

        if (!string.IsNullOrEmpty(m_RoleCfg.statInfo))
        {
            // statInfo is a label followed by values separated by ';'. Example: "Tank;0.5;0.8;0.3"
            // sets the label to "Tank" and m_StatData to {0.5, 0.8, 0.3, 0}, the last entry never
            // being filled; with five or more parts the array holds three values.
            string[] infos = m_RoleCfg.statInfo.Split(';');
            m_StatInfo.text = infos[0];
            if (infos.Length > 1)
            {
                m_StatData = new float[infos.Length <= 4 ? infos.Length : 3];
                for (int i = 1; i < infos.Length && i <= m_StatData.Length; i++)
                {
                    m_StatData[i - 1] = float.Parse(infos[i]);
                }
            }
        }
        titleLabel.text = m_RoleCfg.name;
        // Only the first skill of the role is described.
        var cfg = ICfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(m_RoleCfg.skillId01);
        if (cfg != null)
        {
            m_SkillName.text = cfg.name;
            m_SkillDiscrib.text = cfg.desc;
            GameUtil.LoadHeadIcon(m_Icon, cfg.icon, ViewID.Invaild);
        }
    }

    private void initScene()
    {
        var transformCfg = HeroTransformCfg.GetByKey(m_modelId);

        if (!heroScene)
        {
            // First show: load the scene, find its model anchor and show-effect node, hide the
            // effect until the model is being created, then attach the configured camera.
            heroScene = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/RoleInfo/Hero/RoleModel_UIGainHero.prefab", typeof(GameObject)) as GameObject;

            m_ModerContent = heroScene.transform.Find("modelpos").gameObject;
            showEffectObj = heroScene.transform.Find("showEffect").gameObject;
            showEffectObj.gameObject.SetActive(false);
            if (transformCfg != null)
            {
                m_ModerContent.transform.localEulerAngles = new Vector3(0f, transformCfg.gainHeroRotation, 0);

                var previewCamera = AssetManager.Instance.LoadRes(string.Format("Assets/Model/Scenes/Prefab/{0}.prefab", transformCfg.preViewCamera), typeof(GameObject), false) as GameObject;
                if (previewCamera)
                {
                    currentCameraName = transformCfg.preViewCamera;

                    var go = previewCamera;
                    // The camera is parented under the scene so it is kept and reused on later
                    // shows.
                    go.transform.parent = heroScene.transform;
                    m_CameraAni = go.GetComponent<Animator>();
                    // preViewSpeed scales the camera animation, which OnClickRole replays from the
                    // start.
                    m_CameraAni.speed = transformCfg.preViewSpeed;
                }
                else
                {
                    Debug.LogError(string.Format("[UIGainHeroScene] initScene can not load preview camera, file : {0}", transformCfg.preViewCamera));
                }
            }
            else
            {
                Debug.LogError(string.Format("[UIGainHeroScene] initScene can not load HeroTransformCfg, modelId : {0}", m_modelId));
            }

            // The scene is handed to the view's 3D background only once, on the first load.
            Add3DModelToBackGround(heroScene);
        }
        else if (transformCfg != null)
        {
            m_ModerContent.transform.localEulerAngles = new Vector3(0f, transformCfg.gainHeroRotation, 0);

            // Camera prefabs are swapped only when the name changes; the old camera object is
            // destroyed first so only one camera remains under the scene.
            if (!currentCameraName.Equals(transformCfg.preViewCamera))
            {
                if (m_CameraAni)
                {
                    UnityEngine.Object.Destroy(m_CameraAni.gameObject);
                    m_CameraAni = null;
                }

                var previewCamera = AssetManager.Instance.LoadRes(string.Format("Assets/Model/Scenes/Prefab/{0}.prefab", transformCfg.preViewCamera), typeof(GameObject), false) as GameObject;
                if (previewCamera)
                {
                    currentCameraName = transformCfg.preViewCamera;

                    var go = previewCamera;
                    go.transform.parent = heroScene.transform;
                    m_CameraAni = go.GetComponent<Animator>();
                    m_CameraAni.speed = transformCfg.preViewSpeed;
                }
                else
                {
                    Debug.LogError(string.Format("[UIGainHeroScene] initScene can not replace preview camera, file : {0}", transformCfg.preViewCamera));
                }
            }
        }
        else
        {
            Debug.LogError(string.Format("[UIGainHeroScene] initScene can not load HeroTransformCfg, modelId : {0}", m_modelId));
        }
    }

    /// <summary>
    /// Returns every widget to its hidden starting state so the view can replay its sequence from
    /// the beginning.
    /// </summary>
    protected override void ResetView()
    {
        if (m_EffectBuffList.Count > 0)
        {
            // Only the dictionary entries are dropped here; destroying the effect objects happens
            // in OnHideView.
            m_EffectBuffList.Clear();
        }
        titleBg.gameObject.SetVisible(false);
        pieceItem.gameObject.SetActive(false);

        m_IsPlayDataAction = false;
        m_IsPlaySkillAction = false;
        m_CanClickModel = false;

        showEffectObj.SetActive(false);
        sureBtn.gameObject.SetActive(false);
        stars.gameObject.SetActive(false);
        dragBg.SetActive(false);
        titleLabel.gameObject.SetActive(false);

        m_skillDataView.gameObject.SetActive(false);
        m_skillDiscribView.gameObject.SetActive(false);

        if (HeroPicecsEffect != null)
        {
            Destroy(HeroPicecsEffect);
            HeroPicecsEffect = null;
        }
        // The same star level is passed twice, so the stars reflect exactly the config's star
        // count.
        PartStar.UpdateStarShow(stars, m_RoleCfg.starLevel, m_RoleCfg.starLevel, EStarSizeType.STAR_LARGE);

        // The rating animator stays off until the stat sliders finish filling and PlayGradeAnim
        // turns it on.
        m_HeroGradeAnim.enabled = false;
        heroRatingGO.SetActive(false);
    }

    //动作打开后显示
    protected override void OnShowView()
    {
        base.OnShowView();

        // The close-event stream is created or reused per show and fired by closeHandle.
        closedEvt = closedEvt.CreateOrReuse();
        // Model creation waits on this, so the model appears only after the view has opened.
        StartCoroutine(CreateModel(m_modelId, m_ModerContent));
    }

    protected override void OnUpdate()
    {
        // Runs while the showcase action plays. It ends the action and fires the delayed effects.
        if (m_IsPlaySkillAction)
        {
            AnimatorStateInfo stateInfo = m_Animator.GetCurrentAnimatorStateInfo(0);
            // A state that is not idle with normalizedTime above 1 has played one full cycle;
            // checking for idle keeps the cross-fade back to idle from ending the action a second
            // time.
            if (!stateInfo.IsName(idle) && stateInfo.normalizedTime > 1.0f)
            {
                m_Animator.CrossFade(idle, 0.1f);
                m_IsPlaySkillAction = false;
                closeSkillEffect();

                // Owned heroes see the soul stone item; new heroes see the stat sliders, which
                // lead to the rating and the click-to-replay.
                if (m_IsHaveHero)
                {
                    showCloseView();
                    showHeroPieces();
                }
                else
                {
                    showCloseView();
                    showSkillDataView();
                }

                for (int i = 0; i < m_TweenList.Count; i++)
                {
                    m_TweenList[i].Play();
                }
            }

            // Effect delays count from the moment PlayAction reset this timer. Each delay fires
            // once and is then zeroed so it will not fire again.
            m_EffectCountTime += TimeHelper.GetSystemDeltaTime();
            if (m_BeginEffectDelayTime > 0 && m_EffectCountTime > m_BeginEffectDelayTime)
            {
                m_BeginEffectDelayTime = 0;
                PlayBeginEffect();
            }
            if (m_EndEffectDelayTime > 0 && m_EffectCountTime > m_EndEffectDelayTime)
            {
                m_EndEffectDelayTime = 0;
                PlayEndEffect();
            }
        }
        if (m_IsPlayDataAction)
        {
            bool bIsPlay = false;
            // Each slider grows by 1.4 per second until it passes its target; for example, a
            // target of 0.7 takes about half a second. Slots with a target of 0 never move.
            for (int i = 0; i < m_StatData.Length; i++)
            {
                if (i < m_SliderList.Count && m_SliderList[i].value < m_StatData[i])
                {
                    m_SliderList[i].value += Time.deltaTime * 1.4f;
                    bIsPlay = true;
                }
            }
            // Once no slider moved this frame, the fill has ended: clicking the model is enabled
            // and the rating animation starts.
            if (!bIsPlay)
            {
                m_IsPlayDataAction = false;
                m_CanClickModel = true;

                PlayGradeAnim();
            }
        }
    }

    private void PlayGradeAnim()
    {
        // HINT: 英雄评级
        HeroRatingData data = HeroRatingLogic.GetHeroRatingData(m_RoleCfg.modelId, m_RoleCfg.starLevel);
        // The rating texture is changed only when the rating is shown; otherwise its object is
        // hidden.
        if (data.IsShow)
            texHeroRating.mainTexture = data.ratingTexBig;

        m_HeroGradeAnim.enabled = true;
        heroRatingGO.SetActive(data.IsShow);

        // The confirm button appears 0.1 seconds after the rating animation starts.
        Invoke("ShowSureButton", 0.1f);
    }

    private void ShowSureButton()
    {
        sureBtn.gameObject.SetActive(true);
    }

    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);
        //清光特效
        if (m_EffectBuffList.Count > 0)
        {
            foreach (var data in m_EffectBuffList.Values)
            {
                GameObject.Destroy(data);
            }
            m_EffectBuffList.Clear();
        }

        // The model goes back to the model pool rather than being destroyed, and the reference is
        // cleared so the next show creates it again.
        if (m_model)
        {
            Pools.DeleteFromModelPool(m_model);
            m_model = null;
        }

        if (m_TargetObject)
        {
            Destroy(m_TargetObject);
            m_TargetObject = null;
        }

        // Tweens are rewound and disabled so that Play on the next show starts them from the
        // beginning.
        resetUIAnimation();

        if (CloseToCheckPopupList)
        {
            UIManager.Instance.ExecutePopupEvent(UISeqPopupExecuteEvent.ToShow);
        }

        // The next gained hero is requested one frame later, after this hide has finished.
        timerManager.CallAtNextFrame(() =>
        {
            GainHeroLogic.Instance.ShowGainHeroes();
        });
    }

    void OnDestroy()
    {
        // Releases the close-event stream and drops references to scene objects when the view
        // object is destroyed.
        closedEvt = closedEvt.CloseOnceNull();

        heroScene = null;
        m_CameraAni = null;
        HeroPicecsEffect = null;
    }
    #region Action

    /// <summary>
    /// Effects are deactivated, not destroyed, so PlaySingleEffect can restart them from the cache.
    /// </summary>
    private void closeSkillEffect()
    {
        foreach (var go in m_EffectBuffList.Values)
        {
            go.SetActive(false);
        }
    }

    private FRP.EventStreamPower<object> closedEvt;
    public FRP.IEventStream<object> OnCloseEvt { get { return closedEvt; } }
    private void repositionNow()
    {
        stars.repositionNow = true;
    }

    static Action fui;
    /// <summary>
    /// Runs the stored close action and fires the close event. The view itself is closed only when
    /// the clicked object is the confirm button.
    /// </summary>
    private void closeHandle(GameObject obj)
    {
        if (m_CloseAction != null)
        {
            m_CloseAction.DoOnceNull();
        }

        if (obj == sureBtn.gameObject)
        {
            ((ViewManager)UIManager.Instance).CloseView(ViewID.UIGainHeroScene);
        }
        FRP.EventStreamExt.FireNonNull(closedEvt, null);
    }
    #endregion

    #region 动态加载模型
    /// <summary>
    /// Coroutine started by OnShowView. It waits createTime, reads the showcase skill and voice,
    /// creates the model hidden while the show effect plays, waits again, then reveals the model
    /// and starts the action.
    /// </summary>
    public IEnumerator CreateModel(int modelId, GameObject parent)
    {
        yield return new WaitForSeconds(createTime);
        
        // The showcase skill and voice always come from the config keyed model id plus "_2",
        // whatever star level was shown.
        RoleCfg roleInfoCfg = RoleCfg.GetByKey(modelId.ToString()+"_2");
        if(roleInfoCfg!= null)
        {
            // The skill id is cut at its last underscore to get the effect config id; for example,
            // "30011_1" becomes "30011". An id without an underscore makes Substring throw.
            roleSkillEffect = battle.SkillEffectCfgMgr.Instance.GetById(roleInfoCfg.skillId01.Substring(0, roleInfoCfg.skillId01.LastIndexOf('_')));
            roleVioce = roleInfoCfg.voice;
        }

        resetPieces();

        m_nModelId = modelId;

        float loadTime = Time.time;
        m_model = ModelCreater.CreatModelFromPool(parent, modelId);
        loadTime -= Time.time;

        m_Animator = m_model.GetComponentInChildren<Animator>();
        // Root motion is turned off so the skill animation cannot move the model away from the
        // anchor.
        m_Animator.applyRootMotion = false;

        showEffectObj.gameObject.SetActive(true);
        m_model.SetActive(false);
        yield return new WaitForSeconds(createTime+loadTime);

        m_model.gameObject.SetActive(true);

        // If the skill effect config was not found, PlayAction logs an error and the view stays on
        // the model without showing the panels.
        PlayAction();
    }
    #endregion

    #region 控制UI动画
    private void resetUIAnimation()
    {
        for (int i = 0; i < m_TweenList.Count; i++)
        {
            m_TweenList[i].ResetToBeginning();
            m_TweenList[i].enabled = false;
        }
    }

    /// <summary>
    /// Also hides the confirm button, which showCloseView does not show again; PlayGradeAnim or
    /// showHeroPieces brings it back.
    /// </summary>
    private void hideCloseView()
    {
        titleLabel.gameObject.SetActive(false);
        sureBtn.gameObject.SetActive(false);
        stars.gameObject.SetActive(false);
    }

    private void showCloseView()
    {
        titleLabel.gameObject.SetActive(true);
        stars.gameObject.SetActive(true);
    }

    /// <summary>
    /// Zeroes the sliders and rewinds the tweens so that the stat panel replays from empty after
    /// the next action.
    /// </summary>
    private void hideSkillDataView()
    {
        for (int i = 0; i < m_SliderList.Count; i++)
        {
            m_SliderList[i].value = 0;
        }
        dragBg.SetActive(false);
        m_skillDataView.gameObject.SetActive(false);
        m_skillDiscribView.gameObject.SetActive(false);
        resetUIAnimation();
    }
    private void showSkillDataView()
    {
        dragBg.SetActive(true);
        m_skillDataView.gameObject.SetActive(true);
        m_skillDiscribView.gameObject.SetActive(true);
        // Starts the slider fill in OnUpdate.
        m_IsPlayDataAction = true;
    }
    /// <summary>
    /// A newly added TweenAlpha fades from 0 to 1 over 1.5 seconds; an existing one is rewound and
    /// played forward again.
    /// </summary>
    private void AddTweenAlpha(GameObject obj)
    {
        TweenAlpha alpha = obj.GetComponent<TweenAlpha>();
        if (alpha == null)
        {
            alpha = obj.AddComponent<TweenAlpha>();
            alpha.from = 0;
            alpha.to = 1;
            alpha.duration = 1.5f;
        }
        else
        {
            alpha.ResetToBeginning();
            alpha.PlayForward();
        }
    }

    /// <summary>
    /// Shows the model anchor and hides the piece item and title background, so the model view is
    /// visible before the model is created.
    /// </summary>
    private void resetPieces()
    {
        titleBg.gameObject.SetVisible(false);
        dragBg.gameObject.SetActive(true);
        m_ModerContent.SetActive(true);
        pieceItem.gameObject.SetActive(false);
    }
    #endregion

    #region 模型和武将碎片切换
    /// <summary>
    /// Starts the showcase action: it cross-fades to the configured animation, sets the action flag
    /// that OnUpdate checks, may play the voice and schedules the begin and end effects.
    /// </summary>
    private void PlayAction()
    {
        if (roleSkillEffect != null && m_model != null && m_Animator != null)
        {
            m_Animator.CrossFade(roleSkillEffect.ModelActionName, 0.2f);
            m_BegainTime = Time.time;
            m_IsPlaySkillAction = true;

            // 判断出场时间， 如果比较近 ，第一个语音会被替换掉
            if (m_BegainTime - m_preTime >= createTime && !string.IsNullOrEmpty(roleVioce))
            {
                SoundManager.Instance.PlayVoiceSound("Assets/Sounds/Role/" + roleVioce, CONFIG_Sound.SoundPriority.SoundType.ROLE_SHOW_SOUND, true);
            }
            m_preTime = m_BegainTime;

            m_EffectCountTime = 0;
            m_BeginEffectDelayTime = roleSkillEffect.EffectBeginDelay;
            m_EndEffectDelayTime = roleSkillEffect.EffectEndDelay;
            // A delay of 0 plays its effect immediately, because OnUpdate only fires delays
            // greater than zero.
            if (m_BeginEffectDelayTime == 0)
            {
                PlayBeginEffect();
            }
            if (m_EndEffectDelayTime == 0)
            {
                PlayEndEffect();
            }
        }
        else
        {
            Debug.LogError(string.Format("[UIGainHeroScene] PlayAction Fail! effectCfg:{0}, model:{1}, animator:{2}", roleSkillEffect, m_model, m_Animator));
        }
    }

    private void PlayBeginEffect()
    {
        if (roleSkillEffect == null || !m_model || string.IsNullOrEmpty(roleSkillEffect.EffectBeginName))
        {
            return;
        }
        // Effect names and bind points are comma lists paired by index; for example, "fxA,fxB"
        // with "hand" binds fxA to "hand" and gives fxB a null bind name.
        string[] effectList = roleSkillEffect.EffectBeginName.Split(',');
        string[] bindList = roleSkillEffect.EffectBeginBindPoint.Split(',');
        float delay = roleSkillEffect.EffectBeginDuration;
        for (int i = 0; i < effectList.Length; ++i)
        {
            string effectName = effectList[i];
            string bindName = (i >= bindList.Length) ? null : bindList[i];

            PlaySingleEffect(m_model.transform, roleSkillEffect.Id, effectName, bindName);
        }
    }

    private void PlayEndEffect()
    {
        if (roleSkillEffect == null || !m_model || string.IsNullOrEmpty(roleSkillEffect.EffectEndName))
        {
            return;
        }
        EffectTargetType targetType = (EffectTargetType)roleSkillEffect.EffectTargetType;
        // The end effect is played only for the FORWARD target type, on a target object placed in
        // front of the model.
        if (targetType == EffectTargetType.FORWARD)
        {
            float distance = roleSkillEffect.Distance;
            loadTargetObject(distance);

            if (m_TargetObject)
            {
                PlaySingleEffect(m_TargetObject.transform, roleSkillEffect.Id, roleSkillEffect.EffectEndName, roleSkillEffect.EffectEndPoint);
            }
        }
    }

    private void PlaySingleEffect(Transform targetObject, int skillId, string skillName, string bindName)
    {
        if (string.IsNullOrEmpty(skillName))
        {
            return;
        }
        GameObject effectObject = null;
        // A cached effect is turned off and on to restart it and keeps the binding it was given on
        // its first creation.
        if (m_EffectBuffList.ContainsKey(skillName))
        {
            effectObject = m_EffectBuffList[skillName];
            effectObject.SetActive(false);
            effectObject.SetActive(true);
        }
        else
        {
            effectObject = GameUtil.CreateEffectObject(m_modelId, skillId, skillName);
            if (effectObject)
            {
                m_EffectBuffList.Add(skillName, effectObject);
                BindPoint(targetObject, effectObject.transform, bindName);
                effectObject.SetActiveRecursively(true);
            }
        }
    }

    private void BindPoint(Transform targetObject, Transform effectObject, string bindName)
    {
        effectObject.localPosition = Vector3.zero;
        effectObject.localEulerAngles = Vector3.zero;
        effectObject.localScale = Vector3.one;

        // Without FxBindInfo, the effect faces the target's forward and is parented to the named
        // child, or else copies the target's world position and scale. With FxBindInfo, that
        // component is initialised with the target and an optional deep-searched bind point that
        // it follows.
        FxBindInfo fxParams = effectObject.GetComponent<FxBindInfo>();
        if (!fxParams)
        {
            effectObject.forward = targetObject.forward;

            Transform midPoint = targetObject.Find(bindName);
            if (midPoint)
            {
                effectObject.parent = midPoint;

                effectObject.localPosition = Vector3.zero;
                effectObject.localEulerAngles = Vector3.zero;
                effectObject.localScale = Vector3.one;
            }
            else
            {
                effectObject.position = targetObject.position;
                effectObject.localScale = targetObject.localScale;
            }
        }
        else
        {
            Transform bindpoint = null;
            if (!string.IsNullOrEmpty(fxParams.bindpoint))
            {
                bindpoint = UIUtility.FindDeepChild(targetObject, fxParams.bindpoint);
                fxParams.followBindpoint = true;
            }

            fxParams.Init(targetObject, bindpoint, false);
        }
    }
    /// <summary>
    /// Loads the target object once per show; later calls return early until OnHideView destroys
    /// it.
    /// </summary>
    private void loadTargetObject(float xp)
    {
        if (m_TargetObject)
        {
            return;
        }
        string path = "Assets/Model/Charactor/Prefab/000000.prefab";
        GameObject obj = AssetManager.Instance.LoadRes(path, typeof(GameObject)) as GameObject;
        if (obj)
        {
            m_TargetObject = obj;
            m_TargetObject.transform.parent = m_model.transform.parent;
            // The target sits beside the model under the same parent, 0.5 times the distance along
            // local z; a Distance of 4 places it 2 units ahead, with the same rotation as the
            // model.
            m_TargetObject.transform.localPosition = m_model.transform.localPosition + new Vector3(0, 0, 0.5f * xp);
            m_TargetObject.transform.localEulerAngles = m_model.transform.localEulerAngles;
        }
    }
    
    private void showHeroPieces()
    {
        if (m_RoleCfg == null)
        {
            return;
        }

        // The loaded effect is parented to the view root and scaled by 540.
        HeroPicecsEffect = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/RoleInfo/Hero/heroPiceceEffect.prefab", typeof(GameObject)) as GameObject;
        UIUtility.AddChildToTarget(gameObject, HeroPicecsEffect);
        HeroPicecsEffect.transform.localScale = Vector3.one * 540;
        titleBg.spriteName = "ZT_YongBingHuanWeiHunYu";
        titleBg.MakePixelPerfect();

        // The model anchor is hidden so that only the soul stone item and its effect are visible.
        m_ModerContent.SetActive(false);
        pieceItem.gameObject.SetActive(true);

        ItemSlot item = pieceItem.ReuseOrAdd<ItemSlot>();
        // The item shows the role's soul stone with the role's transform value, and its name label
        // is cleared.
        ItemInfo info = new ItemInfo(m_RoleCfg.soulStoneId, m_RoleCfg.transform);
        item.UpdateWithData(info, new ItemShowInfo(), null, null);
        item.SetName("");

        titleBg.gameObject.SetVisible(true);
        // For owned heroes the confirm button appears at once, without the slider fill or the
        // rating animation.
        ShowSureButton();
    }
    #endregion

    #region drag to rotate role
    /// <summary>
    /// Each drag event turns the anchor 5 degrees, whatever the size of the drag: plus 5 when
    /// moving left and minus 5 otherwise. Dragging does nothing while the action plays.
    /// </summary>
    void OnDragRole(GameObject go, Vector2 delta)
    {
        if (!m_IsPlaySkillAction)
        {
            if (delta.x < 0)
            {
                m_ModerContent.transform.Rotate(new Vector3(0, 5, 0));
            }
            else
            {
                m_ModerContent.transform.Rotate(new Vector3(0, -5, 0));
            }
        }
    }

    /// <summary>
    /// Allowed only after the slider fill has ended. It clears the flag so one click starts one
    /// replay, restarts the camera animation from time 0, hides the panels and replays the action,
    /// whose end shows them again.
    /// </summary>
    void OnClickRole(GameObject go)
    {
        if (m_CanClickModel)
        {
            Debug.Log("OnClickRole");
            m_CanClickModel = false;

            if (m_CameraAni) m_CameraAni.Play("RoleModel_Camera", -1, 0);

            hideCloseView();
            hideSkillDataView();

            PlayAction();
        }
    }

    /// <summary>
    /// Starts empty so the slider loop in OnUpdate does nothing when statInfo holds no values.
    /// </summary>
    float[] m_StatData = new float[] { };
    GameObject m_model;
    Animator m_Animator;
    Animator m_CameraAni;
    bool m_IsPlaySkillAction = false;
    float m_BegainTime = 0.0f;
    float m_preTime = 0.0f;
    /// <summary>
    /// Showcase skill effect config from CreateModel; it supplies the action name, the effect
    /// names, bind points, delays and the end target type.
    /// </summary>
    CONFIG_battle.skillEffect roleSkillEffect;
    string roleVioce;
    GameObject m_TargetObject;
    float m_BeginEffectDelayTime = 0;
    float m_EffectCountTime = 0;
    float m_EndEffectDelayTime = 0;

    Transform m_skillDataView;
    Transform m_skillDiscribView;
    /// <summary>
    /// Hit, Survival and Skill sliders, matched by index to m_StatData.
    /// </summary>
    List<UISlider> m_SliderList;
    bool m_IsPlayDataAction = false;
    UILabel m_StatInfo;
    UILabel m_SkillName;
    UILabel m_SkillDiscrib;
    UITexture m_Icon;
    /// <summary>
    /// True only between the end of the slider fill and the next click, which prevents overlapping
    /// replays.
    /// </summary>
    bool m_CanClickModel = false;
    List<UITweener> m_TweenList;

    /// <summary>
    /// Read from RoleMgr in InitData; chooses between the soul stone display and the stat panels
    /// when the action ends.
    /// </summary>
    bool m_IsHaveHero = false;
    Action m_CloseAction;
    private UnityEngine.GameObject heroRatingGO;
    private UnityEngine.Animator m_HeroGradeAnim;
    private UITexture texHeroRating;
    #endregion
}
