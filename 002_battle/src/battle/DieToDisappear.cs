/*
 * Fades a dead unit out in steps of shader alpha after StartDisappear is called, then restores the
 * original shader and runs a callback. Init must run first: it sets the step size from Duration
 * and finds a child named floor, which StartDisappear hides.
 */
using System;
using UnityEngine;

namespace battle
{
    public class DieToDisappear : MonoBehaviour
    {
        private float m_CurAplha;
        private float m_Count;
        private bool m_IsEnd;
        private Character m_Unit;
        private float m_ChangeDelta;
        public float Duration = 1f;
        private bool m_StartToDisappear;
        private Action _disappearAction = null;
        private GameObject _floorGo = null;
        public void Init(Character unit = null,bool ispet = false)
        {
            m_Unit = unit;
            m_CurAplha = 1;
            m_Count = 0;
            m_IsEnd = false;
            // Alpha drops once per 0.05 s of battle time, about 20 steps a second. With Duration 1
            // each step is 0.05, and alpha goes under 0.1 after roughly 18 or 19 steps, close to
            // one second.
            m_ChangeDelta = 1f / (Duration * 20f);
            m_StartToDisappear = false;

            _floorGo = unit.gameObject.FindChildRecursive("floor", true);
        }


        public void StartDisappear(Action disappearAction)
        {
            this.m_StartToDisappear = true;
            m_Unit.ShaderControl.ChangeToTransparentShader();
            _disappearAction = disappearAction;

            if (_floorGo)
            {
                _floorGo.SetActive(false);
            }
        }

        void Update()
        {
            if (!m_StartToDisappear)
            {
                return;
            }
            bool hasUnit = GameObjectHelper.notNull(m_Unit);

            if (hasUnit)
            {
                if (!m_IsEnd)
                {
                    m_Count += battle.TimeHelper.GetSystemDeltaTime();
                    if (m_Count > 0.05f)
                    {
                        m_Count = 0f;

                        m_CurAplha -= m_ChangeDelta;
                        if (m_CurAplha < 0.1f)
                        {
                            m_IsEnd = true;
                        }

                        m_Unit.ShaderControl.SetAlpha(m_CurAplha);
                    }

                }
                else
                {
                    m_Unit.ShaderControl.ChangeToOriginShader();

                    if (_disappearAction != null)
                    {
                        _disappearAction();
                    }

                    // Clearing m_Unit makes later updates skip everything, so the shader restore
                    // and the callback each happen once.
                    m_Unit = null;
                }
            }
        }
    }
}
