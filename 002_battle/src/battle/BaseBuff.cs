/*
 * Runs one buff on a target character as a timed sequence of phases: DELAY, PRE, LOOP and END,
 * with NONE meaning finished or stopped. Init sets up the state and enters DELAY or PRE at once.
 * The owner then calls OnUpdate each frame, which advances the phase timer and switches phase once
 * the duration has passed, then runs the current phase's hook and UpdatePerFrame. Each phase
 * change returns the previous effect object to the battle pool and loads and binds the next one.
 * Subclasses add behaviour through the empty virtual hooks, and stacking, refresh, forced ending
 * and clearing come from outside through AddingOverlapping, ResetTime, DisableBuffer and
 * ClearBuffer.
 */
using GameFramework;
using UnityEngine;

namespace battle
{
    /// <summary>
    ///     基础Buff
    /// </summary>
    public class BaseBuff
    {
        /// <summary>
        /// NONE is the state before Init and after END completes or OnDestroy runs; the timer and
        /// phase hooks do nothing in it.
        /// </summary>
        public enum eBuffStep
        {
            NONE = -1,

            DELAY = 0,
            PRE,
            LOOP,
            END
        }


        protected Character m_Grantor; //! 谁施放技能
        protected Character m_TargetUnit; //筛选出的目标
        protected int m_Level; //! 技能参数

        protected BufferCfg m_BufferCfg;	//! 配置数据
        protected BufferEffect m_BuffEffect;	// 特效数据

        protected eBuffType m_BufferType; //! BUFF黑白名单类型

        /// <summary>
        /// Stack count, set to 1 by Init; RemoveOverlapping never takes it below 1.
        /// </summary>
        protected int m_AddingOverlappingCount;

        protected eBuffStep m_BuffStep = eBuffStep.NONE; //! 技能数据

        private GameObject m_PreBuffer; //! 前段Buff特效对象
        private GameObject m_LoopBuffer; //! 循环Buff特效对象
        private GameObject m_EndBuffer; //! 结束Buff特效对象


        /// <summary>
        /// Length of the current phase, set by each Play method; the phase ends once m_Count
        /// exceeds it.
        /// </summary>
        private float m_Duration; //! 当前阶段预执行时间
        /// <summary>
        /// Time spent in the current phase, reset to 0 on every phase change and by ResetTime.
        /// </summary>
        private float m_Count; //! 计时器
        /// <summary>
        /// Time since the last repeated OnTriggerInLoop, reset to 0 only in Init and after each
        /// repeat.
        /// </summary>
        private float m_LoopTickCount;
        private bool m_LoopTriggered; //! 进入循环阶段后是否已触发
        private bool m_IsInvalid; //! 判断Buff是否可释放
        /// <summary>
        /// Cleared by a negative LoopDuration, which stops the timer so the buff stays in LOOP
        /// until DisableBuffer sets it again.
        /// </summary>
        private bool m_IsAutoExpire; //! 时间领完时，是否自动Destroy 


        /// <summary>
        /// Must run before OnUpdate. It resets the counters and the stack count and then enters the
        /// first phase immediately, so OnEnable may already run inside Init.
        /// </summary>
        public void Init(Character grantor, Character target, BufferCfg cfg, BufferEffect effect, int level, eBuffType type)
        {
            m_IsInvalid = false;
            m_BufferCfg = cfg;
            m_BuffEffect = effect;
            m_TargetUnit = target;
            m_Grantor = grantor;
            m_Count = 0;
            m_LoopTickCount = 0;
            m_IsAutoExpire = true;

            m_Level = level;
            m_BufferType = type;
            m_AddingOverlappingCount = 1;


            OnStart();
        }

        public eBuffType GetBuffType()
        {
            return m_BufferType;
        }

