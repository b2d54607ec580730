/*
 * Computes where a flying effect should end for a given target; every fly controller here calls it
 * with the effect config and the effect's start position. If GameObjectHelper.notNull rejects the
 * target, the result is the origin (0,0,0).
 */
using UnityEngine;

namespace battle
{
    public class FlyEffectHelper
    {
        public FlyEffectHelper()
        {
        }

        public static Vector3 GetEndPostion(Character target,CONFIG_battle.skillEffect m_skillCfg,Vector3 startPosition)
        {
            Vector3 endPosition = new Vector3(0f, 0f, 0f);
            if (GameObjectHelper.notNull(target))
            {
                // EndPoint 0 keeps the flight level, using the target's x and z with the start's
                // height; for example, target (3,0,5) and start y 1.2 give (3,1.2,5).
                if (m_skillCfg.EffectFlyEndPoint == 0)
                {
                    Vector3 pos = target.transform.position;
                    endPosition = new Vector3(pos.x, startPosition.y, target.transform.position.z);
                }
                else
                {
                    if(target.UnitInfo != null)
                    {
                        // Any other value aims at the model's hit bone, falling back to the
                        // target's root position with an error log when that bone is missing.
                        Transform BoneGameObject = target.UnitInfo.FindBoneByName("hit");
                        if(BoneGameObject != null)
                        {
                            endPosition = BoneGameObject.position;
                        }
                        else
                        {
                            endPosition = target.transform.position;
                            Debug.LogError("====== Error!! No hit BoneInfo! ====== Target ModelId is: " + target.ModelId);
                        }
                    }
                    else
                    {
                        // Without UnitInfo the result equals the target's root position.
                        Vector3 pos = target.transform.position;
                        endPosition = new Vector3(pos.x,target.transform.position.y,target.transform.position.z);
                    }
                    
                }
            }
            return endPosition;
        }
    }
}
