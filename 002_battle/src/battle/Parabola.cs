/*
 * Flies an effect on an arc toward the target's end point, then applies the hit only if the target
 * has not drifted far along x. The constructor binds the start, fixes the end point, distance and
 * total time, and captures the bullet target list. Each OnUpdate aims at the end point, tilts
 * upward by an amount that shrinks as the effect closes in, and steps forward. After the total
 * time it checks the hit and fires FlyCallback once.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    public class Parabola : BaseFlyController
    {
        private Character _attacker;
        private Character _target;
        private SkillCfgWraper _skillCfgWraper;
        private Transform _flyObject;
        private Vector3 _originTargetPos;
        private Vector3 _targetPos;
        private float _delta;
        private float _totalTime;
        private float _flySpeed;
        private float _distanceToTarget;
        private int _angle;
        private bool _isFinish;
        private List<Character> _targetList = new List<Character>();

        public Parabola(GameObject flyObject, Character owner, Character attacker, Character target, SkillCfgWraper skillCfgWraper, CallbackDelegate flyCallBack)
        {
            _target = target;
            _attacker = attacker;
            _skillCfgWraper = skillCfgWraper;

            var skillCfg = skillCfgWraper.GetEffectCfg();

            EffectPrefabLoader.InitFlyBindInfo(attacker, flyObject, skillCfg.EffectFlyStartPoint);
            _flyObject = flyObject.transform;
            _originTargetPos = _target.transform.position;
            
            _targetPos = FlyEffectHelper.GetEndPostion(target, skillCfg, _flyObject.transform.position);
            _distanceToTarget = Vector3.Distance(_flyObject.transform.position, _targetPos);

            // A positive speed takes priority; otherwise the fly time sets the speed, so distance
            // 10 over time 2 gives 5. If neither is positive, both stay 0 and the effect ends on
            // its second update without moving.
            if (skillCfg.EffectFlySpeed > 0)
            {
                _flySpeed = skillCfg.EffectFlySpeed;
                _totalTime = _distanceToTarget / skillCfg.EffectFlySpeed;
            }
            else if(skillCfg.EffectFlyTime > 0)
            {
                _totalTime = skillCfg.EffectFlyTime;
                _flySpeed = _distanceToTarget / _totalTime;
            }
            _angle = skillCfg.EffectFlyAngle;
            _targetList = SkillBulletTargetSelector.Instance.FindBulletTargetList(skillCfg, attacker, target);

            // Wrapping the callback sets _isFinish, so any call of FlyCallback also stops
            // OnUpdate.
            FlyCallback = () =>
                          {
                              _isFinish = true;
                              flyCallBack();
                          };
        }

        private void initBullet(GameObject flyObject, Character attackerP, Character targetP, SkillCfgWraper skillCfgWraperP)
        {
            m_Bullet = flyObject.GetComponent<Bullet>();
            if (m_Bullet == null)
            {
                m_Bullet = flyObject.AddComponent<Bullet>();
            }
            m_Bullet.Init(attackerP, targetP, skillCfgWraperP, SkillBulletTargetSelector.Instance.FindBulletTargetList(skillCfgWraperP.GetEffectCfg(),attackerP,targetP));
        }

        public override void OnUpdate()
        {
            if (_isFinish)
                return;
            if (_delta <= _totalTime)
            {
                _delta += TimeHelper.GetSystemDeltaTime();
                _flyObject.LookAt(_targetPos);
                // Tilt is the remaining fraction of the distance times the angle; angle 30 with 5
                // of 10 units left gives 15. It is clamped to 42 and applied as a negative x
                // rotation, which pitches the forward axis up, so the arc flattens on approach.
                float rate = Mathf.Min(1.0f, Vector3.Distance(_flyObject.position, _targetPos) / _distanceToTarget) * _angle;
                _flyObject.rotation *= Quaternion.Euler(Mathf.Clamp(-rate, -42, 42), 0, 0);

                var distance = Vector3.Distance(_flyObject.position, _targetPos);
                // The step is capped at the remaining distance so one frame cannot pass the end
                // point; movement uses Time.deltaTime while the timer uses TimeHelper.
                _flyObject.Translate(Vector3.forward * Mathf.Min((_flySpeed * Time.deltaTime), distance));
            }
            else
            {
                _isFinish = true;
                // Damage is applied only when the check passes, but FlyCallback runs either way.
                if (checkHitting())
                {
                    Finish();
                }
                FlyCallback();
            }
        }

        private bool checkHitting()
        {
            // Compares only the x drift of the target's root since launch with 60% of its volume
            // radius, so a radius of 1 allows a drift of 0.6.
            var distance = Mathf.Abs(_originTargetPos.x - _target.transform.position.x);
            if (distance <= _target.fightForceControl.Data.volumeRadius * 0.6f)
            {
                return true;
            }
            return false;
        }

        private void Finish()
        {
            // Uses the target list captured at launch.
            BulletUtil.HitResult(_attacker,_skillCfgWraper,_targetList);
        }
    }
}
