/*
 * Builds battle scene objects for roles, monsters, summons and pets. Each unit is a pooled Unit
 * prefab, with or without shadow, and a pooled model prefab is parented inside it. The model's
 * Animator settings are copied onto the unit's Animator and the model's own Animator is disabled,
 * so the unit's Animator drives the animation. Role units use the suit model when fashion sets
 * one, and the main player also gets its magic item model.
 */
using UnityEngine;
using GameFramework;
using System.Text;
using CONFIG_role;

namespace battle
{
    public class UnitModelLoader
    {
        static readonly UnitModelLoader instance = new UnitModelLoader();

        public static UnitModelLoader Instance
        {
            get
            {
                return instance;
            }
        }

        public GameObject CreateModelFromPool(int modelId)
        {
            return CreateModelFromPool(modelId.ToString());
        }

        public GameObject CreateModelFromPool(string modelId)
        {
            // Paths take the form Assets/Model/Charactor/Prefab/<id>.prefab, so model 1001 loads
            // Assets/Model/Charactor/Prefab/1001.prefab from the battle pool.
            StringBuilder strBuilder = new StringBuilder("Assets/Model/Charactor/Prefab/");
            strBuilder.Append(modelId);
            strBuilder.Append(".prefab");

            GameObject modelGo = Pools.CreateFromBattlePool(strBuilder.ToString());
            if (modelGo == null)
            {
                Debug.LogError("[BattleUnitCreator] CreateModelFromPool Error modelId : " + modelId); 
            }
            else
            {
                modelGo.name = modelId.ToString();
            }
            return modelGo;
        }

        public GameObject CreateRoleModel(BattleRoleData roleData, bool isSelf)
        {
            var unitGo = CreateUnitObject();

            unitGo.name = (isSelf ? "Player_" : "Enemy_") + roleData.ModelID;

            // A suit model id of 0 or less means no suit: suit 0 with ModelID 2001 loads 2001,
            // while suit 3005 loads 3005.
            int suitId = (roleData.FashionData.Suit.modelId <= 0) ? roleData.ModelID : roleData.FashionData.Suit.modelId;
            var modelGo = addModelWithId(unitGo, suitId);
            // The child is named after the role's own ModelID even when a suit model was loaded.
            modelGo.name = roleData.ModelID.ToString();

            if (roleData.IsMainPlayer)
            {
                addMagicWithID(modelGo, roleData.MagicData.ModelId);
            }

            // Switching the unit off and on again makes Unity run OnEnable on its components after
            // the model is attached.
            unitGo.SetActive(false);
            unitGo.SetActive(true);

            return unitGo;
        }

        public GameObject CreateMonsterModel(int modelId)
        {
            GameObject unitObj = CreateBaseModel(modelId);
            unitObj.name = "Enemy_" + modelId;
            return unitObj;
        }

        public GameObject CreateSummonModel(int modelId, bool hasShadow = true)
        {
            GameObject unitObj = CreateBaseModel(modelId, hasShadow);
            unitObj.name = "Summon_" + modelId;
            return unitObj;
        }

        GameObject CreateBaseModel(int modelId, bool hasShadow = true)
        {
            var unitGo = CreateUnitObject(hasShadow);
            addModelWithId(unitGo, modelId);

            unitGo.SetActive(false);
            unitGo.SetActive(true);

            return unitGo;
        }

        GameObject addModelWithId(GameObject target, int modelId)
        {
            var modelGo = CreateModelFromPool(modelId);

            // The local transform is reset and SetParent keeps local values, so the model sits
            // exactly at the unit's origin.
            modelGo.transform.localPosition = Vector3.zero;
            modelGo.transform.localRotation = Quaternion.identity;
            modelGo.transform.localScale = Vector3.one;

            // The model's Animator is enabled here and disabled again by CopyAnimatorProperty,
            // after its controller, avatar, root motion, update mode and culling mode are copied
            // onto the unit's Animator.
            modelGo.GetComponent<Animator>().enabled = true;

            var unitAnimator = target.GetComponent<Animator>();
            var modelAnimator = modelGo.GetComponent<Animator>();
            CopyAnimatorProperty(unitAnimator, modelAnimator);

            modelGo.transform.SetParent(target.transform, false);

            return modelGo;
        }

        GameObject addMagicWithID(GameObject target, int magicId)
        {
            // remove origin magic
            string magicObjName = "magicObj";
            // Any child named magicObj anywhere under the model is destroyed first; Unity delays
            // Destroy until the end of the frame, so the old object remains until then.
            GameObject magicGo = target.FindChildRecursive( magicObjName );
            if (magicGo)
            {
                GameObject.Destroy(magicGo);
            }

            // create in new
            MagicCfg magicItemCfg = ItemCfgHelper.instance.GetConfig(magicId) as MagicCfg;

            // The prefab path uses the MagicCfg's modleId, not the magic item id passed in.
            string assetPath = "Assets/Model/Charactor/Prefab/" + magicItemCfg.modleId + ".prefab";
            magicGo = AssetManager.Instance.LoadRes(assetPath, typeof(GameObject)) as GameObject;
            magicGo.name = magicObjName;

            // Assigning transform.parent keeps the world position, so the local position, scale
            // and rotation are reset right after.
            magicGo.transform.parent = target.transform;

            magicGo.transform.localPosition = Vector3.zero;
            magicGo.transform.localScale = Vector3.one;
            magicGo.transform.localRotation = Quaternion.identity;

            return magicGo;
        }

        public PetFollowingMgr CreatePetModel(GameObject target, int modelId)
        {
            var unitGo = CreateUnitObject(false);
            addModelWithId(unitGo, modelId);

            var petFollowingMgr = unitGo.AddComponent<PetFollowingMgr>();
            unitGo.transform.localRotation = target.transform.localRotation;
            unitGo.name = "pet_" + modelId;
            var petInfo = unitGo.AddComponent<CharacterPet>();
            petInfo.ModelId = modelId;
            petInfo.InitData();

            unitGo.SetActive(false);
            unitGo.SetActive(true);

            return petFollowingMgr;
        }

        // actually I don't think we should save one gameobject with two animator components
        public void CopyAnimatorProperty(Animator destAnimator, Animator srcAnimator, bool isEnable =false)
        {
            // Returns unchanged when either Animator is missing; the source Animator ends disabled
            // unless isEnable is true.
            if ( destAnimator == null || srcAnimator == null )
            {
                return;
            }

            destAnimator.runtimeAnimatorController = srcAnimator.runtimeAnimatorController;
            destAnimator.avatar = srcAnimator.avatar;
            destAnimator.applyRootMotion = srcAnimator.applyRootMotion;

            destAnimator.updateMode = srcAnimator.updateMode;
            destAnimator.cullingMode = srcAnimator.cullingMode;

            srcAnimator.enabled = isEnable;
        }


        GameObject CreateUnitObject( bool hasShadow = true )
        {
            string unitPath = hasShadow ? "Assets/Model/Charactor/Prefab/Unit.prefab" : "Assets/Model/Charactor/Prefab/Unit_NoShadow.prefab";

            GameObject unitGo = Pools.CreateFromBattlePool(unitPath);
            return unitGo;
        }
    }
}
