/*
 * Builds and drives one stage node on the copy map from a pooled prefab. Init must run first to
 * find the child widgets; then UpdateView positions and names the node from a CopyCfg, and the
 * Set* methods fill icons, stars, tips, effects and click handlers. For subtype-3 levels that have
 * a ThreeDBossCfg row, Update3DBossView hides the normal widgets and attaches or reuses a boss
 * panel. It also places a pooled monster model under the scene's camera, which renders into the
 * shared RenderTextureManager texture shown on that panel. Spawned models are tracked in
 * m_BossModels and returned to the pool by DeleteBossModel, which Close calls before cancelling
 * the timer and destroying the root.
 */
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

public class StagePartView
{
    const string m_strPrefabPath = "Assets/UIPrefab/MainCity/Copy/Part/PART_Stage(NEW).prefab";

    const string m_bossUIPath = "Assets/UIPrefab/MainCity/Copy/Part/Part_BossBase.prefab";
    /// <summary>
    /// The instantiated boss panel gets this name, so later calls find it with FindCom instead of
    /// adding a second copy.
    /// </summary>
    const string bossUIName = "3DBoddUI";

    private GameObject m_ViewRoot;
    private UISprite m_DownIconBtn;
    private UIButton m_UpIconBtn;
    private UITexture m_BossImage;
    private UILabel m_BuffLabel;
    private UILabel labelUnlockTips;
    private UISlider m_ProcessSlider;
    private GameObject bubbleGO;

    private GameObject m_StarPanel;
    private GameObject m_StarPanelBg;
    private Transform m_BossPosFlag;
    private Transform m_StarPosFlag;
    private Transform m_EffectPosFlag;
    private TweenPosition m_CurrentTween;
    /// <summary>
    /// The tween endpoints are captured at Init, so SetCurrentStageAnimation can switch the tween
    /// target between them.
    /// </summary>
    private Vector3 m_CurrentPos;
    private Vector3 tweenFrom;

    private GameObject openEffect;
    private UILabel labelHeroName;
    private GameObject m_Effect;

    private GameObject m_BossUI;
    private UITexture bossRenderTex;
    private Vector2 bossTexSize;
    private UILabel bossNameLabel;
    /// <summary>
    /// Pending timer that hides the open effect one second after SetOpenEffect(true).
    /// </summary>
    private GameFramework.TimerTask timerTask;
    /// <summary>
    /// Generation counter for the circle effect. Each show bumps it, and a scheduled end runs only
    /// if no newer show came since.
    /// </summary>
    private int circleTimerId;

    public GameObject GetViewRoot()
    {
        return m_ViewRoot;
    }

    public void Close()
    {
        // Models go back to the pool and the pending timer is cancelled before the root is
        // destroyed, so the delayed callback does not touch openEffect afterwards.
        DeleteBossModel();
        if (timerTask != null)
        {
            timerTask.Cancel();
            timerTask = null;
        }
        GameObject.Destroy(m_ViewRoot);
    }

    public void SetActive(bool active)
    {
        GameObjectExtension.SetVisible(this.m_ViewRoot, active);
    }

