/*
 * RoleModel builds and drives a character preview. The constructor loads a model prefab, finds its
 * camera, background and effect children, and applies camera and background settings from the
 * model-setting config for its key. It can also hook drag to rotate the model and click to play an
 * action. The CreateModel, tryFashion and PutOnFashion methods choose a model id and pass it to
 * RoleModelView. They clear the companion pet model, and depending on the method they add a pet
 * and wings. modelId remembers the last model shown, and cacheGender supplies the gender for click
 * actions.
 */
using System;
using UnityEngine;
using GameFramework;

public class RoleModel
{
    /// <summary>
    /// Combined with the key to name the root, for example "RoleModel_" followed by the key.
    /// </summary>
    private string m_sName = "RoleModel_";

    private GameObject m_pRoleModel;
    private Transform m_tModelParent;
    private RoleModelView m_pModel;

    private GameObject	effect1;
    private GameObject	effect2;
    private Camera		m_MoldeCamera;
    private Camera		m_BgCamera;
    private GameObject	m_pBgSprite;
    private UITexture	m_pBgTexture;
    private EModelSetting key;

    // 当前设置的模型ID，为了处理加载时的异步问题
    private int modelId = 0;

    /// <summary>
    /// 伴侣
    /// </summary>
    private GameObject petModelByside;

    /// <summary>
    /// 清理宠物模型时
    /// </summary>
    private Action cancelPetSub;
    /// <summary>
    /// Gender used by click actions. The int-based CreateModel overloads don't change it, so it
    /// keeps the value from the last fashion or creation-data call.
    /// </summary>
    private eSex cacheGender = eSex.men;

    /// <summary>
    /// Camera position used when there is no PetModelCfg row under key -1.
    /// </summary>
    private readonly Vector3 DefaultFashionCameraPosition = new Vector3(-1f, 0.84f, 6.1f);

    public RoleModel(EModelSetting key, GameObject eventObj = null, bool isFashionScene = false)
    {
        this.key = key;
        if (eventObj)
        {
            UIEventListener.Get(eventObj).onDrag = OnDragRole;
            UIEventListener.Get(eventObj).onClick = OnClickRole;
        }
        AddPrefab(isFashionScene);
    }

    void AddPrefab(bool isFashionScene = false)
    {
        // Runs only once. If the config is missing, every prefab field stays null.
        if (m_pRoleModel != null)
            return;

        ModelSettingCfg rootCfg = ICfgHelper<ModelSettingHelper, ModelSettingCfg>.instance.GetConfig(key);
        if (rootCfg == null)
        {
            return;
        }

        GameObject obj = (GameObject)AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/RoleInfo/Role/Base/Part_Model.prefab", typeof(GameObject));
        m_pRoleModel = obj;

        m_pRoleModel.name = m_sName + key;
        m_tModelParent = m_pRoleModel.transform.Find("modelPos");
        m_pModel = m_tModelParent.gameObject.AddComponent<RoleModelView>();
        effect1 = m_pRoleModel.transform.Find("fx_Hero_01").gameObject;
        effect2 = m_pRoleModel.transform.Find("fx_Hero_02").gameObject;
        m_MoldeCamera = m_pRoleModel.transform.Find("ModelCamera").GetComponent<Camera>();
        m_pBgSprite = m_pRoleModel.transform.Find("Bg/BG").gameObject;
        m_pBgTexture = m_pRoleModel.transform.Find("Bg/texture").GetComponent<UITexture>();
        m_BgCamera = m_pRoleModel.transform.Find("Bg/BgCamera").GetComponent<Camera>();

        SetPrefab(rootCfg);

        // The fashion scene uses a perspective camera placed by AdjustFashionCamera; other scenes
        // use an orthographic camera sized from config.
        m_MoldeCamera.orthographic = !isFashionScene;

        if (isFashionScene)
        {
            AdjustFashionCamera();
        }
    }

    public void AdjustFashionCamera()
    {
        CONFIG_fashion.PetModelCfg cfg = CONFIG_fashion.PetModelCfg.GetByKey(-1);
        Vector3 v = cfg == null ? DefaultFashionCameraPosition : new Vector3(cfg.hangX, cfg.hangY, cfg.hangZ);
        m_MoldeCamera.transform.localPosition = v;
    }