        private void OnStart()
        {
            // 如果有延迟，播放延迟特效;
            // 如果没有，播放开始特效
            if (m_BufferCfg.DelayTime > 0)
            {
                // With a delay, OnEnable waits until CheckNextStep leaves DELAY, and no effect
                // object is loaded for this phase.
                m_BuffStep = eBuffStep.DELAY;
                this.PlayDelayBuffer();
            }
            else
            {
                m_BuffStep = eBuffStep.PRE;
                OnEnable();
                this.PlayPreBuffer();
            }
        }

        public BufferCfg GetBufferCfg()
        {
            return m_BufferCfg;
        }

        protected void PlayDelayBuffer()
        {
            m_Duration = m_BufferCfg.DelayTime;
        }

        protected void PlayPreBuffer()
        {
            // PRE and END take their lengths from the effect data, while DELAY and LOOP take
            // theirs from the buff config.
            m_Duration = m_BuffEffect.PreDuration;

            m_PreBuffer = BuffUtil.LoadBuffer(m_BuffEffect.PreEffectId);

            // A missing effect only skips binding; the phase duration set above still applies.
            if (m_PreBuffer == null)
            {
                return;
            }

            BindBuff(m_PreBuffer, m_BuffEffect.PreBindPoint);
        }

        protected void PlayLoopBuffer()
        {
            m_Duration = m_BufferCfg.LoopDuration;
            // A negative LoopDuration makes the buff permanent: CheckNextStep stops counting, so
            // the buff leaves LOOP only through DisableBuffer.
            if (m_Duration < 0)
            {
                m_IsAutoExpire = false;
            }

            m_LoopBuffer = BuffUtil.LoadBuffer(m_BuffEffect.LoopEffectId);

            if (m_LoopBuffer == null)
            {
                return;
            }

            BindBuff(m_LoopBuffer, m_BuffEffect.LoopBindPoint);
        }

        protected void PlayEndBuffer()
        {
            m_Duration = m_BuffEffect.EndDuration;

            m_EndBuffer = BuffUtil.LoadBuffer(m_BuffEffect.EndEffectId);

            if (m_EndBuffer == null)
            {
                return;
            }

            BindBuff(m_EndBuffer, m_BuffEffect.EndBindPoint);
        }

        /// <summary>
        ///     绑定Buff
        /// </summary>
        /// <param name="buff"></param>
        /// <param name="bindName"></param>
        private void BindBuff(GameObject buff, string bindName)
        {
            // An effect carrying FxBindInfo binds itself using its own bindpoint field rather than
            // bindName; the last argument tells it whether the target is in the red camp.
            var bind = buff.GetComponent<FxBindInfo>();
            if (bind != null)
            {
                Transform bindPoint = null;
                if (m_TargetUnit.UnitInfo != null)
                {
                    bindPoint = m_TargetUnit.UnitInfo.FindBoneByName(bind.bindpoint);
                }
                bind.Init(m_TargetUnit.transform, bindPoint, m_TargetUnit.m_playerCamp == BattleCommon.ePlayerCamp.BPC_RED);
            }
            else
            {
                Transform bindPoint = null;
                if (m_TargetUnit.UnitInfo != null)
                {
                    bindPoint = m_TargetUnit.UnitInfo.FindBoneByName(bindName);
                }
                // Without FxBindInfo, the effect goes under the named bone if one is found,
                // otherwise under the unit's root. Its local position, rotation and scale are then
                // reset so it sits exactly on that parent.
                if (bindPoint != null && buff != null)
                {
                    buff.transform.parent = bindPoint.transform;
                }
                else
                {
                    buff.transform.forward = m_TargetUnit.transform.forward;
                    buff.transform.parent = m_TargetUnit.transform;
                }
                buff.transform.localPosition = new Vector3(0, 0, 0);
                buff.transform.localEulerAngles = new Vector3(0, 0, 0);
                buff.transform.localScale = new Vector3(1, 1, 1);
            }
        }

        protected virtual void OnLoopStart()
        {
        }

        protected virtual void UpdatePreBuff()
        {
        }

        protected virtual void UpdateLoopBuff()
        {
        }

        protected virtual void UpdateEndBuff()
        {
        }

        protected virtual void UpdatePerFrame()
        {
        }