    public bool Init()
    {
        GameObject root = UIPoolManager.Instance.GetUIPrefab(m_strPrefabPath, ViewID.MainCopyView);
        // Returns false when the pool gives nothing. Every other method assumes Init succeeded.
        if (root == null) { return false; }

        m_ViewRoot = root;

        // These child paths must exist in the prefab; a missing child makes the GetComponent call
        // throw NullReferenceException.
        this.m_DownIconBtn = m_ViewRoot.transform.Find("Button/Down").GetComponent<UISprite>();
        this.m_UpIconBtn = m_ViewRoot.transform.Find("Button/Up").GetComponent<UIButton>();
        this.m_BossImage = m_UpIconBtn.transform.Find("BossImage").GetComponent<UITexture>();
        this.m_BuffLabel = m_ViewRoot.transform.Find("Button/Label").GetComponent<UILabel>();
        this.m_ProcessSlider = m_ViewRoot.transform.Find("Button/Progress").GetComponent<UISlider>();
        this.m_StarPanel = m_UpIconBtn.transform.Find("Star").gameObject;
        this.m_StarPanelBg = m_UpIconBtn.transform.Find("Starbg").gameObject;
        this.m_BossPosFlag = m_UpIconBtn.transform.Find("BossInfo");
        this.m_StarPosFlag = m_UpIconBtn.transform.Find("StarPosition");
        this.m_EffectPosFlag = m_UpIconBtn.transform.Find("EffectPosition");

        this.m_CurrentTween = m_UpIconBtn.GetComponent<TweenPosition>();

        // Both icons stay hidden until SetDownAndUpIconRes shows them.
        this.m_DownIconBtn.gameObject.SetActive(false);
        this.m_UpIconBtn.gameObject.SetActive(false);

        m_CurrentTween.enabled = false;
        m_CurrentPos = m_CurrentTween.to;
        tweenFrom = m_CurrentTween.from;
        this.labelUnlockTips = m_ViewRoot.transform.Find("Button/UnlockTips").GetComponent<UILabel>();
        this.bubbleGO = m_ViewRoot.transform.Find("Button/Up/Bubble").gameObject;
        openEffect = m_ViewRoot.transform.Find("TongGuangEffect").gameObject;
        labelHeroName = m_ViewRoot.transform.Find("Button/Up/Name").GetComponent<UILabel>();
        // SetBubbleTips later reads this StageBubble back from bubbleGO.
        bubbleGO.AddComponent<StageBubble>();
        return true;
    }

    //刷新view视图
    public void UpdateView(CopyCfg targetCfg, StageState m_StageState)
    {
        // Turns the boss image and up-button sprite back on, which ShowOtherView(false) had turned
        // off. This lets a node that was a 3D boss stage show as a normal stage again.
        m_BossImage.gameObject.SetActive(true);
        m_UpIconBtn.GetComponent<UISprite>().enabled = true;
        // For example, posX 120, posY -40 and levelID 1005 give localPosition (120, -40, 0) and
        // the name "StagePart_1005".
        m_ViewRoot.transform.localPosition = new Vector2(targetCfg.posX, targetCfg.posY);
        m_ViewRoot.name = string.Format("StagePart_{0}", targetCfg.levelID);

        SetBubbleTips(m_StageState, targetCfg.tipsBubble);
        ShowEffetFromTask(targetCfg);

        // 清除3dboss的界面
        GameObject toDestroyBossUI = m_ViewRoot.FindCom(bossUIName);
        if (null != toDestroyBossUI)
        {
            toDestroyBossUI.SetActive(false);
        }
    }

    // 如果当前关卡是3dboss，刷新Boss界面
    public void Update3DBossView(GameObject scene, CopyCfg targetCfg, StageState state, int starNum)
    {
        // Only subtype 3 with a scene goes on, and a level with no ThreeDBossCfg row (keyed by the
        // level ID string) keeps its normal look.
        if (!(targetCfg.subtype == 3 && null != scene)) { return; }
        ThreeDBossCfg cfg = ICfgHelper<ThreeDBossCfgHelper, ThreeDBossCfg>.instance.GetCfg(targetCfg.levelID.ToString());
        if (cfg == null)
        {
            return;
        }

        ShowOtherView(false);
        //加载界面
        GameObject bossUI = m_ViewRoot.FindCom(bossUIName);
        if (null != bossUI)
        {
            bossUI.SetActive(true);
        }
        else
        {
            // First use creates the panel and records the BossTex widget size.
            GameObject uiPre = UIPoolManager.Instance.GetUIPrefab(m_bossUIPath, ViewID.MainCopyView);
            bossUI = GameUtil.AddChild(m_ViewRoot, uiPre);
            bossUI.name = bossUIName;
            UITexture uiTex = bossUI.FindThenScript<UITexture>("BossTex");
            bossTexSize = new Vector2(uiTex.width, uiTex.height);
        }
        m_BossUI = bossUI;
        // 刷新界面级星级
        if (state == StageState.NO_OPEN || state == StageState.NO_PASS)
        {
            m_BossUI.FindCom("Star").SetActive(false);
            GameUtil.GrayObject(m_BossUI, true);
        }
        else
        {
            m_BossUI.FindCom("Star").SetActive(true);
            GameUtil.GrayObject(m_BossUI, false);
            ShowBossStar(m_BossUI.FindCom("Star"), starNum);
        }

        // 获取界面中的部件
        bossNameLabel = m_BossUI.FindThenScript<UILabel>("BossName");
        bossRenderTex = m_BossUI.FindThenScript<UITexture>("BossTex");
        // The panel displays the shared render texture, and ShowBossModel points the scene camera
        // at the same texture.
        bossRenderTex.mainTexture = RenderTextureManager.Instance.renderTexture;

        //加载模型和相机
        ShowBossModel(scene, targetCfg, cfg);
    }

