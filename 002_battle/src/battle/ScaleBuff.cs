/*
 * Scales the target's model child, found by using its model id as the child name, to BuffValue
 * times normal size. In the PRE step it smooth-damps toward that scale over PreDuration and holds
 * the step until done. At loop end the target becomes normal size over EndDuration, animated in
 * the END step, and OnDisable sets the model to the current target scale.
 */
using UnityEngine;

namespace battle
{
    public class ScaleBuff : BaseBuff
    {
        private bool _isInTransformAnimation;
        private GameObject _transformModelObject;
        private bool _startToScaleTransform;
        private Vector3 _targetScale;
        private float _scaleTime;
        /// <summary>
        /// Velocity that SmoothDamp carries across frames through ref.
        /// </summary>
        private Vector3 _scaleV = Vector3.zero;

        public ScaleBuff()
        {
        }

        protected override void OnEnable()
        {
            Init();
        }


        protected override void OnDisable()
        {
            _transformModelObject.transform.localScale = _targetScale;
        }

        private void Init()
        {
            _transformModelObject = m_TargetUnit.transform.Find(m_TargetUnit.ModelId.ToString()).gameObject;
           float value= float.Parse(m_BufferCfg.BuffValue);
           // A factor of exactly 1 starts no animation, so CanTurnToNextState lets the PRE step
           // end at once.
           if (value != 1)
           {
               _startToScaleTransform = true;
              _targetScale = Vector3.one * value;
               _scaleTime = m_BuffEffect.PreDuration;
           }
           else
           {
               _startToScaleTransform = false;
               _scaleTime = 0;
               _targetScale = Vector3.one;
           }
        }

        private void applyScale()
        {
            if (_startToScaleTransform)
            {
                _isInTransformAnimation = true;

                _transformModelObject.transform.localScale = Vector3.SmoothDamp(
                    _transformModelObject.transform.localScale, _targetScale, ref _scaleV, _scaleTime);
                // Unity's Vector3 equality is approximate, so SmoothDamp counts as finished once
                // it is within tolerance of the target. That clears the flag that holds the PRE
                // step.
                if (_transformModelObject.transform.localScale == _targetScale)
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
                return !_startToScaleTransform;
            }

            return base.CanTurnToNextState();
        }

        protected override void UpdatePreBuff()
        {
            applyScale();
        }

        protected override void UpdateEndBuff()
        {
            applyScale();
        }

        protected override void OnLoopEnd()
        {
            _scaleTime = m_BuffEffect.EndDuration;
            _targetScale = Vector3.one;
            // With no end duration the model stays scaled until OnDisable snaps it back to normal size.
            if (_scaleTime > 0)
            {
                _startToScaleTransform = true;
            }
        }
    }
}