    public GameObject GetModelParent()
    {
        return m_tModelParent.gameObject;
    }
    public GameObject GetModelRoot()
    {
        return m_pRoleModel;
    }

    void SetPrefab(ModelSettingCfg rootCfg)
    {
        // 相机设置
        m_MoldeCamera.orthographicSize = (float)rootCfg.cameraSize;
        m_MoldeCamera.depth = (float)rootCfg.cameraDepth;
        // The x and y come from config, while z is fixed at 10.
        m_MoldeCamera.transform.localPosition = new Vector3((float)rootCfg.cameraPosX, (float)rootCfg.cameraPosY, 10);

        // Depth -2 keeps the background camera below the model camera in draw order whenever the
        // configured depth is higher than that.
        m_BgCamera.depth = -2;
		m_pBgTexture.gameObject.SetActive(rootCfg.bgName != string.Empty);
		m_pBgTexture.mainTexture = ICfgHelper<ModelSettingHelper,ModelSettingCfg>.instance.getTexture(key);
		UISprite sprite = m_pBgSprite.transform.Find("Bg2").GetComponent<UISprite>();
		m_pBgSprite.gameObject.SetActive(rootCfg.bg2Name != string.Empty);
		if(rootCfg.bg2Name != string.Empty){
			sprite.spriteName = rootCfg.bg2Name;
			}
    }

    /// <summary>
    /// 创建模型展示,性别
    /// </summary>
    public void CreateModel(int modelId, bool bSound = true, bool bAction = true)
    {
        // Uses the main role's sex, shows no magic and keeps the current pet unless a different
        // model id is requested.
        CreateModel(modelId, NSGameData.GameData.MainRole.Sex, false, 0, bSound, bAction);
    }
    /// <summary>
    /// 创建模型展示
    /// </summary>
    /// <param name="modelId">模型Id</param>
    /// <param name="gender">性别</param>
    /// <param name="showMagic">是否显示技能</param>
    /// <param name="magicId">技能Id</param>
    public void CreateModel(int modelId, eSex gender, bool showMagic = false, int magicId = 0, bool bSound = true, bool bAction = true)
    {
        if (modelId == 0)
        {
            // A zero id is only logged; creation still goes ahead.
            GameDebug.LogError("Invalid model ID!");
        }

        // Requesting the same id only replays the action, so the model isn't rebuilt and the pet
        // is kept.
        if (this.modelId == modelId)
        {
            PlayAction(gender, bAction, bSound);
            return;
        }
        this.modelId = modelId;
        m_pModel.CreateModel(modelId, gender, bAction, bSound, showMagic, magicId, true);
        ClearPetModel();
    }

    /// <summary>
    /// 创建模型展示
    /// </summary>
    public void CreateModel(RoleModelCreationData creationData, int carerr)
    {
        // 如果假如了时装用来搜索的ID，则查表
        // 否则直接用默认的
        if (creationData.ShowFashion())
        {
            // With fashion, the id comes from the fashion table, with creationData.modelId passed
            // along. This path always rebuilds the model, even for the same id.
            modelId = FashionHelperExt.GetMainRoleModelId(creationData.fashionUsed, creationData.gender, (eCareerType)carerr, creationData.modelId);
        }
        else
        {
            modelId = creationData.modelId;
        }
        cacheGender = creationData.gender;
        m_pModel.CreateModel(modelId,
                                creationData.gender,
                                creationData.playAction,
                                creationData.playSound,
                                creationData.ShowMagic(),
                                 creationData.magicId,
                                 false);

        ClearPetModel();

        if (creationData.ShowPet())
        {
            petModelByside = ModelCreater.CreatePet(creationData.fashionUsed, m_tModelParent.gameObject, creationData.viewId);
            petModelByside.FastVisible(true);
            // The pet is cleared again when the main model reports its destruction; each such
            // subscription is added to cancelPetSub.
            cancelPetSub += m_pModel.DestroyNotification.Subscribe((a, b) => { ClearPetModel(); });
        }

        // Clears any rotation left by earlier drags.
        m_tModelParent.transform.localEulerAngles = Vector3.zero;
        if (creationData.ShowFashion())
        {
            string path;
            var wingModelID = FashionHelperExt.GetWingModelID(creationData.fashionUsed, out path);
            ModelCreater.CreateWingFashion(m_pModel.model, wingModelID, path);
        }
    }

