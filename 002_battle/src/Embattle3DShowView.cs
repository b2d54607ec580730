/*
 * Builds and runs a 3D stage that shows the characters of a formation. The constructor loads a
 * scene prefab and finds its plane, camera, aperture template and effect template by child name.
 * UpdateEmbattleStanceScene caches one model per role TemplateId. It places each listed model by
 * its offset, marks the selected role with an effect copy and hides every cached model that is not
 * listed. The owner must call Update each frame for the touch handler from
 * SetTouchHeroModelCallback to run; that handler maps a clicked model back to its TemplateId.
 * OnActive replays the last update, and OnDestory strips the attachments and returns the models to
 * the pool.
 */
using System;
using System.Collections.Generic;
using battle;
using CONFIG_role;
using GameFramework;
using UnityEngine;

/// <summary>
/// 阵型界面 显示人物站位模型的视图
/// </summary>
public class Embattle3DShowView
{

    private const string EMBATTLE_SCENE_POSITION_PATH = "Assets/UIPrefab/MainCity/Copy/PART_EmbattlePositionScene.prefab";
    /// <summary>
    /// The effect template under the scene root and every copy attached to a model share this name,
    /// so FindCom lookups by it find the model's copy.
    /// </summary>
    private const string EMBATTLE_EFFECT = "EFFECT_Embattle_Go_To_Battle";

    /// <summary>
    /// Models keyed by role TemplateId. They are hidden rather than destroyed between updates; only
    /// the main role's model on a forced refresh, and all of them in OnDestory, are removed.
    /// </summary>
    private Dictionary<string, GameObject> m_ModelContainer = new Dictionary<string, GameObject>();

    private GameObject m_CurrentGoToBattleEffect;
    private GameObject m_HeroAperture;

    private GameObject m_EmbattlePositionScene;
    private GameObject m_ModelPositionPlane;
    private Camera m_ModelCamera;
    /// <summary>
    /// Installed by SetTouchHeroModelCallback and invoked only from Update, so touches are handled
    /// only while the owner keeps calling Update.
    /// </summary>
    private VoidDelegate m_UpdateDelegate;
    /// <summary>
    /// This field and the two below hold the last arguments given to UpdateEmbattleStanceScene, so
    /// OnActive can replay them.
    /// </summary>
    private List<tagRoleData> m_roleDataList;
    private tagRoleData m_selectRoleData;
    private List<BattleOffset> m_offsetMap;

    public Embattle3DShowView()
    {
        // The lookups below depend on these exact child names existing in the loaded scene prefab.
        m_EmbattlePositionScene = CreateEmbattleStanceScene();
        m_ModelPositionPlane = m_EmbattlePositionScene.transform.Find("ModelPlane").gameObject;
        m_ModelCamera = m_EmbattlePositionScene.transform.Find("ModelCamera").GetComponent<Camera>();
        m_HeroAperture = m_EmbattlePositionScene.transform.Find("Embattle_aperture").gameObject;
        m_CurrentGoToBattleEffect = m_EmbattlePositionScene.transform.Find(EMBATTLE_EFFECT).gameObject;
    }

    public void Update()
    {
        if (m_UpdateDelegate != null)
        {
            m_UpdateDelegate();
        }
    }

    public void OnActive()
    {
        if (EmbattleDataCache.Instance.magicHaveChanged)
        {
            // The flag is cleared first, so one change triggers one rebuild. Nothing is rebuilt if
            // no update has happened yet.
            EmbattleDataCache.Instance.magicHaveChanged = false;
            if (m_roleDataList != null)
            {
                UpdateEmbattleStanceScene(m_roleDataList, m_selectRoleData, m_offsetMap,true);
            }
        }
    }

    public void OnDeactive()
    {
    }

    /*
     * 创建阵型界面的展台场景
     */

    private GameObject CreateEmbattleStanceScene()
    {
        // Returns whatever LoadRes yields cast to GameObject, or null when nothing loads.
        GameObject sceneObject = (GameObject)AssetManager.Instance.LoadRes(EMBATTLE_SCENE_POSITION_PATH, typeof(GameObject), false);
        if (sceneObject == null)
        {
            return null;
        }

        return sceneObject;
    }

    /*
     * 更新展台场景
     */