        /// <summary>
        ///     子类重写
        /// </summary>
        public virtual void OnTriggerInLoop()
        {
        }


        /// <summary>
        /// Fires once on entering LOOP, then every LoopTick seconds; a
        /// LoopTick of 0 or less gives only the first fire.
        /// </summary>
        private void RunForTrigger()
        {
            if (!m_LoopTriggered)
            {
                // Cleared only when PRE moves to LOOP, so going back to LOOP through ResetTime
                // does not fire the first trigger again.
                m_LoopTriggered = true;
                OnTriggerInLoop();
            }

            if (m_BufferCfg.LoopTick <= 0)
                return;

            m_LoopTickCount += TimeHelper.GetSystemDeltaTime();
            // Strict comparison with leftover time dropped. Example with LoopTick 1 and 0.4 s
            // frames: the counter reads 0.4, 0.8, then 1.2, fires on that third frame and restarts
            // at 0.
            if (m_LoopTickCount > m_BufferCfg.LoopTick)
            {
                m_LoopTickCount = 0;
                OnTriggerInLoop();
            }
        }

        /// <summary>
        ///     BUFF 的状态阶段检测
        /// </summary>
        private void CheckNextStep()
        {
            if (m_BuffStep == eBuffStep.NONE)
                return;

            if (!m_IsAutoExpire)
                return;


            m_Count += TimeHelper.GetSystemDeltaTime();

            // At most one phase step per call, so even a zero-length phase lasts one frame: with
            // PreDuration 0, the first positive delta ends PRE.
            if (CanTurnToNextState())
            {
                // Resets the timer so that the entering phase starts from 0.
                m_Count = 0f;

                switch (m_BuffStep)
                {
                    case eBuffStep.DELAY:

                        m_BuffStep = eBuffStep.PRE;
                        // OnEnable runs before the PRE effect loads, both here and in OnStart.
                        OnEnable();
                        PlayPreBuffer();

                        break;
                    case eBuffStep.PRE:

                        m_BuffStep = eBuffStep.LOOP;
                        // Because UpdateStep runs right after this method in OnUpdate, the first
                        // OnTriggerInLoop fires on the same frame LOOP is entered.
                        m_LoopTriggered = false;
                        if (m_PreBuffer != null)
                            Pools.DeleteFromBattlePool(m_PreBuffer);

                        OnLoopStart();
                        PlayLoopBuffer();
                        break;
                    case eBuffStep.LOOP:

                        if (m_LoopBuffer != null)
                            Pools.DeleteFromBattlePool(m_LoopBuffer);

                        m_BuffStep = eBuffStep.END;
                        // Only this timed path calls OnLoopEnd; DisableBuffer moves to END without
                        // it.
                        OnLoopEnd();
                        PlayEndBuffer();
                        break;
                    case eBuffStep.END:

                        if (m_EndBuffer != null)
                            Pools.DeleteFromBattlePool(m_EndBuffer);

                        m_BuffStep = eBuffStep.NONE;
                        // This case is reached only with auto-expire set, so the buff is always
                        // marked invalid here and OnDisable runs once.
                        if (m_IsAutoExpire)
                        {
                            m_IsInvalid = true;
                            OnDisable();
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        ///     根据不同状态调用各种方法
        /// </summary>
        private void UpdateStep()
        {
            // DELAY and NONE have no per-frame hook.
            switch (m_BuffStep)
            {
                case eBuffStep.PRE:
                    UpdatePreBuff();
                    break;

                case eBuffStep.LOOP:
                    UpdateLoopBuff();
                    RunForTrigger();
                    break;

                case eBuffStep.END:
                    UpdateEndBuff();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        ///     检测阶段状态是否结束
        /// </summary>
        /// <returns>结束返回True</returns>
        public virtual bool CanTurnToNextState()
        {
            // Example with a 2 s phase and 0.5 s frames: m_Count reaches 2.0 on the fourth frame,
            // which is not greater, so the switch happens on the fifth. An override can end a
            // phase on its own condition, and the timer still resets whenever it returns true.
            if (m_Count > m_Duration)
                return true;

            return false;
        }

        public void OnUpdate()
        {
            // The phase switch comes first, so the new phase's hook and trigger run in the same
            // frame as the switch.
            CheckNextStep();
            UpdateStep();
            this.UpdatePerFrame();
        }

        /// <summary>
        ///     子类重写
        /// </summary>
        protected virtual void OnEnable()
        {
        }

        /// <summary>
        ///     子类重写
        /// </summary>
        protected virtual void OnLoopEnd()
        {
        }

        /// <summary>
        ///     子类重写
        /// </summary>
        protected virtual void OnDisable()
        {
        }

        protected virtual void OnOverlappingChangeEvent()
        {
        }

        protected virtual void BeenClear()
        {
        }

        /// <summary>
        ///     销毁
        /// </summary>
        public void OnDestroy()
        {
            // Moving to NONE stops all timing and hooks; the effects go back to the pool without
            // OnDisable being called.
            m_BuffStep = eBuffStep.NONE;
            // Uses Unity's object truth test, so an effect that has already been destroyed is
            // skipped.
            if (m_EndBuffer)
            {
                Pools.DeleteFromBattlePool(m_EndBuffer);
            }
            if (m_LoopBuffer)
            {
                Pools.DeleteFromBattlePool(m_LoopBuffer);
            }
            if (m_PreBuffer)
            {
                Pools.DeleteFromBattlePool(m_PreBuffer);
            }
        }

        public void DisableBuffer()
        {
            // Ignored once END is reached or the buff has expired.
            if (m_BuffStep == eBuffStep.END || m_IsInvalid)
                return;

            // Setting auto-expire again lets even a permanent buff run through END to NONE; the
            // END effect starts without OnLoopEnd.
            m_IsAutoExpire = true;
            m_BuffStep = eBuffStep.END;
            if (m_PreBuffer != null)
                Pools.DeleteFromBattlePool(m_PreBuffer);

            if (m_LoopBuffer != null)
                Pools.DeleteFromBattlePool(m_LoopBuffer);

            PlayEndBuffer();
        }

        public void ClearBuffer()
        {
            // Only notifies the subclass through BeenClear; the phase and the effects are left as
            // they are.
            if (m_BuffStep == eBuffStep.END || m_IsInvalid)
                return;

            this.BeenClear();
        }

        public bool IsInvalid()
        {
            if (m_IsInvalid)
                return true;

            return false;
        }

        /// <summary>
        ///     Buff溢出
        /// </summary>
        public void ResetTime()
        {
            // In LOOP, restarting the timer grants a full LoopDuration again: a 5 s loop refreshed
            // at 3 s lasts 8 s in total. DELAY and PRE are not affected.
            if (m_BuffStep == eBuffStep.LOOP)
            {
                m_Count = 0;
            }
            else if (m_BuffStep == eBuffStep.END)
            {
                // From END, the buff returns to LOOP, reloading the loop effect and calling
                // OnLoopStart again.
                if (m_EndBuffer != null)
                    Pools.DeleteFromBattlePool(m_EndBuffer);

                m_Count = 0;
                m_BuffStep = eBuffStep.LOOP;
                OnLoopStart();
                PlayLoopBuffer();
            }
        }

        public void AddingOverlapping(bool isMax)
        {
            // At the stack limit the count stays the same, but the duration is still refreshed
            // through ResetTime.
            if (!isMax)
            {
                m_AddingOverlappingCount += 1;
                OnOverlappingChangeEvent();
            }
            this.ResetTime();
        }

        public void RemoveOverlapping()
        {
            // The last stack is never removed here; ending the buff needs DisableBuffer or expiry.
            if (m_AddingOverlappingCount <= 1)
            {
                return;
            }

            m_AddingOverlappingCount -= 1;
            OnOverlappingChangeEvent();
        }

        public int GetAddingOverlappingCount()
        {
            return m_AddingOverlappingCount;
        }
    }
}
