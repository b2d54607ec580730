/*
 * Turns the target into a summon model for the buff's duration. BuffValue "summonId|scale" is
 * split on enable. When scale is not 1, the unit's root transform is smooth-damped to that scale
 * over PreDuration, while UpdatePerFrame times the same span and then builds the new model once;
 * otherwise the model is built at once. Building saves the original model, components and skill
 * box, attaches the summon model, rebuilds the unit's data, swaps in the summon's skills and hides
 * the original. At loop end the root scales back, and OnDisable or BeenClear restores the saved
 * state, deletes the model from the battle pool and resumes the AI.
 */
using System;
using UnityEngine;
using battle;
using GameFramework;
using Object = System.Object;

namespace battle
{
    public class TransformBuff : BaseBuff
    {
        /// <summary>
        /// Snapshot of each piece that bornUnit replaces on the character, so that recoverUnit can
        /// put each one back.
        /// </summary>
        public class OriginInfo
        {
            public GameObject modelObj;
            public UnitInfo unitInfo;
            public SkillBox skillBox;
            public int modelId;
            public AnimatorControl animatorControl;
            public Animator animator;
            public ShaderControl shaderControl;
        }

        private string[] _args;
        private bool _isInTransformAnimation;
        public OriginInfo _originInfo;
        private GameObject _transformModelObject;
        private bool _startToScaleTransform;
        private Vector3 _targetScale;
        private Action _scaleFinishAction;
        /// <summary>
        /// True only while UpdatePerFrame is still timing the grow phase before createModel;
        /// _scaleTotalTime holds the elapsed time.
        /// </summary>
        private bool _canScale;
        private float _scaleTime;
        private float _scaleTotalTime;
        private Vector3 _scaleV = Vector3.zero;
        /// <summary>
        /// Set by OnLoopEnd; OnDisable does nothing before then, and _beenClear makes it skip after
        /// BeenClear has already restored the unit.
        /// </summary>
        private bool _canDisable;
        private bool _beenClear;

        public TransformBuff() { }

        protected override void OnEnable()
        {
            _args = m_BufferCfg.BuffValue.Split('|');
            UnitUIControl.ShowUnitControled(m_TargetUnit, m_BuffEffect.Name);
            initScaleInfo();
        }

        /// <summary>
        /// Forced removal path. It stops all scaling, snaps the root scale to one, restores the
        /// unit, deletes the model from the battle pool and resumes the AI at once. _beenClear
        /// keeps OnLoopEnd and OnDisable from repeating this work.
        /// </summary>
        protected override void BeenClear()
        {
            _beenClear = true;
            _startToScaleTransform = false;
            _isInTransformAnimation = false;
            _canScale = false;
            m_TargetUnit.transform.localScale = Vector3.one;
           
            recoverUnit();
            Pools.DeleteFromBattlePool(_transformModelObject);
            _transformModelObject = null;

            CharacterStatusPool.Instance.ResumeAI(m_TargetUnit);
        }


        private void initScaleInfo()
        {
            // A missing or non-numeric second value throws here. For example, "12|1.5" grows the
            // unit to 1.5 times its size over PreDuration and then swaps the model.
            float value = float.Parse(_args[1]);
            if (value != 1)
            {
                _startToScaleTransform = true;
                _targetScale = Vector3.one * value;
                _scaleTime = m_BuffEffect.PreDuration;
                _canScale = true;
                _scaleFinishAction = createModel;
            }
            else
            {
                _startToScaleTransform = false;
                _scaleTime = 0;
                createModel();
            }
        }


        private void createModel()
        {
            // A target that died before the grow phase ended is left untransformed, with
            // _originInfo still null, so recoverUnit returns early.
            if (m_TargetUnit.IsDie())
            {
                return;
            }
            saveOrginalInfo();
            bornUnit();
            _originInfo.modelObj.SetActive(false);
        }

        private void saveOrginalInfo()
        {
            _originInfo = new OriginInfo();
            _originInfo.modelObj = m_TargetUnit.ModelObject;
            _originInfo.unitInfo = m_TargetUnit.UnitInfo;
            _originInfo.animatorControl = m_TargetUnit.animatorControl;
            _originInfo.skillBox = m_TargetUnit.skillControl.GetSkillBox();
            _originInfo.modelId = m_TargetUnit.ModelId;
            _originInfo.animator = _originInfo.modelObj.GetComponent<Animator>();
            _originInfo.shaderControl = m_TargetUnit.ShaderControl;
           
        }

        private void bornUnit()
        {
            int summonId=0;
            // A non-numeric id leaves summonId at 0. The config key joins the id and the unit's
            // level, so id 7 at level 3 looks up "7_3".
            int.TryParse(_args[0],out summonId);
            Summon cfg = ICfgHelper<SummonHelper, Summon>.instance.GetCfg(summonId + "_" + m_TargetUnit.fightForceControl.Data.level);

            if (cfg == null)
            {
                Debug.LogError("[变形BUFF获取Summon表为空！，BuffValue填写ID错误]");
                return;
            }

            m_TargetUnit.ModelId = cfg.modeId;
            // Models are children named by their model id, so an existing child with that name is
            // reused instead of a new one being created from the pool.
            var oldModel = m_TargetUnit.transform.Find(m_TargetUnit.ModelId.ToString());
            if (oldModel != null)
            {
                _transformModelObject = oldModel.gameObject;
            }
            else
            {
                _transformModelObject = UnitModelLoader.Instance.CreateModelFromPool(m_TargetUnit.ModelId);
                _transformModelObject.transform.parent = m_TargetUnit.transform;
                _transformModelObject.transform.localPosition = Vector3.zero;
                _transformModelObject.transform.localRotation = Quaternion.identity;
                _transformModelObject.transform.localScale = Vector3.one;
            }

            reInitData(m_TargetUnit);
            replaceSkillBox(m_TargetUnit, cfg);
        }