    public void UpdateEmbattleStanceScene(List<tagRoleData> roleDataList, tagRoleData selectRoleData, List<BattleOffset> offsetMap,bool forceRefreshMainRole = false)
    {
        m_roleDataList = roleDataList;
        m_selectRoleData = selectRoleData;
        m_offsetMap = offsetMap;

        // Collects the models shown in this pass; after the loop, every cached model not in it is
        // hidden.
        List<GameObject> exhibitions = new List<GameObject>();
        if (forceRefreshMainRole)
        {
            // Removes the main role's cached model so the loop below creates it again through
            // CreateModel.
            var obj = m_ModelContainer[NSGameData.GameData.MainRole.TemplateId];
            UnityEngine.Object.Destroy(obj);
            m_ModelContainer.Remove(NSGameData.GameData.MainRole.TemplateId);
        }
        // Role i is placed at offsetMap[i], so offsetMap needs at least as many entries as
        // roleDataList. A role skipped for missing config still uses its index: if role 1 is
        // skipped, role 2 still takes offsetMap[2].
        for (int i = 0; i < roleDataList.Count; i++)
        {
            RoleCfg roleCfgData = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetCfg(roleDataList[i].TemplateId);
            if (roleCfgData == null)
            {
                continue;
            }

            GameObject modelObject = null;
            // A new model gets one aperture copy and stays hidden until it is activated below.
            // Roles that share a TemplateId share one model, so the later role's offset wins.
            if (!m_ModelContainer.ContainsKey(roleDataList[i].TemplateId))
            {
                modelObject = CreateModel(roleCfgData.modelId);
                AddApertureToModel(modelObject);
                m_ModelContainer.Add(roleDataList[i].TemplateId, modelObject);
                modelObject.SetActive(false);
            }
            else
            {
                modelObject = m_ModelContainer[roleDataList[i].TemplateId];
            }

            // Reapplied on every pass so that a reused model returns to the same facing and scale.
            InitModelAttribute(modelObject);

            // The selected role is matched by UUID. Every other model has any earlier effect copy
            // hidden.
            if (selectRoleData != null && roleDataList[i].UUID.Equals(selectRoleData.UUID))
            {
                SetEffectAttribute(modelObject);
            }
            else
            {
                GameObject oldEffect = modelObject.FindCom(EMBATTLE_EFFECT);
                if (oldEffect != null)
                {
                    oldEffect.SetActive(false);
                }
            }

            exhibitions.Add(modelObject);

            modelObject.SetActive(true);

            Animator modelAnimator = modelObject.GetComponentInChildren<Animator>();
            modelAnimator.Play("idle");

            SetModelPosition(modelObject, offsetMap[i]);
        }

        foreach (KeyValuePair<string, GameObject> item in m_ModelContainer)
        {
            // Unlisted models are only deactivated, so a later update can reuse them without
            // recreating them.
            if (!exhibitions.Contains(item.Value))
            {
                item.Value.SetActive(false);
            }
        }
    }

    private GameObject CreateModel(int modelId)
    {
        GameObject modelObject = null;

        // The main role's model comes from RoleMgr.PlayerModel; every other model comes from the
        // model pool.
        if (modelId == NSGameData.GameData.MainRole.ModelID)
        {
            modelObject = RoleMgr.PlayerModel(m_ModelPositionPlane,ViewID.EmbattleView);
        }
        else
        {
            modelObject = ModelCreater.CreatModelFromPool(m_ModelPositionPlane, modelId);
        }

        if (modelObject == null)
        {
            return null;
        }

        int defaultLayer = LayerMask.NameToLayer("Default");
        // Sets the model and all of its children to the Default layer.
        NGUITools.SetChildLayer(modelObject.transform, defaultLayer);

        return modelObject;
    }

    private void AddApertureToModel(GameObject modelObject)
    {
        GameObject apertureObject = GameObject.Instantiate<GameObject>(m_HeroAperture);
        // This name is what RemoveApertureFromModel searches for when it tears the copy down.
        apertureObject.name = "Aperture";
        SetParent(modelObject, apertureObject);
        apertureObject.SetActive(true);
    }

    private void RemoveApertureFromModel(GameObject modelObject)
    {
        GameObject apertureObject = modelObject.FindCom("Aperture");
        GameObject.Destroy(apertureObject);
    }