    private void ShowBossStar(GameObject starRoot, int starNum)
    {
        // For example, starNum 2 turns on SpStar1 and SpStar2 and turns off SpStar3. Names that
        // are not found are skipped, so starNum above 3 lights only the three that exist.
        for (int i = 1; i <= starNum; i++)
        {
            string starName = "SpStar" + i;
            GameObject starSP = starRoot.FindCom(starName);
            if (null != starSP)
            {
                starSP.SetActive(true);
            }
        }
        for (int i = starNum + 1; i <= 3; i++)
        {
            string starName = "SpStar" + i;
            GameObject starSP = starRoot.FindCom(starName);
            if (null != starSP)
            {
                starSP.SetActive(false);
            }
        }
    }

    // 控制普通关卡和3dboss关卡之间的界面控制
    public void ShowOtherView(bool show)
    {
        // Passing false hides all of these. UpdateView restores only the boss image and the
        // up-button sprite.
        GameObject buttonRoot = m_ViewRoot.FindCom("Button");
        m_UpIconBtn.GetComponent<UISprite>().enabled = show;
        buttonRoot.FindCom("Down").SetActive(show);
        buttonRoot.FindCom("Up/Star").SetActive(show);
        m_BossImage.gameObject.SetActive(show);
        buttonRoot.FindCom("Up/BossInfo").SetActive(show);
        buttonRoot.FindCom("Up/StarPosition").SetActive(show);
        buttonRoot.FindCom("Up/EffectPosition").SetActive(show);
        buttonRoot.FindCom("Up/Name").SetActive(show);
    }

    private void ShowBossModel(GameObject scene, CopyCfg targetCfg, ThreeDBossCfg posCfg)
    {
        if (targetCfg.subtype == 3)
        {
            Monster targetMonsterCfg = GetMonsterCfg(targetCfg);
            if (targetMonsterCfg == null) { GameDebug.LogError(string.Format("获取关卡{0}的boss怪物信息为空。。。", targetCfg.levelID)); return; }

            bossNameLabel.text = targetMonsterCfg.name;

            int modelId = targetMonsterCfg.modeId;
            // The model path is built from the monster's modeId; for example, modeId 2001 loads
            // ".../Prefab/2001.prefab".
            GameObject BossModel = GameFramework.Pools.CreateFromModelPool("Assets/Model/Charactor/Prefab/" + modelId + ".prefab");
            // The model is tracked before the deferred setup, so DeleteBossModel can return it
            // even if the end-of-frame callback has not run yet.
            m_BossModels.Add(BossModel);
            GameDebug.Log(string.Format("创建一个模型{0}....", modelId));
            // Parenting under the camera, placement from the config and the 0.4 scale are applied
            // in a callback scheduled for the end of a frame.
            MultiTasks.AsynUITask.ScheduleOnceEndFrame(new System.Action(() =>
            {
                BossModel.SetActive(true);
                BossModel.transform.parent = scene.transform.Find("offset/GameObject/Main Camera");
                BossModel.transform.localPosition = GetPosOrRotation(posCfg.Position);
                BossModel.transform.localRotation = Quaternion.Euler(GetPosOrRotation(posCfg.Rotation));
                BossModel.transform.localScale = Vector3.one * 0.4f;
            }), 9);

            // The camera is found at the same path the model is parented to, and its output is
            // routed into the shared render texture.
            Camera camera = scene.transform.FindChild("offset/GameObject/Main Camera").GetComponent<Camera>();
            camera.targetTexture = RenderTextureManager.Instance.renderTexture;
        }
    }
    // 将position和rotation转成表能够识别的向量格式
    Vector3 GetPosOrRotation(string str)
    {
        // Expects "x,y,z", so "0,-1.2,3" gives (0, -1.2, 3). Any other part count logs an error
        // and returns Vector3.zero; a non-numeric part makes float.Parse throw.
        string[] pos = str.Split(',');
        if (pos.Length != 3) { GameDebug.LogError(string.Format("")); return Vector3.zero; }

        float x = float.Parse(pos[0]);
        float y = float.Parse(pos[1]);
        float z = float.Parse(pos[2]);
        Vector3 postion = new Vector3(x, y, z);
        return postion;
    }

