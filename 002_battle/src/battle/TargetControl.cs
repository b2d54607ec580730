/*
 * Tracks a unit's current target and turns the unit toward it. The facing captured from the unit
 * is the fallback when there is no target, when there are several targets, or when the target
 * stands at the unit's exact position. Before answering, HasTarget replaces a dead or unattackable
 * target with the nearest one in view range.
 */
using UnityEngine;
using System.Collections.Generic;

namespace battle
{
    public class TargetControl
    {
        private Character _origin;
        private Character _target;
        private Vector3 _originForward;

        public TargetControl(Character origin)
        {
            this._origin = origin;
            this._originForward = _origin.transform.forward;
        }

        public void SetTarget(Character target)
        {
            this._target = target;
        }

        public Character GetTarget()
        {
            return _target;
        }

        public void SetOriginForward(Character origin)
        {
            this._originForward = origin.transform.forward;
        }

        public bool HasTarget()
        {
            // Character is a Unity component, so this test is also false for a destroyed target.
            if (!_target)
            {
                return false;
            }

            // 寻找最近目标
            if (_target.IsDie() || !CharacterStatusPool.Instance.IsAttackable(_target))
            {
                // The field is overwritten even when the search finds nothing, which leaves it
                // empty.
                _target = UnitTargetSelector.FindViewRangeNearestTarget(this._origin, null);
                if (!_target)
                {
                    return false;
                }

                if (_target.IsDie() || !CharacterStatusPool.Instance.IsAttackable(_target))
                {
                    return false;
                }
            }

            return true;
        }

        public bool FaceTarget(SkillCfgWraper wraper)
        {
            List<Character> roleList = SkillEffectTargetSelector.Instance.FindSkillTargetList(this._origin, wraper.GetEffectCfg(), this._target);
            if (roleList != null && roleList.Count > 0)
            {
                // 对多个目标时，朝向就没有意义了，直接使用原始朝向
                if (roleList.Count > 1)
                {
                    _origin.transform.forward = _originForward;
                }
                else
                {
                    FaceTarget(roleList[0].transform.position);
                }
            }
            else
            {
                _origin.transform.forward = this._originForward;
            }
            return true;
        }

        public void FaceTarget(Vector3 targetPos)
        {
            // A target at the unit's own position restores the stored facing.
            if (targetPos == this._origin.transform.position)
            {
                _origin.transform.forward = this._originForward;
                return;
            }
            // Height is dropped so the unit turns only horizontally. Example: from (0,0,0) toward
            // (3,5,4) the direction is (3,0,4), which normalises to (0.6,0,0.8).
            Vector3 temp = targetPos - this._origin.transform.position;
            temp.y = 0.0f;
            // A target straight above or below gives a zero direction, and the current facing is
            // kept.
            if (temp == Vector3.zero)
            {
                return;
            }
            _origin.transform.forward = temp.normalized;
        }

        /// <summary>
        /// Restores the stored facing only while a target still exists, and reports whether it did
        /// so.
        /// </summary>
        public bool FaceForward()
        {
            if (!HasTarget())
            {
                return false;
            }
            _origin.transform.forward = _originForward;
            return true;
        }
    }
}