    private void RemoveEmbattleEffectFromModel(GameObject modelObject)
    {
        GameObject goToBattleEffect = modelObject.FindCom(EMBATTLE_EFFECT);
        GameObject.Destroy(goToBattleEffect);
    }

    private void SetEffectAttribute(GameObject modelObject)
    {
        GameObject goToBattleEffect = modelObject.FindCom(EMBATTLE_EFFECT);

        if (goToBattleEffect == null)
        {
            goToBattleEffect = GameObject.Instantiate<GameObject>(m_CurrentGoToBattleEffect);
            goToBattleEffect.name = EMBATTLE_EFFECT;

            SetParent(modelObject, goToBattleEffect);
        }


        //调整成立刻刷新
        goToBattleEffect.SetActive(false);
        // Disabling and then enabling runs OnDisable and OnEnable, so an already active effect
        // starts over instead of continuing.
        goToBattleEffect.SetActive(true);
    }

    private void SetParent(GameObject parent, GameObject child)
    {
        Transform childTransform = child.transform;
        // Local values are reset so the child sits at the parent's origin with its rotation and
        // unit scale.
        childTransform.parent = parent.transform;
        childTransform.localPosition = Vector3.zero;
        childTransform.localRotation = Quaternion.identity;
        childTransform.localScale = Vector3.one;
    }

    private void InitModelAttribute(GameObject modelObject)
    {
        // Sets the world rotation, so the model faces the same way whatever its parent's rotation
        // is.
        modelObject.transform.eulerAngles = new Vector3(0, 90, 0);
        modelObject.transform.localScale = Vector3.one;
    }

    private void SetModelPosition(GameObject modelObject, BattleOffset offset)
    {
        // Height stays at zero. For example, an offset with m_xp 1.5 and m_zp -2 gives a local
        // position of (1.5, 0, -2).
        modelObject.transform.localPosition = new Vector3(offset.m_xp, 0, offset.m_zp);
    }

    public void SetTouchHeroModelCallback(EmbattleRoleInfo.TouchHeroModelDelegate callback)
    {
        // A null callback leaves any handler installed earlier in place.
        if (callback == null)
        {
            return;
        }

        m_UpdateDelegate = delegate ()
        {
            if (GuideView.GuidanceView.isGuiding())
            { return; }

            GameObject selectedGameObject = null;

            if (Input.GetMouseButtonUp(0) && m_ModelCamera.enabled == true)
            {
                //主要处理点击其他的UI 时隐藏节点。点击右侧3D这里就不执行这段射线检测了。
                RaycastHit uiHit;
                // Any hit along the UI camera's ray ends the handler, so a click on UI never
                // selects a model.
                if (Physics.Raycast(UIManager.Instance.UICamera.ScreenPointToRay(Input.mousePosition), out uiHit))
                {
                    return;
                }

                Ray ray = this.m_ModelCamera.ScreenPointToRay(Input.mousePosition);
                RaycastHit rayCastHit;

                if (Physics.Raycast(ray, out rayCastHit))
                {
                    selectedGameObject = rayCastHit.collider.gameObject;

                    // The key is empty when the hit collider is not a cached model root, such as a
                    // child collider; the callback still receives it.
                    if (selectedGameObject.activeSelf)
                    {
                        string key = GetRoleKeyWithValue(selectedGameObject);
                        callback(key);
                    }
                }
            }
        };
    }

    /// <summary>
    /// Scans the cache linearly and returns the first key whose model is this exact object, or an
    /// empty string if none matches.
    /// </summary>
    private string GetRoleKeyWithValue(GameObject value)
    {
        foreach (KeyValuePair<string, GameObject> item in m_ModelContainer)
        {
            if (item.Value == value)
            {
                return item.Key;
            }
        }

        return string.Empty;
    }

    public GameObject GetViewRoot()
    {
        return m_EmbattlePositionScene;
    }

    public void OnDestory()
    {
        foreach (KeyValuePair<string, GameObject> item in m_ModelContainer)
        {
            // Attachments are removed before the model goes back to the pool, so the pooled model
            // carries nothing this view added; the cache is then emptied.
            RemoveApertureFromModel(item.Value);
            RemoveEmbattleEffectFromModel(item.Value);
            GameFramework.Pools.DeleteFromModelPool(item.Value);
        }

        m_ModelContainer.Clear();
    }

    #region delegate类型申明

    private delegate void VoidDelegate();
    #endregion
}