    private Monster GetMonsterCfg(CopyCfg targetCfg)
    {
        // bossIndex is 1-based. For example, bossIndex 2 with enemies ["m1","m2","m3"] picks "m2".
        // An index out of range leaves the id empty, and the lookup then usually fails and returns
        // null after logging.
        List<string> enrmylist = new List<string>(CopyCfgHelper.Instance.GetCopyEnemys(targetCfg.levelID));
        EnemyCfg enemyCfg = CopyCfgHelper.Instance.GetEnemyCfg(targetCfg.levelID);

        if (enemyCfg == null) { GameDebug.LogError(string.Format("{0}获取不到enrmy配置。。", targetCfg.levelID)); return null; }

        string monsterID = string.Empty;
        if (enemyCfg.bossIndex <= enrmylist.Count && enemyCfg.bossIndex > 0)
        {
            monsterID = enrmylist[enemyCfg.bossIndex - 1];
        }
        GameDebug.Log(string.Format("当前关卡的boss的ID为{0}...", monsterID));
        Monster monster = battle.MonsterCfgMgr.Instance.GetById(monsterID);
        if (monster == null)
        {
            GameDebug.LogError(string.Format("{0}获取不到MonsterCfg配置。。", monsterID)); return null;
        }
        return monster;
    }

    private List<GameObject> m_BossModels = new List<GameObject>();

    public void DeleteBossModel()
    {
        // Null entries are skipped. The list is then replaced, so each model is handed back to the
        // pool at most once.
        foreach (var BossModel in m_BossModels)
        {
            if (null != BossModel)
            {
                Pools.DeleteFromModelPool(BossModel);
            }
        }

        m_BossModels = new List<GameObject>();
    }

    public void SetDownAndUpIconRes(string downResName, string upResName, StageState stageState)
    {
        // The down icon is set and shown only when a name is given; otherwise it keeps its
        // previous state, which is hidden after Init. The up icon is hidden when no name is given.
        if (downResName != null && !StringUtils.isEmpty(downResName))
        {
            m_DownIconBtn.spriteName = downResName;
            this.m_DownIconBtn.gameObject.SetVisible(true);
        }
        if (upResName != null && !StringUtils.isEmpty(upResName))
        {
            m_UpIconBtn.normalSprite = upResName;
            // Resizes the up sprite to the new sprite's native size.
            this.m_UpIconBtn.gameObject.GetComponent<UISprite>().MakePixelPerfect();
            this.m_UpIconBtn.gameObject.SetVisible(true);
        }
        else
        {
            this.m_UpIconBtn.gameObject.SetVisible(false);
        }

        // Graying applies only to NO_OPEN; other states remove it.
        GameUtil.GraySprite(m_DownIconBtn, stageState == StageState.NO_OPEN);
        GameUtil.GrayBtn(m_UpIconBtn, stageState == StageState.NO_OPEN);
        GameUtil.GrayTexture(m_BossImage, stageState == StageState.NO_OPEN);
    }

