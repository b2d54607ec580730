/*
 * Keeps one pet GameObject in step with a FashionUsed record. UpdatePetModel turns the record into
 * a model id and loads the matching prefab when the stored pet id differs or is unset. It destroys
 * the pet when the model id is not positive. UpdatePetModelAndFollowTarget does the same and then
 * attaches a FollowTarget bound to a parent. Both factory methods return an empty model for null
 * data, and a DeleteMainPet UI event carrying the old object is raised before each removal.
 */
using GameFramework;

public class PetModel
{
    //伙伴模型编号
    int fashionID;
    //伙伴模型
    UnityEngine.GameObject petGO;

    public PetModel()
    {

    }

    public static PetModel Create(FashionService.FashionUsed data)
    {
        PetModel petModel = new PetModel();

        if (data != null)
        {
            petModel.UpdatePetModel(data);
        }

        return petModel;
    }

    public static PetModel CreateWithFollowTarget(FashionService.FashionUsed data, UnityEngine.GameObject parent)
    {
        PetModel petModel = new PetModel();

        if (data != null)
        {
            petModel.UpdatePetModelAndFollowTarget(data, parent);
        }

        return petModel;
    }

    public UnityEngine.GameObject PetGO
    {
        get { return petGO; }
    }

    /// <summary>
    /// 更新模型
    /// </summary>
    /// <param name="data">新的装备数据</param>
    /// <returns>是否已经更新模型</returns>
    public bool UpdatePetModel(FashionService.FashionUsed data)
    {
        bool result = false;
        int petModelId = FashionHelperExt.GetPetModelId(data);

        // A model id of zero or below means no pet, so the current one is removed and the call
        // still reports a change.
        if (petModelId <= 0)
        {
            DestroyPetModel();
            result = true;
        }
        else if (fashionID == 0 || FashionHelperExt.GetPetID(data) != fashionID)
        {
            // Reached when fashionID is 0, meaning nothing is loaded, or the pet id changed. The
            // first call always loads, and a matching pet id returns false and keeps the current
            // object.
            UIEventSystem.UIEventMgr.Raise(UIMainView.MainViewEvents.DeleteMainPet.ToString(), this.petGO);

            //释放旧模型
            UnityEngine.Object.DestroyObject(this.petGO);

            result = true;

            // The prefab path is built from the model id, e.g. 3001 gives
            // Assets/Model/Charactor/Prefab/3001.prefab. If the load returns no GameObject, the
            // field is left as it was.
            string file = "Assets/Model/Charactor/Prefab/" + petModelId + ".prefab";
            UnityEngine.Object res = AssetManager.Instance.LoadRes(file, typeof(UnityEngine.GameObject));
            UnityEngine.GameObject petGO = res as UnityEngine.GameObject;

            if (petGO != null)
            {
                this.petGO = petGO;
            }
        }
        // Runs on every branch, so the next call compares against this record's pet id.
        fashionID = FashionHelperExt.GetPetID(data);

        return result;
    }

    //释放模型的时候，销毁跟随组件
    public void DestroyPetModel()
    {
        //销毁跟随组件
        petGO.DestroyComs<FollowTarget>();

        //释放旧模型
        UIEventSystem.UIEventMgr.Raise(UIMainView.MainViewEvents.DeleteMainPet.ToString(), this.petGO);

        UnityEngine.Object.Destroy(petGO);
        fashionID = 0;
    }

    //如果有父节点，那么可以在这里创建跟随组件
    public void UpdatePetModelAndFollowTarget(FashionService.FashionUsed data, UnityEngine.GameObject parent)
    {
        // Without a parent there is nothing to follow, so the pet is removed instead of updated.
        if (parent == null)
        {
            DestroyPetModel();
            return;
        }

        UpdatePetModel(data);

        //初始化跟随组件
        if (parent != null && petGO)
        {
            // Unity's bool conversion of petGO in the condition above is false for null or
            // destroyed objects, so no follower is attached when no model is loaded.
            FollowTarget followTarget = petGO.ReuseOrAdd<FollowTarget>();
            CONFIG_fashion.PetModelCfg petCfg = FashionHelperExt.GetPetModelCfg(data);
            followTarget.Init(parent, petGO, petCfg);
        }
    }

    public void HideModel()
    {
        if (petGO != null)
        {
            petGO.SetActive(false);
        }
    }

    public void ShowModel()
    {
        if (petGO != null)
        {
            petGO.SetActive(true);
        }
    }

    //播放动作
    public void PlayAction(bool bPlayAction = true, bool bPlaySound = true)
    {
        // Looks up the action and voice by the stored pet id. With no config, for example after
        // DestroyPetModel reset the id to 0, nothing plays.
        var cfgPet =  CONFIG_fashion.FashionCommonCfg.GetByKey(fashionID);

        if (cfgPet == null)
        {
            return;
        }
        string sound = cfgPet.voice;
        string actionName = cfgPet.actionName;

        UnityEngine.Animator animator = petGO.GetComponent<UnityEngine.Animator>();
        //播放动作
        if (bPlayAction && !string.IsNullOrEmpty(actionName))
        {
            UnityEngine.AnimatorStateInfo info3 = animator.GetCurrentAnimatorStateInfo(0);
            animator.CrossFade(actionName, 0.2f);

        }
        //播放声音
        if (bPlaySound && !string.IsNullOrEmpty(sound))
        {
            SoundManager.Instance.PlayEffectSound("Assets/Sounds/Role/" + sound, true);
        }
    }
}
