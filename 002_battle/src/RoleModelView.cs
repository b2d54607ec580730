/*
 * Shows one character model under this object, either taken from the player's own model or created
 * from the pool, can attach a magic item model to it, and plays a configured showcase action with
 * an optional voice line. Each create call first tears down the previous model and records the new
 * model id. PlayAction then uses that id to look up the action name and voice file. Update holds
 * the Animator in the stand state except while a showcase action is flagged as running. OnDestroy
 * fires DestroyNotification before the model is torn down.
 */
using UnityEngine;
using FRP;
using NSGameData;
using System;
using GameFramework;

public class RoleModelView : MonoBehaviour
{
    public GameObject model;
    /// <summary>
    /// Zero means no model is shown. A create call with the current id skips the rebuild.
    /// </summary>
    int m_nModelId = 0;
    int m_MagicId = 0;
    /// <summary>
    /// Set each time an action actually plays, whether or not sound played, so the one-second voice
    /// gap counts from the last played action.
    /// </summary>
    float m_preSoundTime;
    float m_curTime;
    string m_sStand = "stand";
    /// <summary>
    /// Only a default: PlayAction overwrites it from config, and the value is kept when no config
    /// is found.
    /// </summary>
    string m_sAction = "win";
    Animator m_Animator = null;
    /// <summary>
    /// True while a showcase action runs, so Update does not force stand before the action ends.
    /// </summary>
    bool actioning = false;
    private EventStreamPower<object> modelDestNot = EventStream.Create<object>();
    void Update()
    {
        if (model != null && m_Animator != null)
        {
            AnimatorStateInfo fightInfo = m_Animator.GetCurrentAnimatorStateInfo(0);
            // normalizedTime above 1 means the action has passed the end of its first play, so
            // stand resumes and the flag clears.
            if (fightInfo.normalizedTime > 1.0f && fightInfo.IsName(m_sAction))
            {
                m_Animator.Play(m_sStand);
                actioning = false;
            }
            else if (!actioning && !fightInfo.IsName(m_sStand))
            {
                // Any other non-stand state is forced back to stand when no action is flagged.
                m_Animator.Play(m_sStand);
            }
        }
    }

    void OnEnable()
    {
        // With the flag cleared, the next Update sends any non-stand state, including a
        // half-played action, back to stand.
        actioning = false;
    }

    /// <summary>
    /// 根据配置表创建展示模型
    /// </summary>
    /// <param name="modelId">modelID</param>
    /// <param name="magicId">装备法宝配置ID，如果不装备，传0</param>
    /// <param name="bPlayAction">是否播放动作</param>
    public void CreateModelWithoutCfg(int modelId, int magicId = 0, bool bPlayAction = true, bool bPlaySound = true)
    {

        // Same id: only the magic item is re-created on the existing model. No action or sound
        // replays.
        if (this.m_nModelId == modelId)
        {
            refreshMagicItem(modelId, magicId);
            return;
        }
        // DestoryModel also zeroes m_nModelId, so the new id must be assigned after it.
        DestoryModel();
        this.m_nModelId = modelId;
        GameObject hv = base.gameObject;

        FashionService.FashionUsed fuse = FashionMgr.GetFashionUsed();
        int modelIdMine = FashionHelperExt.GetMainRoleModelId(fuse);
        // Ids matching the main role or its current fashion model reuse RoleMgr.PlayerModel
        // instead of the pool.
        if (modelId == GameData.MainRole.ModelID || modelId == modelIdMine)
        {
            model = RoleMgr.PlayerModel(base.gameObject.gameObject);
        }
        else
        {
            model = ModelCreater.CreatModelFromPool(hv, modelId);
        }
        if (magicId != 0)
        {
            AddMagicToModel(model, magicId);
        }
        // Assumes creation returned a model. The Animator may be missing, which PlayAction and
        // Update tolerate.
        m_Animator = model.GetComponent<Animator>();
        if (m_Animator != null)
        {
            m_Animator.Play(m_sStand);
        }
        PlayAction(bPlayAction, bPlaySound);
    }

    void refreshMagicItem(int modelId, int magicId)
    {
        ModelCreater.CreateMagicModel(model, magicId);
    }

