/*
 * Plays a hit effect on the target immediately on construction, with no delay, and ticks the
 * resulting wrappers each frame afterwards. The wrapper is owned by the target, bound to the
 * configured hit point on it, and activated. Its own components are then prepared: a HitDataCache
 * receives the attacker and skill config, and each PrefabEvent on the object is re-activated.
 */
using CONFIG_battle;
using UnityEngine;

namespace battle
{
    public class EffectHit : BaseEffect
    {
        public EffectHit(Character attacker, Character target, CONFIG_battle.skillEffect skillCfgP)
        {
            this.m_owner = target;
            this.playAttackEffect(attacker, target, skillCfgP);
        }

        public override void OnUpdate()
        {
            for (int i = 0; i < this.m_effectObjectList.Count; i++)
            {
                this.m_effectObjectList[i].OnUpdate();
            }
        }

        private void playAttackEffect(Character attacker, Character target, CONFIG_battle.skillEffect skillEffectCfg)
        {
            // A dead or missing target and an empty hit effect name both leave the wrapper list
            // empty, so OnUpdate then does nothing.
            if ((target == null) || target.IsDie())
            {
                return;
            }
            string hitEffectName = skillEffectCfg.HitEffectName;
            string hitEffectPoint = skillEffectCfg.HitEffectPoint;
            if (string.IsNullOrEmpty(hitEffectName))
            {
                return;
            }
            GameObject item = EffectPrefabLoader.Load(attacker, skillEffectCfg.Id, hitEffectName);
            if (item == null)
            {
                Debug.LogError("[Bullet] playAttackEffect no attack Modle skillEffectCfg : " + skillEffectCfg.Id);
                return;
            }
            float durationP = skillEffectCfg.HiteffectDuration;
            this.m_effectObjectList.Add(new EffectObjectWraper(target, target, item, durationP, skillEffectCfg, 1f));
            EffectPrefabLoader.InitBindInfo(attacker, target, item, hitEffectPoint);
            item.SetActiveRecursively(true);
            EffectHelper.SetExtraScriptAttribute(this, item);
            HitDataCache component = item.GetComponent<HitDataCache>();
            if (component != null)
            {
                component.source = attacker;
                component.skillEffect = skillEffectCfg;
            }
            // GetComponents reads only the root object's components, not those of its children.
            PrefabEvent[] componentsInChildren = item.GetComponents<PrefabEvent>();
            for (int i = 0; i < componentsInChildren.Length; i++)
            {
                componentsInChildren[i].ReActive();
            }
        }
    }
}
