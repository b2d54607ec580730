/*
 * Attaches the per-slot fashion parts to a battle character: the wing model is built onto the
 * owner's model object and registered, and a following pet is spawned only when its model id is
 * positive.
 */
using UnityEngine;

namespace battle
{
    public class BattleFashionMgr
    {
        /// <summary>
        /// 时装一部分，每个部位可以单独选择,饰品，坐骑，翅膀，宠物
        /// </summary>
        public static void InitFashionWithoutSuit(Character owner, bool isSelf, BattleFashionData fashionData)
        {
            ModelCreater.CreateWingFashion(owner.ModelObject, fashionData.Wing.modelId, fashionData.Wing.name);
            owner.AddFashionItem(owner.ModelObject);

            var petModelId = fashionData.Pet.modelId;
            if (petModelId > 0) {
                PetFollowingMgr petFollowingMgr = UnitModelLoader.Instance.CreatePetModel (owner.gameObject, fashionData.Pet.modelId);
                petFollowingMgr.Init (owner, petModelId,isSelf);
            }
        }
    }
}