        private void applyScale()
        {
            if (_startToScaleTransform)
            {
                _isInTransformAnimation = true;

                m_TargetUnit.transform.localScale = Vector3.SmoothDamp(m_TargetUnit.transform.localScale,
                    _targetScale, ref _scaleV, _scaleTime);

                if (m_TargetUnit.transform.localScale == _targetScale)
                {
                    _startToScaleTransform = false;
                    _isInTransformAnimation = false;
                }
            }
        }

        public override bool CanTurnToNextState()
        {
            if (m_BuffStep == BaseBuff.eBuffStep.PRE)
            {
                // While the root is still scaling toward its target, the PRE step is held; a scale
                // of 1 never sets the flag, so PRE can end immediately.
                return !_startToScaleTransform;
            }

            return base.CanTurnToNextState();
        }

        protected override void UpdatePreBuff()
        {
            applyScale();
        }

        protected override void UpdatePerFrame()
        {
            if (!_canScale)
            {
                return;
            }
            _scaleTotalTime += TimeHelper.GetSystemDeltaTime();
            // Fires createModel once when the elapsed time reaches PreDuration, and clears the
            // action so it cannot run twice.
            if (_scaleTotalTime >= _scaleTime && _scaleFinishAction != null)
            {
                _scaleTotalTime = 0f;
                _canScale = false;
                _scaleFinishAction();
                _scaleFinishAction = null;
            }
        }

        /// <summary>
        /// Runs on each END-step frame: the AI is paused again every frame while the unit shrinks
        /// back, and OnDisable or BeenClear resumes it.
        /// </summary>
        protected override void UpdateEndBuff()
        {
            //暂停AI
            CharacterStatusPool.Instance.PauseAI(m_TargetUnit);

            applyScale();
        }

        protected override void OnLoopEnd()
        {
            _scaleTime = m_BuffEffect.EndDuration;
            // With no EndDuration the root snaps back to normal size now, unless BeenClear has
            // already done so.
            if (_scaleTime > 0)
            {
                _startToScaleTransform = true;
                _targetScale = Vector3.one;
            }
            else if (!_beenClear)
            {
                m_TargetUnit.transform.localScale = Vector3.one;
            }

            _canDisable = true;
        }

        protected override void OnDisable()
        {
            if (!_canDisable || _beenClear)
            {
                return;
            }
            recoverUnit();
            Pools.DeleteFromBattlePool(_transformModelObject);
            _transformModelObject = null;

            //恢复AI
            CharacterStatusPool.Instance.ResumeAI(m_TargetUnit);
        }

        private void recoverUnit()
        {
            // Nothing to restore when createModel did not save the original; otherwise the
            // original model is shown before the fields are restored.
            if (_originInfo == null)
            {
                return;
            }
            _originInfo.modelObj.SetActive(true);
            m_TargetUnit.ModelId = _originInfo.modelId;
            m_TargetUnit.UnitInfo = _originInfo.unitInfo;
            m_TargetUnit.ShaderControl = _originInfo.shaderControl;
            m_TargetUnit.animatorControl = _originInfo.animatorControl;
            m_TargetUnit.skillControl.SetSkillBox(_originInfo.skillBox);
            m_TargetUnit.gameObject.GetComponent<BaseAI>().Reset();
            UnitModelLoader.Instance.CopyAnimatorProperty(m_TargetUnit.gameObject.GetComponent<Animator>(), _originInfo.animator, false);
            m_TargetUnit.animatorControl.GetAnimator().enabled = true;
        }

        /// <summary>
        /// Finds the newly attached model child, copies animator properties between the root's
        /// Animator and the model's, and builds new AnimatorControl, UnitInfo and ShaderControl
        /// objects for the unit.
        /// </summary>
        private void reInitData(Character unit)
        {
            var modelObj = unit.gameObject.transform.Find(unit.ModelId.ToString()).gameObject;
            var newAnimator = modelObj.GetComponent<Animator>();
            var origAnimator = unit.gameObject.GetComponent<Animator>();
            if (origAnimator != null && newAnimator != null)
            {
                UnitModelLoader.Instance.CopyAnimatorProperty(origAnimator, newAnimator, false);
                unit.animatorControl = new AnimatorControl(origAnimator, unit.transform, unit);
            }
            unit.UnitInfo = new UnitInfo(unit);
            unit.ShaderControl = new ShaderControl(unit.gameObject);
        }

        private void replaceSkillBox(Character unit, Summon summonCfg)
        {
            // The skill box is replaced with an empty one before the summon's skills are added,
            // and the AI is then reset.
            unit.skillControl.SetSkillBox(new SkillBox());
            SummonCreator.Instance.AddSkills(m_TargetUnit, unit, summonCfg);
            unit.gameObject.GetComponent<BaseAI>().Reset();
        }
    }
}
