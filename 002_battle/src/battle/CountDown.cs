/*
 * Straight-line flying effect that hits when a timed flight ends. The constructor places the
 * object at its start bind point, aims it at the end position, derives speed and total time from
 * the config, and picks the target list up front. OnUpdate then moves the object along that fixed
 * direction each frame until the elapsed time reaches the total. It then applies the hit to the
 * stored targets once and fires the callback, which marks the flight finished.
 */
using System.Collections.Generic;
using UnityEngine;
using CONFIG_battle;

namespace battle
{
    /// <summary>
    /// 倒计时后子弹触发
    /// </summary>
    public class CountDown : BaseFlyController
    {
        float _delta;
        float _totalTime;
        bool _isFinish;
        Character _attacker;
        SkillCfgWraper _skillCfgWraper;
        GameObject _flyObject;
        Vector3 _flyObjectOriginPos;
        Vector3 _flyDirection;
        float _flySpeed;
        List<Character> _targetList = new List<Character>();

        public CountDown(GameObject flyObject, Character owner, Character attacker, Character target, SkillCfgWraper skillCfgWraper, CallbackDelegate flyCallBack)
        {
            _flyObject = flyObject;
            _attacker = attacker;
            _skillCfgWraper = skillCfgWraper;
            skillEffect skillCfg = skillCfgWraper.GetEffectCfg();
            EffectPrefabLoader.InitFlyBindInfo(attacker, _flyObject, skillCfg.EffectFlyStartPoint);
            Vector3 targetPoint = FlyEffectHelper.GetEndPostion(target, skillCfg, _flyObject.transform.position);
            _flyObjectOriginPos = _flyObject.transform.position;
            _flyDirection = (targetPoint - _flyObjectOriginPos).normalized;
            _flyObject.transform.forward = _flyDirection.normalized;
            float distance = Vector3.Distance(_flyObject.transform.position, targetPoint);

            // Speed wins over time when both are set. For example, distance 10 at speed 5 gives 2
            // s, while time 0.5 alone gives speed 20. With neither positive both stay 0, so the
            // first update finishes at once.
            if (skillCfg.EffectFlySpeed > 0)
            {
                _flySpeed = (float)skillCfg.EffectFlySpeed;
                _totalTime = distance / skillCfg.EffectFlySpeed;
            }
            else if (skillCfg.EffectFlyTime > 0)
            {
                _totalTime = skillCfg.EffectFlyTime;
                _flySpeed = distance / _totalTime;
            }
            _targetList = SkillBulletTargetSelector.Instance.FindBulletTargetList(skillCfg, attacker, target);
            FlyCallback = () =>
            {
                _isFinish = true;
                flyCallBack();
            };
        }

        public override void OnUpdate()
        {
            if (_isFinish)
            {
                return;
            }

            if (_delta < _totalTime)
            {
                _delta += TimeHelper.GetSystemDeltaTime();
                // Position is recomputed from the origin rather than stepped. The last frame can
                // pass slightly beyond the target because _delta may exceed _totalTime.
                _flyObject.transform.position = _flyObjectOriginPos + _flyDirection * _delta * _flySpeed;
            }
            else
            {
                _isFinish = true;
                Finish();
                FlyCallback();
            }
        }

        void Finish()
        {
            BulletUtil.HitResult(_attacker, _skillCfgWraper, _targetList);
        }
    }
}
