/*
 * Finds named attachment transforms on a character model and caches them by name in m_boneMap. The
 * model root is the unit's child named by its ModelId. The upper, bind_root and bind_hp names are
 * looked up only among the root's direct children, while the fx, hit and hand bones are searched
 * depth-first through the whole hierarchy. If the root is missing, the map stays empty.
 * FindBoneByName reads only the cache, and Clean returns everything attached under bind_root to
 * the battle pool.
 */
using System;
using System.Collections.Generic;
using GameFramework;

using UnityEngine;

namespace battle
{
    public class UnitInfo
    {
        public const string TopName = "upper";
        public const string RootName = "bind_root";
        public const string HpName = "bind_hp";
        public const string Fx01Name = "fx_01";
        public const string Fx02Name = "fx_02";
        public const string Fx03Name = "fx_03";
        public const string Fx04Name = "fx_04";
        public const string HitName = "hit";
        public const string LeftHandName = "fx_lefthand";
        public const string RightHandName = "fx_righthand";


        public Transform m_RootPoint;
        public Dictionary<string, Transform> m_boneMap = new Dictionary<string, Transform>();

        private BaseCharacter _character;
        public UnitInfo(BaseCharacter unit)
        {
            _character = unit;
            List<string> rootNames = new List<string>();
            rootNames.Add(TopName);
            rootNames.Add(RootName);
            rootNames.Add(HpName);

            List<string> boneNames = new List<string>();
            boneNames.Add(Fx01Name);
            boneNames.Add(Fx02Name);
            boneNames.Add(Fx03Name);
            boneNames.Add(Fx04Name);
            boneNames.Add(HitName);
            boneNames.Add(LeftHandName);
            boneNames.Add(RightHandName);

            // Transform.Find looks for a child with the model id as its name; without it the
            // constructor stops and every later lookup misses.
            m_RootPoint = unit.transform.Find(unit.ModelId.ToString());

            if (m_RootPoint == null)
            {
                return;
            }

            for (int i = 0; i < rootNames.Count; i++)
            {
                string rootName = rootNames[i];
                Transform t = findBoneInRoot(rootName);
                if (t != null)
                {
                    // The names in both lists are distinct, so Dictionary.Add never meets a
                    // duplicate key here.
                    m_boneMap.Add(rootName, t);
                }
            }

            for (int i = 0; i < boneNames.Count; i++)
            {
                string boneName = boneNames[i];
                // The search is pre-order, so the root itself and then shallower branches are
                // checked first; the first node with a matching name wins.
                Transform t = findBone(m_RootPoint, boneName);
                if (t != null)
                {
                    m_boneMap.Add(boneName, t);
                }
            }
        }

        //清除产生的对象
        public void Clean()
        {
            // Without a cached bind_root there is nothing to release.
            if (!m_boneMap.ContainsKey(RootName))
            {
                return;
            }

            Transform t = m_boneMap[RootName];
            if (t)
            {
                for (int i = 0; i < t.childCount; i++)
                {
                    // Each direct child of bind_root is handed to the battle pool; the bone itself
                    // stays.
                    Pools.DeleteFromBattlePool(t.GetChild(i).gameObject);
                }
            }
        }

        /// <summary>
        /// 寻找引用
        /// </summary>
        /// <param name="name"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        private Transform findBone(Transform trans, string name)
        {
            if (trans == null || string.IsNullOrEmpty(name))
            {
                return null;
            }

            if (trans.name.Equals(name))
            {
                return trans;
            }

            // The search recurses into each child in index order and stops at the first match
            // found.
            for (int i = 0; i < trans.childCount; i++)
            {
                Transform t = findBone(trans.GetChild(i), name);
                if (t != null)
                {
                    return t;
                }
            }

            return null;
        }

        private Transform findBoneInRoot(string name)
        {
            if (m_RootPoint == null || string.IsNullOrEmpty(name))
            {
                return null;
            }

            // Only direct children are checked here; deeper nodes with the same name are not
            // found.
            for (int i = 0; i < m_RootPoint.childCount; i++)
            {
                Transform t = m_RootPoint.GetChild(i);
                if (t.name.Equals(name))
                {
                    return t;
                }
            }

            return null;
        }

        public Transform FindBoneByName(string boneName)
        {
            Transform target = null;
            if (!string.IsNullOrEmpty(boneName))
            {
                try
                {
                    // Names that were never cached make the indexer throw; the catch logs the name
                    // and model id and null is returned. A null or empty name returns null without
                    // a log.
                    target = m_boneMap[boneName];
                }
                catch (Exception)
                {
                    Debug.LogError("bone not found boneName:"+ boneName + " modelId = " + _character.ModelId);
                }
            }
            return target;
        }
    }
}