    /// <summary>
    /// 创建主角模型
    /// </summary>
    /// <param name="showPet"></param>
    public void CreateMainRoleModel(bool bSound = true, bool bAction = true, bool showPet = false)
    {
        // Reads the fashion currently in use. With showPet, the main role's career, sex and model
        // id are passed as the fallback; otherwise tryFashion runs and clears the pet.
        FashionService.FashionUsed usedData = FashionService.FashionUsed.Create(FashionMgr.GetFashionUsed());
        if (showPet)
        {
            PutOnFashionAndPet(usedData, NSGameData.GameData.MainRole.Career, NSGameData.GameData.MainRole.Sex, NSGameData.GameData.MainRole.ModelID, ViewID.Invaild, bAction, bSound);
            return;
        }
        tryFashion(usedData, bAction, bSound);
    }

    public void ShowPetModel(FashionService.FashionUsed usedData, bool action = false, bool sound = false)
    {
        ShowPetModel(FashionHelperExt.GetPetModelId(usedData), action, sound);
    }

    public void ShowPetModel(int modelID, bool action = false, bool sound = false)
    {
        // The pet becomes the main displayed model, and modelId is updated so the same-id check in
        // CreateModel sees it.
        this.modelId = modelID;
        m_pModel.CreateModel(modelId, NSGameData.GameData.MainRole.Sex, action, sound, false, 0, true);

        CONFIG_fashion.PetModelCfg cfg = CONFIG_fashion.PetModelCfg.GetByKey(modelId);
        if (cfg != null)
        {
            // Runs later, so the camera is null-checked. The scale is kept at 0.1 or more, so a
            // configured 0 gives 0.1.
            MultiTasks.AsynUITask.Run(() =>
            {
                if (m_MoldeCamera!= null)
                {
                    m_MoldeCamera.transform.localPosition = new Vector3(cfg.hangX, cfg.hangY, cfg.hangZ);
                    
                    float scale = Mathf.Max(0.1f, cfg.scale);
                    m_MoldeCamera.transform.localScale = new Vector3(scale, scale, scale);
                }
               
            });
        }
    }

    public void tryFashion(FashionService.FashionUsed usedData, bool action = false, bool sound = false, bool keepPet = false)
    {
        cacheGender = NSGameData.GameData.MainRole.Sex;
        // Career and default model are not passed here, unlike the private overload.
        modelId = FashionHelperExt.GetMainRoleModelId(usedData);
        var item = NSGameData.GameData.MainRole.GetMagic();
        m_pModel.CreateModel(modelId, cacheGender, action, sound, true, item.modelId, true);
        // keepPet lets a fashion preview keep the companion already shown.
        if (!keepPet)
            ClearPetModel();
        m_tModelParent.transform.localEulerAngles = Vector3.zero;
        string path;
        var wingModelID = FashionHelperExt.GetWingModelID(usedData, out path);
        ModelCreater.CreateWingFashion(m_pModel.model, wingModelID, path);
    }

    void tryFashion(FashionService.FashionUsed usedData, eCareerType career, eSex gender, int defaultModelId, bool action = false, bool sound = false)
    {
        cacheGender = gender;
        // Falls back to defaultModelId when the fashion data gives no suit model.
        this.modelId = FashionHelperExt.GetSuitModelIdWithDefault(usedData, career, gender, defaultModelId);
        var item = NSGameData.GameData.MainRole.GetMagic();
        m_pModel.CreateModel(modelId, gender, action, sound, true, item.modelId, true);
        m_tModelParent.transform.localEulerAngles = Vector3.zero;
        ModelCreater.CreateWingFashion(m_pModel.model, usedData);
    }