    /// <summary>
    /// 根据配置表创建展示模型
    /// </summary>
    /// <param name="modelId">modelID</param>
    /// <param name="useMagic">是否装备法宝</param>
    /// <param name="magicId">装备法宝配置ID，如果不装备，传0</param>
    /// <param name="gender">性别</param>
    /// <param name="bPlayAction">是否播放动作</param>
    public void CreateModel(int modelId, eSex gender, bool bPlayAction = true, bool bPlaySound = true, bool useMagic = false, int magicId = 0, bool myHero = true)
    {
        if (this.m_nModelId == modelId)
        {
            refreshMagicItem(modelId, magicId);
            return;
        }
        DestoryModel();
        FashionService.FashionUsed fuse = FashionMgr.GetFashionUsed();
        int modelIdMine = FashionHelperExt.GetMainRoleModelId(fuse);
        this.m_nModelId = modelId;
        // When myHero is false, the pool is always used, even for the player's own model id. The
        // magic item is only added on the pool paths.
        if(myHero)
        {
            if(modelId == GameData.MainRole.ModelID || modelId == modelIdMine)
            {
                model = RoleMgr.PlayerModel(base.gameObject);
            }
            else
            {
                model = ModelCreater.CreatModelFromPool(base.gameObject, modelId);

                if (useMagic)
                {
                    AddMagicToModel(model, magicId);
                }
            }
        }else
        {
            model = ModelCreater.CreatModelFromPool(base.gameObject, modelId);

            if (useMagic)
            {
                AddMagicToModel(model, magicId);
            }
        }


        // The model is yawed -90 degrees. This object is then placed by the hero transform config,
        // if one exists for the id.
        model.transform.localEulerAngles = new Vector3(0f, -90f, 0f);
        m_Animator = model.GetComponent<Animator>();
        if (m_Animator != null)
        {
            m_Animator.Play(m_sStand);
        }
        PlayAction(gender, bPlayAction, bPlaySound);

        CONFIG_Hero.HeroTransformCfg config = CONFIG_Hero.HeroTransformCfg.GetByKey(m_nModelId);
        if (config != null)
        {
            base.transform.localPosition = new Vector3(config.posX, config.posY, 0f);
            base.transform.localEulerAngles = new Vector3(0f, config.rotation, 0f);
        }
    }

    /// <summary>
    /// 装备法宝
    /// </summary>
    /// <param name="model"></param>
    /// <param name="magicId"></param>
    void AddMagicToModel(GameObject model, int magicId)
    {
        ModelCreater.CreateMagicModel(model, magicId);
    }

    /// <summary>
    /// 播放动作，不传gender时播放主角动作
    /// </summary>
    /// <param name="bPlayAction"></param>
    /// <param name="bPlaySound"></param>
    public void PlayAction(bool bPlayAction = true, bool bPlaySound = true)
    {
        // Falls back to the main role's sex to choose the voice.
        PlayAction(GameData.MainRole.Sex, bPlayAction, bPlaySound);
    }

    /// <param name="bPlayAction"></param>
    /// <param name="bPlaySound"></param>
    /// <param name="gender"></param>
    public void PlayAction(eSex gender, bool bPlayAction = true, bool bPlaySound = true)
    {
        string voiceFile = string.Empty;

        // A fashion suit matching the model id takes priority. Otherwise the role config at star 2
        // supplies action and voice.
        CONFIG_fashion.FashionResCfg cfgsuit = CONFIG_fashion.FashionResCfg.getSuitCfgByModelId(m_nModelId);
        if( cfgsuit != null)
        {
            CONFIG_fashion.FashionCommonCfg fcfg = CONFIG_fashion.FashionCommonCfg.GetByKey(cfgsuit.fashionID);
            if (fcfg != null)
            {
                m_sAction = fcfg.actionName;
                voiceFile = fcfg.voice;
                if (gender == eSex.women)
                {
                    voiceFile = fcfg.femaleVoice;
                }
            }                

        }else
        {
            CONFIG_role.RoleCfg cfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByModelIdAndStar(m_nModelId, 2);//查找对应modelId的模型的动作名和声音文件名
            if (cfg !=null )
            {
                m_sAction = cfg.actionName;
                voiceFile = cfg.voice;
            }
        }
        // Needs a non-empty action name plus a live model and Animator. Otherwise nothing plays
        // and the sound timer is untouched.
        if (bPlayAction && !string.IsNullOrEmpty(m_sAction) && model != null && m_Animator != null)
        {
            m_Animator.Play(m_sAction);
            actioning = true;
            m_curTime = Time.time;
            // Example: a sounded action at 10.0, then a silent one at 10.5, resets the timer. A
            // sounded request at 11.2 sees 0.7 s and stays silent.
            if (bPlaySound && m_curTime - m_preSoundTime >= 1f && !string.IsNullOrEmpty(voiceFile))    //播放声音需传bPlaySound=true
            {
                //工具栏头像模型点击时才需要传bPlaySound=true，如果传true那么每次播放需间隔不少于1秒。
                GameFramework.SoundManager.Instance.PlayVoiceSound("Assets/Sounds/Role/" + voiceFile, CONFIG_Sound.SoundPriority.SoundType.ROLE_SHOW_SOUND);
            }
            m_preSoundTime = m_curTime;
        }        
    }

    public void DestoryModel()
    {
        if (model != null)
        {
            if (m_Animator != null)
            {
                m_Animator.Play(m_sStand);
            }
            // The wing child is destroyed rather than handed to the pool with the model.
            GameObject wing = GameObjectExtension.FindCom(model, "wing");
            if (wing != null)
            {
                UnityEngine.Object.Destroy(wing);
            }
            GameFramework.Pools.DeleteFromModelPool(model);
            model = null;
            m_nModelId = 0;
        }
    }

    public IEventStream<object> DestroyNotification
    {
        get { return modelDestNot; }
    }


    void OnDestroy()
    {
        // Fired before DestoryModel, so listeners run while the model still exists.
        modelDestNot.Fire(this);
        modelDestNot = modelDestNot.CloseOnceNull();
        DestoryModel();
    }
}
