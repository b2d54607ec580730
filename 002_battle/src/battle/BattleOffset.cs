/*
 * Holds a pair of float offsets set once at construction.
 */
using UnityEngine;

namespace battle { 
    public class BattleOffset
    {
        public float m_xp;
        public float m_zp;

        public BattleOffset(float xp, float zp)
        {
            m_xp = xp;
            m_zp = zp;
        }
    }
}