    public void SetBossImage(string name)
    {
        GameUtil.LoadHeadIcon(m_BossImage, name);
    }
    public void SetUnlockTips(StageState stageState, string tips)
    {
        UISprite spr = labelUnlockTips.gameObject.FindCom("Sprite").GetComponent<UISprite>();
        GameUtil.GraySprite(spr, stageState == StageState.NO_OPEN);
        labelUnlockTips.text = tips;
        // The tip shows only when the stage is not PASS and the text is non-empty.
        labelUnlockTips.gameObject.SetActive(stageState != StageState.PASS && !string.IsNullOrEmpty(tips));
    }
    public void SetBubbleTips(StageState stageState, string tips)
    {
        StageBubble bubblemgr = bubbleGO.GetComponent<StageBubble>();
        // The bubble shows only for the CURRENT stage with non-empty text; every other case hides
        // it.
        if (string.IsNullOrEmpty(tips))
        {
            bubblemgr.HideTips();
            return;
        }
        if (stageState == StageState.CURRENT)
        {
            bubblemgr.SetTips(tips);
        }
        else
        {
            bubblemgr.HideTips();
        }
    }
    public void SetHeroName(string name)
    {
        // A non-empty name activates the label. The label is never deactivated here, so an empty
        // name clears the text but leaves it active if it already was.
        if (!string.IsNullOrEmpty(name))
        {
            labelHeroName.gameObject.SetActive(true);
            labelHeroName.text = name;
        }
        labelHeroName.text = name;
    }

    public void RefreshPosition(bool isBigBoss)
    {
        // For big bosses, each flag's localScale is used as the target position; normal stages use
        // the flag's localPosition. Each flag therefore carries two layouts.
        if (isBigBoss)
        {
            this.m_BossImage.transform.localPosition = m_BossPosFlag.localScale;
            this.m_StarPanel.transform.localPosition = m_StarPosFlag.localScale;
            this.m_StarPanelBg.transform.localPosition = m_StarPosFlag.localScale;
            // m_Effect exists only after SetUpStageEffect, so it is moved only then.
            if (m_Effect)
            {
                this.m_Effect.transform.localPosition = m_EffectPosFlag.localScale;
            }
        }
        else
        {
            this.m_BossImage.transform.localPosition = m_BossPosFlag.localPosition;
            this.m_StarPanel.transform.localPosition = m_StarPosFlag.localPosition;
            this.m_StarPanelBg.transform.localPosition = m_StarPosFlag.localPosition;
            if (m_Effect)
            {
                this.m_Effect.transform.localPosition = m_EffectPosFlag.localPosition;
            }
        }
    }

    public void SetStarState(bool isActive, int starCount)
    {
        m_StarPanel.SetActive(isActive);
        // Child i maps to "SpStar{i+1}". For example, starCount 2 with three children lights
        // SpStar1 and SpStar2. Each child index needs a matching name, or Find returns null and
        // the call throws.
        for (int i = 0; i < m_StarPanel.transform.childCount; i++)
        {
            bool isTrueStar = i < starCount;
            m_StarPanel.transform.Find(string.Format("SpStar{0}", i + 1)).gameObject.SetActive(isTrueStar);
        }
    }

    public void SetDownStageEffect(GameObject effect, bool isBoss)
    {
        Transform trans = effect.transform;
        // The effect is reparented under the down icon with its transform reset. For bosses, its
        // UIEffectToWidget, which must be present, is bound to the up button's widget.
        trans.parent = this.m_DownIconBtn.transform;
        trans.localPosition = Vector3.zero;
        trans.localRotation = Quaternion.identity;
        trans.localScale = Vector3.one;
        effect.SetActive(true);
        if (isBoss)
        {
            effect.GetComponent<UIEffectToWidget>().parentWidget = this.m_UpIconBtn.gameObject.GetComponent<UIWidget>();
        }
    }

    public void SetUpStageEffect(GameObject effect)
    {
        Transform trans = effect.transform;
        trans.parent = this.m_UpIconBtn.transform;
        trans.localPosition = Vector3.zero;
        trans.localRotation = Quaternion.identity;
        trans.localScale = Vector3.one;
        effect.SetActive(true);
        // Kept so RefreshPosition can move it with the other up-button parts.
        m_Effect = effect;
        effect.GetComponent<UIEffectToWidget>().parentWidget = this.m_UpIconBtn.gameObject.GetComponent<UIWidget>();
    }


