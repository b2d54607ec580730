/*
 * Static entry points that wrap a trigger type and its args in a TriggerDataEvent and deliver it.
 * Sends that take a Character go only to that character's ListenerControl. Role-dead, start-fight,
 * dizzy/stun and team-damage events go to every player, then every monster, then every summon from
 * PlayerMgr. The order and types of the args are set by callers, and listeners cast them by
 * position.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    public class TriggerDataControl
    {

        public TriggerDataControl()
        {

        }

    

        //通知帧听器开始技能释放
        public static void SendSkillBeginReleaseEvent(Character unit, params object[] args)
        {
            // The params array is passed on as it is, so Args is the same array the caller built;
            // no listener copies it.
            TriggerDataEvent triggerDataEvent = new TriggerDataEvent(eTriggerDataType.SKILL_BEGAN_RELEASE, args);
            SendEvent(unit, triggerDataEvent);
        }

        public static void SendSkillHitEvent(Character unit, params object[] args)
        {
            TriggerDataEvent triggerDataEvent = new TriggerDataEvent(eTriggerDataType.SKILL_HIT, args);
            SendEvent(unit, triggerDataEvent);
        }

        public static void SendSkillDamageResultEvent(Character unit, params object[] args)
        {
            TriggerDataEvent triggerDataEvent = new TriggerDataEvent(eTriggerDataType.SKILL_DAMAGE_RESULT, args);
            SendEvent(unit, triggerDataEvent);
        }


        //通知帧听器结束技能释放
        public static void SendSkillEndReleaseEvent(Character unit, params object[] args)
        {
            TriggerDataEvent triggerDataEvent = new TriggerDataEvent(eTriggerDataType.SKILL_ENDED_RELEASE, args);

            SendEvent(unit, triggerDataEvent);
        }

        public static void SendIntervalTimeEvent(Character unit, params object[] args)
        {
            TriggerDataEvent triggerDataEvent = new TriggerDataEvent(eTriggerDataType.INTERVAL_TIME, args);

            SendEvent(unit, triggerDataEvent);
        }

        public static void SendHPChangeEvent(Character unit, params object[] args)
        {
            TriggerDataEvent triggerDataEvent = new TriggerDataEvent(eTriggerDataType.HP_CHANGE, args);

            SendEvent(unit, triggerDataEvent);
        }
        
        public static void SendAttackedEvent(Character unit, params object[] args)
        {
            TriggerDataEvent triggerDataEvent = new TriggerDataEvent(eTriggerDataType.ATTACKED, args);

            SendEvent(unit, triggerDataEvent);
        }


        //死亡事件
        public static void SendRoleDeadEvent(params object[] args)
        {
            // Broadcast sends reach every character's listeners, so each listener filters for
            // itself, for example StartFightTriggerBuffers checks that Args[0] is its owner.
            TriggerDataEvent triggerDataEvent = new TriggerDataEvent(eTriggerDataType.ROLE_DEAD, args);
            SendEvent(triggerDataEvent);
        }

        //出战事件
        public static void SendStartFightEvent(params object[] args)
        {
            TriggerDataEvent triggerDataEvent = new TriggerDataEvent(eTriggerDataType.START_FIGHT, args);
            SendEvent(triggerDataEvent);
        }

        public static void SendRoleDizzyOrStunOtherEvent(params object[] args)
        {
            TriggerDataEvent triggerDataEvent = new TriggerDataEvent(eTriggerDataType.ROLE_DIZZY_OR_STUN, args);
            SendEvent(triggerDataEvent);
        }

        public static void SendSkillKillTargetEvent(Character unit, params object[] args)
        {
            TriggerDataEvent triggerDataEvent = new TriggerDataEvent(eTriggerDataType.SKILL_KILL_TARGET, args);
            SendEvent(unit, triggerDataEvent);
        }

        public static void SendTeamDamageChange(params object[] args)
        {
            TriggerDataEvent triggerDataEvent = new TriggerDataEvent(eTriggerDataType.TEAM_DAMAGE_CHANGE, args);
            SendEvent(triggerDataEvent);
        }
         

        /// <summary>
        /// Lists are fetched from PlayerMgr at each send, so characters added before the call
        /// receive the event.
        /// </summary>
        private static void SendEvent(TriggerDataEvent dataEvent)
        {
            SendEventWithList(PlayerMgr.Instance.GetPlayerList(), dataEvent);
            SendEventWithList(PlayerMgr.Instance.GetMonsterList(), dataEvent);
            SendEventWithList(PlayerMgr.Instance.GetSummonList(), dataEvent);
        }

        /// <summary>
        /// The unit must be non-null and have a listenerControl.
        /// </summary>
        private static void SendEvent(Character unit, TriggerDataEvent dataEvent)    
        {
            unit.listenerControl.Handler(dataEvent);
        }

        private static void SendEventWithList(List<Character> list, TriggerDataEvent dataEvent)
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].listenerControl.Handler(dataEvent);
            }
        }

    }

    /// <summary>
    /// Event payload: a trigger type plus a positional argument array shared by every listener that
    /// receives it.
    /// </summary>
    public class TriggerDataEvent
    {
        private eTriggerDataType _type;
        private object[] _args;

        /// <summary>
        /// Passing an existing object[] as args stores that array itself rather than wrapping it in
        /// a new one.
        /// </summary>
        public TriggerDataEvent(eTriggerDataType type, params object[] args)
        {
            _type = type;
            _args = args;
        }

        public eTriggerDataType Type
        {
            get
            {
                return _type;
            }
        }

        /// <summary>
        /// Returns the stored array itself, so any change a listener makes to an element is seen by
        /// the listeners after it.
        /// </summary>
        public object[] Args
        {
            get
            {
                return _args;
            }
        }
    }
}