    void PutOnFashionAndPet(FashionService.FashionUsed usedData, eCareerType career, eSex gender, int defaultModelId, ViewID vid, bool action = false, bool sound = false)
    {
        cacheGender = gender;
        tryFashion(usedData, career, gender, defaultModelId, action, sound);
        ClearPetModel();
        var petID = FashionHelperExt.GetPetModelId(usedData);
        // A pet is added only when the fashion data gives a non-zero pet model id.
        if (petID != 0)
        {
            petModelByside = ModelCreater.CreatePet(usedData, m_tModelParent.gameObject, vid);
            petModelByside.FastVisible(true);
            cancelPetSub += m_pModel.DestroyNotification.Subscribe((buf, isNormal) => { ClearPetModel(); });
        }
    }

    /// <summary>
    /// 添加峰会脱产时装和伴侣
    /// </summary>
    public void PutOnFashionAndPetWithDefault(FashionService.FashionUsed usedData, eCareerType career, eSex sex, int defaultModelId, ViewID vid, int magicId, bool action = false, bool sound = false)
    {
        cacheGender = sex;
        if (usedData != null)
        {
            // With no fashion data, the pet is cleared and a plain model is shown with magicId. If
            // that id matches the current modelId, CreateModel only replays the action.
            PutOnFashionAndPet(usedData, career, sex, defaultModelId, vid, action, sound);
        }
        else
        {
            ClearPetModel();
            CreateModel(defaultModelId, sex, true, magicId, action, sound);
        }
    }

    void ClearPetModel()
    {
        // Invokes every accumulated destroy subscription and clears them, then stores whatever
        // ReturnToModelPool returns in place of the pet.
        cancelPetSub = cancelPetSub.DoOnceNull();
        petModelByside = ModelCreater.ReturnToModelPool(petModelByside);
    }


    void OnClickRole(GameObject go)
    {
        m_pModel.PlayAction(cacheGender, true, true);
    }

    void OnDragRole(GameObject go, Vector2 delta)
    {
        // Each drag event turns the model 10 degrees around y, whatever the drag length. Negative
        // x gives +10, and zero or positive x gives -10.
        Transform modelTransform = m_tModelParent.transform;
        Vector3 tempV3 = new Vector3(0, 0, 0);
        if (delta.x < 0)
        {
            tempV3.y = 10;
            modelTransform.Rotate(tempV3);
        }
        else
        {
            tempV3.y = -10;
            modelTransform.Rotate(tempV3);
        }
    }

    /// <summary>
    /// These count pending hide timers. Each play adds one and each 2 s timer removes one, so the
    /// effect hides only after the last timer. For example, plays at 0 s and 1.5 s hide it at 3.5
    /// s.
    /// </summary>
    int effect1Time=0;
    int effect2Time = 0;
    public void PlayEffect1()
    {
        effect1Time++;
            effect1.SetActive(false);
            effect1.SetActive(true);
            MultiTasks.AsynUITask.Run(2.0f, delegate()
            {
                effect1Time--;
                if (effect1Time <= 0)
                {
                    if (effect1 != null)
                        effect1.SetActive(false);
                }
            }, null);
    }

    public void PlayEffect2()
    {
        effect2Time++;
        effect2.SetActive(false);
        effect2.SetActive(true);
        MultiTasks.AsynUITask.Run(2.0f, delegate()
        {
            effect2Time--;
            if(effect2Time<=0)
            {
                 if (effect2 != null)
                    effect2.SetActive(false);
            }
           
        }, null);
    }

    public void HideAllEffect()
    {
        // The counters are not reset; any pending timers will set the effects inactive again
        // later.
        effect1.SetActive(false);
        effect2.SetActive(false);
    }

    public void PlayAction(eSex gender, bool isPlayAction = true, bool isPlaySound = true)
    {
        // Unity's object check skips the call when the view is missing or destroyed.
        if (m_pModel)
        {
            m_pModel.PlayAction(gender, isPlayAction, isPlaySound);
        }
    }

    public void PlayAction(bool isPlayAction = true, bool isPlaySound = true)
    {
        if (m_pModel)
        {
            m_pModel.PlayAction(NSGameData.GameData.MainRole.Sex, isPlayAction, isPlaySound);
        }
    }

    public GameObject GetModelGO()
    {
        // Returns null before AddPrefab has created the view.
        if (m_pModel == null)
            return null;

        return m_pModel.model;
    }
}
