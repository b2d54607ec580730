/*
 * Shows a running effect on each unit's root bone. The effect is created on the first request and
 * reused afterwards. One lazily created instance maps each unit to its effect object. Playing
 * reactivates the stored object and stopping deactivates it. Clean forgets all entries and does
 * not touch the objects themselves.
 */
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

namespace battle
{
    public class UnitEffectControl
    {
        private static UnitEffectControl m_Instance;
        private Dictionary<Character, GameObject> _runEffectDic;

        private UnitEffectControl()
        {
            _runEffectDic = new Dictionary<Character, GameObject>();
        }

        static UnitEffectControl()
        {
        }

        public static UnitEffectControl instance
        {
            get
            {
                // The instance is created on first access.
                if (m_Instance == null)
                {
                    m_Instance = new UnitEffectControl();
                }
                return m_Instance;
            }
        }

        public void Clean()
        {
            _runEffectDic.Clear();
        }

        public void PlayRunEffect(Character unit)
        {
            if (!_runEffectDic.ContainsKey(unit))
            {
                Transform bone = unit.UnitInfo.FindBoneByName("bind_root");
                // Without a bind_root bone nothing is cached, so the next call tries the lookup
                // again.
                if (bone == null)
                    return;
                GameObject tmpEffectObj = Pools.CreateFromBattlePool("Assets/Effect/Prefab/Common/fx_Run.prefab",null,true,false);
                Transform tmpTransform = bone;
                if (tmpTransform != null && tmpEffectObj != null)
                {
                    tmpEffectObj.transform.parent = tmpTransform.transform;
                    tmpEffectObj.transform.forward = tmpTransform.transform.forward;
                    // Zero local offset, zero rotation and unit scale put the effect exactly on
                    // the bone.
                    tmpEffectObj.transform.localPosition = new Vector3(0, 0, 0);
                    tmpEffectObj.transform.localEulerAngles = new Vector3(0, 0, 0);
                    tmpEffectObj.transform.localScale = new Vector3(1, 1, 1);
                }
                else
                {
                    Debug.LogError("[Character] PlayRunEffect Error, id:" + unit.TemplateId + ", bindBone:" + tmpTransform + ", run:" + _runEffectDic);
                }
                // The unit's entry is stored on both paths, so later calls take the reactivate
                // branch.
                _runEffectDic[unit] = tmpEffectObj;
            }
            else
            {
                _runEffectDic[unit].SetActive(true);
            }
        }

        public void StopRunEffect(Character unit)
        {
            if (_runEffectDic.ContainsKey(unit))
            {
                // The object is only deactivated and is kept for reuse.
                _runEffectDic[unit].SetActive(false);
            }
        }
    }
}