    private void ShowEffetFromTask(CopyCfg targetCfg)
    {
        // TaskToCopyEffetController decides by level ID; when it says no, both the circle and hand
        // effects are turned off.
        bool show = TaskToCopyEffetController.Instance.ShouldShowEffect(targetCfg.levelID);
        if (show)
        {
            ShowCircleLightEffetFromTask();
        }
        else
        {
            HideCircleLightEffetFromTask();
        }
    }

    void EffectCircleStart()
    {
        m_ViewRoot.FindCom("SuofangEffect/suofang").SetActive(true);
    }

    void EffectCircleEnd()
    {
        m_ViewRoot.FindCom("SuofangEffect/suofang").SetActive(false);
    }

    void EffectHandStart()
    {
        m_ViewRoot.FindCom("SuofangEffect/shou").SetActive(true);
    }

    void EffectHandEnd()
    {
        m_ViewRoot.FindCom("SuofangEffect/shou").SetActive(false);
    }

    private void ShowCircleLightEffetFromTask()
    {
        EffectCircleStart();
        EffectHandStart();
        // If the node is shown twice within a second, the first callback sees an older id and
        // skips, so only the latest one ends the circle. The hand stays on until
        // HideCircleLightEffetFromTask.
        int id = ++circleTimerId;
        MultiTasks.UnScaleUIThreadTimer.Schedule(1.0f, () =>
        {
            if (id == circleTimerId && m_ViewRoot != null)
            {
                EffectCircleEnd();
            }
        });
    }

    private void HideCircleLightEffetFromTask()
    {
        EffectHandEnd();
        EffectCircleEnd();
    }

    public void SetCurrentStageAnimation(bool isPlay)
    {
        // Playing points the tween at the recorded `to` position. Stopping disables it and resets
        // its target to the recorded `from`.
        m_CurrentTween.enabled = isPlay;
        if (isPlay)
        {
            m_CurrentTween.to = m_CurrentPos;
        }
        else
        {
            m_CurrentTween.to = tweenFrom;
        }
    }

    public void SetOpenEffect(bool show)
    {
        // Cancelling the earlier timer stops an old callback from hiding the effect during a newer
        // show.
        if (timerTask != null)
        {
            timerTask.Cancel();
        }
        openEffect.SetActive(show);
        if (show)
        {
            // The open effect hides itself one second after being shown.
            timerTask = GameFramework.TimerManager.Instance.CallDelay(1f, () =>
            {
                openEffect.SetActive(false);
            });
        }
    }
    void ExchangePosition(Vector3 left, Vector3 right)
    {
        Vector3 temp = left;
        left = right;
        right = temp;
    }

    public void SetBuffValue(string text)
    {
        m_BuffLabel.gameObject.SetActive(true);
        m_BuffLabel.text = text;
    }

    public void SetCopyProgress(float p)
    {
        m_ProcessSlider.gameObject.SetActive(true);
        // UISlider values run from 0 to 1.
        m_ProcessSlider.value = p;
    }

    public void SetGray(bool isGray)
    {
        GameUtil.GrayBtn(m_UpIconBtn, isGray);
        GameUtil.GrayTexture(m_BossImage, isGray);
    }

    public void SetUpIconDelegate(System.Action callback)
    {
        this.m_UpIconBtn.SetClickEvent(callback);
    }

    public void SetDownIconDelegate(System.Action<GameObject> callback)
    {
        // Assigning onClick replaces any earlier handler on the down icon.
        UIEventListener.Get(m_DownIconBtn.gameObject).onClick = callback;
    }

    public void SetBossUIDelegate(System.Action callback)
    {
        // Does nothing until Update3DBossView has created the boss panel. After that it replaces
        // the panel's click handler with a wrapper that ignores the clicked GameObject.
        if (null == m_BossUI)
        {
            return;
        }
        UIEventListener.Get(m_BossUI).onClick = (a) => { callback(); };
    }
}
