/*
 * Builds the display models for a character: a role model and a pet taken from the model pool, a
 * wing prefab under the role's "wingpoint" child, and a magic model as a "magic" child. Each
 * creator first removes the object with the fixed name it will produce ("pet", "wing" or "magic")
 * and gives the new one that name, so the next call finds and replaces it. Pooled objects go back
 * through Pools.DeleteFromModelPool, while wing and magic objects are destroyed with
 * DestroyImmediate.
 */
using FashionService;
using GameFramework;
using UnityEngine;

public class ModelCreater
{
    /// <summary>
    /// The pet is placed under parent, beside the role model rather than inside it, and only the
    /// role model is returned.
    /// </summary>
    public static GameObject CreateRoleAndPetModelWithDefault(FashionUsed fashData, int defaultModelID, GameObject parent, eCareerType career, eSex gender, ViewID vid)
    {
        var model = CreateRoleModelWithDefault(fashData, defaultModelID, parent, career, gender);
        CreatePet(fashData,parent,vid);
        return model;
    }

    //上一个pet将返回对象池
    public static void DeletePet( GameObject parent)
    {
        var oldPet = parent.FindCom("pet");
        ReturnToModelPool(oldPet);
    }
    /// <summary>
    /// 创建Pet模型, 将自动删除之前的Pet模型
    /// </summary>
    /// <param name="fashData"></param>
    /// <param name="parent"></param>
    public static GameObject CreatePet(FashionUsed fashData, GameObject parent, ViewID vid)
    {
        GameObject petObj = null;
        // The previous pet is released before the new ID is read, so a pet model ID of 0 leaves no
        // pet and returns null.
        DeletePet(parent);
        var petModeId = fashData.GetPetModelId();
        if (petModeId != 0)
        {
            petObj = CreatModelFromPool(parent, petModeId);
            // This fixed name is how DeletePet finds the object on the next call.
            petObj.name = "pet";            
            var cfg = CONFIG_fashion.PetByHeroCfg.BestMatch(petModeId, vid);
            if (cfg != null)
            {
                // The transform comes from the best PetByHeroCfg match for this pet and view and
                // is applied through AsynUITask. The lambda rechecks petObj because Unity's null
                // test also catches an object destroyed before it runs.
                MultiTasks.AsynUITask.Run(() =>
                {
                    if (petObj != null)
                    {
                        var traPet = petObj.transform;
                        traPet.localPosition = cfg.Pos;
                        traPet.localScale = cfg.LocalScale;
                        traPet.localEulerAngles = cfg.Rot;
                    }
                });
            }
            else
            {
                // With no matching config, the pet keeps the transform the pool gave it.
                GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "PetByHeroCfg not found:petId={0},vid={1}",petModeId, vid);
            }
        }
        return petObj;
    }

    /// <summary>
    /// 创建一个角色
    /// 根据时装id取得模型id，如果时装id无效，则使用默认的模型id
    /// </summary>
    public static GameObject CreateRoleModelWithDefault(FashionUsed fashData, int defaultModelID, GameObject parent, eCareerType career, eSex gender)
    {
        // For example, a suit model ID of 0 with a defaultModelID of 1001 loads
        // ".../Prefab/1001.prefab".
        var suitMoelId = fashData.GetSuitModelId(career, gender);
        if (suitMoelId <= 0)
        {
            suitMoelId = defaultModelID;
        }
        var model = CreatModelFromPool(parent, suitMoelId);

        // The wing is attached inside the new role model, not under parent.
        CreateWingFashion(model, fashData);
        return model;
    }

    /// <summary>
    /// Returns null in every case, so a caller can overwrite its reference with the result; a null
    /// go is ignored.
    /// </summary>
    public static GameObject ReturnToModelPool(GameObject go)
    {
        if (go != null)
        {
            Pools.DeleteFromModelPool(go);
        }
        
        return null;
    }

    public static GameObject CreatModelFromPool(GameObject parent, int modelId)
    {
        string path = string.Concat("Assets/Model/Charactor/Prefab/", modelId, ".prefab");
        var go = Pools.CreateFromModelPool(path, parent);
        // A failed load returns a new, empty GameObject instead of null, so callers can still
        // rename it. That object sits at the scene root, not under parent.
        if (!go)
        {
            Debug.LogError("[Creator] CreateModel Error modelId : " + modelId);
            return new GameObject();
        }
        return go;
    }
    

    public static void CreateWingFashion(GameObject model, FashionUsed fashion)
    {
        string wingActionName;
        var wingModelId = fashion.GetWingModelID(out wingActionName);
        CreateWingFashion(model, wingModelId, wingActionName);
    }

    /// <summary>
    /// 创建翅膀
    /// </summary>
    public static void CreateWingFashion(GameObject model, int modelID, string wingActionName)
    {
        if (model == null)
        {
            return;
        }
        var strWingName = "wing";
        //先找到原始对象，如果有则销毁
        GameObject curWingObj = model.FindChildRecursive(strWingName);
        if (curWingObj != null)
        {
            GameObject.DestroyImmediate(curWingObj);
        }

        // The old wing is removed before this check, so an ID of zero or below only strips the
        // existing wing.
        if (modelID <= 0)
            return;

        //挂接父物体
        GameObject parentObj = model.FindChildRecursive("wingpoint");
        if (parentObj == null)
        {
            GameDebug.LogError("cannot find parentObj by path : {0}",
                "wingpoint");
            return;
        }


        //挂接物体
        var wingPath = "Assets/Model/Fashion/Prefab/" + modelID + ".prefab";
        var go = AssetManager.Instance.LoadRes(wingPath, typeof(GameObject)) as GameObject;
        if (go != null)
        {
            curWingObj = GameFramework.UIUtility.AddChildToTarget(parentObj, go);

		    // The action plays only if some Animator layer has a state with that name and layer 0
		    // is not already in it, so a running animation is not restarted.
		    if (!string.IsNullOrEmpty(wingActionName))
		    {
                Animator anim = curWingObj.GetComponent<Animator>();
                if (anim != null)
                {
                    bool bFind = false;
                    int layerCount = anim.layerCount;
                    for (int i = 0; i < layerCount; i++)
                    {
                        if (anim.HasState(i, Animator.StringToHash(wingActionName)))
                        {
                            bFind = true;
                        }
                    }

                    if (bFind)
                    {
                        if (!anim.GetCurrentAnimatorStateInfo(0).IsName(wingActionName))
                        {
                            anim.Play(wingActionName);
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(strWingName))
            {
                curWingObj.name = strWingName;
            }

        }
    }

    public static void CreateMagicModel(GameObject modelGo, int modelId)
    {
        // Transform.FindChild searches only direct children, unlike the recursive search used for
        // the wing.
        var preMagicGo = modelGo.transform.FindChild("magic");
        if (preMagicGo != null)
        {
            GameObject.DestroyImmediate(preMagicGo.gameObject);
        }

        // Only an ID of exactly 0 stops after removal; a missing MagicCfg also leaves the model
        // without a magic child.
        if (modelId == 0)
        {
            return;
        }

        var cfg = ItemCfgHelper.instance.GetConfig(modelId) as MagicCfg;

        if (cfg == null)
        {
            return;
        }

        // The prefab is picked by the config's modleId, not by the item ID passed in.
        var modelPath = string.Format("{0}{1}{2}", "Assets/Model/Charactor/Prefab/", cfg.modleId, ".prefab");

        // LoadRes hands back an instance, which is reparented and renamed directly, not through
        // AddChildToTarget as the wing is.
        var go = (GameObject)AssetManager.Instance.LoadRes(modelPath, typeof(GameObject));

        if (go == null)
        {
            return;
        }

        go.name = "magic";

        // Assigning transform.parent keeps the world pose, so local position, scale and rotation
        // are reset afterwards to place the model on modelGo's origin.
        go.transform.parent = modelGo.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.transform.localRotation = Quaternion.identity;
    }
}
