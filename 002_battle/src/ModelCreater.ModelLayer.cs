/*
 * Part of ModelCreater that removes a role's pet, hands role models to and from the shared role
 * model pool, swaps a wing's fashion part, and builds a magic weapon model. The pool methods share
 * the static memPool, which either of them fetches from GmModelPool on first use. Wing swapping
 * works through the model's FashionManager: it reads the wing slot's current fashion, builds the
 * new one on the same GmModelManager, and tears down the old one only after the slot points at the
 * new one.
 */
using System;
using UnityEngine;

using FashionService;
using LuaInterface;

public partial class ModelCreater
{
    #region 角色 和宠物
    public static GameObject CreateRoleAndPetModelWithDefault(FashionUsed slotFU, int parentAttachPoint, GameObject parent, eCareerType eCareer, eSex eSex, ViewID viewID)
    {
        return null;
    }

    /// <summary>
    /// 销毁宠物模型
    /// </summary>
    public static void DeletePet(GameObject role)
    {
        if (role == null)
            return;

        // Passing true includes inactive children, so a hidden pet is still found; only the first
        // node named PET_ANIM_ROOT is removed, because the loop breaks there.
        Transform[] talents = role.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < talents.Length; i++)
        {
            if (talents[i].name == KeyWords.PET_ANIM_ROOT)
            {
                GameObject petModel = talents[i].gameObject;
                // The model's attach teardown runs on the pet node before the node itself is
                // destroyed.
                AttachScript.DestroyModel(petModel);
                GameObject.Destroy(petModel);
                break;
            }
        }
        // DontRequireReceiver means no error is raised when nothing handles the message; it is
        // sent even when no pet node was found.
        role.SendMessage("RemoveProtoPetHandler", SendMessageOptions.DontRequireReceiver);
    }

    public static GameObject CreatePet(FashionUsed fu, GameObject role, ViewID viewId)
    {
        if (role == null)
        {
            Debuger.LogError("无效参数 role = null");
            return null;
        }

        return null;
    }

    #endregion

    #region 角色
    public static GameObject CreateRoleModelWithDefault(FashionUsed slotFU, int parentAttachPoint, GameObject parent, eCareerType eCareer, eSex eSex)
    {
        return null;
    }

    /// <summary>
    /// 从对象池中返回模型
    /// </summary>
    public static GameObject ReturnToModelPool(GameObject model)
    {
        //角色模型 因为Core模型特殊性
        //1：对象池销毁需要角色子物体数量，判断Core和父脚本结合；
        //2：还会销毁挂到Core物体上的子物体（角色动态拼接药水，翅膀）；
        //3：确保不能销毁Core子物体；
        GameObject newModel = null;
        if (model != null)
        {
            // The given model is the Core object, so the pooled object is its parent.
            newModel = model.transform.parent.gameObject;
            FashionManager fm = newModel.GetComponentInParent<FashionManager>();

            //销毁角色挂载的子物体
            if (newModel.transform.childCount > 0)
            {
                // GameObject.Destroy is deferred to the end of the frame, so childCount does not
                // shrink during the loop and each child is visited; only children named Core are
                // kept.
                for (int i = 0; i < newModel.transform.childCount; i++)
                {
                    Transform tform = newModel.transform.GetChild(i);
                    if (!tform.gameObject.name.Equals("Core"))
                    {
                        GameObject obj = tform.gameObject;
                        GameObject.Destroy(obj);
                    }
                }
            }

            // The clone is made before the model is pushed into the pool.
            fm.CreateCloneBeforePoolGen(newModel);

            GmModelManager gmm = newModel.GetComponentInParent<GmModelManager>();
            // The pool is fetched once and kept in memPool, the same field CreatModelFromPool
            // uses.
            if (memPool == null)
                memPool = GmModelPool.GetRoleModelPool();
            gmm.pool = memPool;
            memPool.PushModel(gmm);
            // After the push, every child under the FashionManager's transform is deactivated.
            for (int i = 0; i < fm.transform.childCount; ++i)
            {
                Transform child = fm.transform.GetChild(i);
                child.gameObject.SetActive(false);
            }
        }
        // Returns null when model is null, otherwise the parent that went into the pool.
        return newModel;
    }

    /// <summary>
    /// 从对象池中创建模型
    /// </summary>
    public static GameObject CreatModelFromPool(GameObject role, int parentAttachPoint)
    {
        GameObject newRole = null;
        if (memPool == null)
            memPool = GmModelPool.GetRoleModelPool();
        var rmm = memPool.PopModel();
        GameObject.DestroyImmediate(rmm.gameObject);
        FashionManager.RevetModelToUnEquip(role);
        return newRole;
    }
    #endregion

    #region 翅膀 
    /// <summary>
    /// 替换翅膀特效
    /// 主要用于动态更换 由于std特殊性，需要重新去创建特效
    /// </summary>
    /// <param name="model">翅膀模型</param>
    /// <param name="slotFU">翅膀特效模型</param>
    public static void CreateWingFashion(GameObject model, FashionUsed slotFU)
    {
        if (slotFU == null)
            return;

        Debuger.Log("Try Create model wing for: {0} with wing: {1}", model.name, (slotFU == null ? "<none>" : slotFU.ToString()));
        FashionManager mgr = AttachScript.GetFashionManager(model);

        // The wing's fashion slot is the index one past FashionSlot.TypeLArm.
        int slotIdx = (int)FashionSlot.TypeLArm + 1;
        FashionSubInfo subInfo = mgr.GetFashionSub(slotIdx);
        GmModelManager gmm = subInfo.used.item as GmModelManager;
        if (gmm == null)
        {
            string debug_msg = string.Format("Invalid gmm for type={0} subinfo={1} fu={2}", eAlienSlot.ASTWing, subInfo, (slotFU == null ? "<none>" : slotFU.ToString()));
            Debuger.LogError(debug_msg);
            mgr.FailTryLoadPartInfo(debug_msg, slotIdx);
            return;
        }
        if (slotFU != null)
        {
            // When the requested wing asset matches the current one, nothing is rebuilt.
            if (slotFU.item.assetID == gmm.assetID)
            {
                // skip same
                Debuger.LogWarning("skip same wing {0}", subInfo.used.item.assetID);
                return;
            }
            FashionUsed newFU = gmm.CreateFashionToNewGmmAsTail(slotFU.item.assetID);

            // The old core and fashion are captured first; the slot is switched to the new fashion
            // and its core placed at the attach point before the old core is torn down and its
            // fashion disposed.
            UnityEngine.Object oldCore = subInfo.used.Get<GameObject>(FashionPart.PartCore);
            FashionUsed oldFU = subInfo.used;
            subInfo.used = newFU;
            MonoBase.SetModelPostion(subInfo.used.Get<GameObject>(FashionPart.PartCore), (AttachPoint)subInfo.used.attachPoint);
            AttachScript.DestroyModel(oldCore as GameObject);
            GameObject.DestroyImmediate(oldCore);
            oldFU.Dispose();

            // The new wing core is attached under WING_STD_ROOT only when that node exists and the
            // slot is not FashionSlot.None.
            Transform wingAnimRoot = model.transform.FindChild(KeyWords.WING_STD_ROOT);
            if (wingAnimRoot && subInfo.slot != (int)FashionSlot.None)
            {
                GameObject newWing = newFU.Get<GameObject>(FashionPart.PartCore);
                FashionManager.AttachChild(newWing, wingAnimRoot.gameObject);
            }
        }
    }

    public static void CreateWingFashion(GameObject gameObject, int enhance_level, string WingUID)
    {
    }
    #endregion

    #region 魔幻武器
    public static void CreateMagicModel(GameObject target, int modelID)
    {
        if (target == null)
            return;
        // The target is destroyed at once, before the new model is built; an exception while
        // building is passed to MessageBox.ScriptError instead of being thrown on.
        GameObject.DestroyImmediate(target);
        GmModelManager gmm = GmModelManager._GetInstance(modelID, false);
        try
        {
            FashionUsed fu;
            fu = gmm.CreateFashionToStandAlonedGmmAsHead();
            GameObject core = fu.Get<GameObject>(FashionPart.PartCore);
            MonoBase.SetModelPostion(core, (AttachPoint)fu.attachPoint);

            Debuger.Log("End CreateMagicModel()");
        }
        catch (Exception ex)
        {
            MessageBox.ScriptError(ex);
        }
    }
    #endregion
}
