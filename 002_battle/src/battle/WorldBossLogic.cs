/*
 * Per-battle singleton from BattleSingletonPool that feeds the world boss view with team damage
 * and reports damage growth to the server on a timer. The constructor registers the timer and
 * every event handler: damage value and count events refresh the view, WBDataHolder updates apply
 * the gap between local and server boss life as damage, and IN_BATTLE and EXIT_BATTLE start and
 * remove the timer. ShowView must run before any damage event arrives, since the handlers use
 * _battleView. The boss is captured once, at construction.
 */
using System;
using UnityEngine;
using GameFramework;
using ProtoBuf;
using UIEventSystem;
using LuaInterface;

namespace battle
{
    public class WorldBossLogic : ITimerBehaviour
    {
        private WorldBossBattleView _battleView;
        /// <summary>
        /// Team damage total already confirmed by a server reply; each request sends only the
        /// growth above it.
        /// </summary>
        private long _oldDamageValue;
        private bool _damageRequestPending;
        private System.Action _cancleAction;
        private Character _boss;
        private GameFramework.TimerInfo m_TimeInfo;

        public static WorldBossLogic Instance
        {
            get
            {
                return BattleSingletonPool.Get<WorldBossLogic>();
            }
        }

        /// <summary>
        /// The timer is added already running.
        /// </summary>
        public WorldBossLogic()
        {
            InitEvent();
            BattleEventRegisterControl.Register(eTeamTotalDamageEvent.UPDATE_VALUE.ToString(), handleUpdateValueEvent);
            BattleEventRegisterControl.Register(eTeamTotalDamageEvent.UPDATE_COUNT.ToString(), handleUpdateCountEvent);
            BattleEventRegisterControl.Register(WBDataHolder.eWorldBossDataholder.Data_Update.ToString(), handleDataUpdate);
            BattleEventRegisterControl.Register(BattleEvent.IN_BATTLE.ToString(), (string arg1, object arg2) =>
            {
                m_TimeInfo.stop = false;
            });
            BattleEventRegisterControl.Register(BattleEvent.EXIT_BATTLE.ToString(), (string arg1, object arg2) =>
            {
                m_TimeInfo.stop = true;
                TimerManager.Instance.RemoveTimerEvent(m_TimeInfo);
                m_TimeInfo = null;
                _cancleAction = _cancleAction.DoOnceNull();
            });
            _boss = PlayerMgr.Instance.GetBoss();
        }

        public IBattleView ShowView()
        {
            _battleView = WorldBossBattleView.ShowView();
            return _battleView;
        }

        private void handleUpdateValueEvent(string type, object arg)
        {
            _battleView.UpdateDamageValue(DamageStatistics.Instance.GetOutTeamTotalDamage());
        }

        private void handleUpdateCountEvent(string type, object arg)
        {
            _battleView.UpdateBufferValue((int)arg);
        }

        /// <summary>
        /// Applies the difference between the local and server boss life: a local life of 10000
        /// against a server life of 8000 deals 2000. If the server value is higher, the negative
        /// difference is passed as is.
        /// </summary>
        private void handleDataUpdate(string type, object arg)
        {
            long a = WBDataHolder.Instance.Get().CurLife;
            long b = _boss.fightForceControl.Data.curLife - a;
            DamageModeControl.GetMode().OnDamage(_boss, b, false);
        }


        #region ---伤害统计

        public void InitEvent()
        {
            m_TimeInfo = new GameFramework.TimerInfo(this, 1f, 0f, false);
            m_TimeInfo.stop = false;
            GameFramework.TimerManager.Instance.AddTimerEvent(m_TimeInfo);
        }

        /// <summary>
        /// Totals are captured when the request is sent: with 5000 confirmed and 7200 now, the
        /// request sends 2200, and the reply moves the baseline to 7200. Damage dealt while the
        /// request is pending goes into the next delta.
        /// </summary>
        public void TimerUpdate()
        {
            long totalDamage = DamageStatistics.Instance.GetOutTeamTotalDamage();
            long changeValue = totalDamage - _oldDamageValue;
            if (changeValue <= 0 || _damageRequestPending)
            {
                return;
            }
            WorldBoss.CommonReqMsg msg = NetMsg_WorldBoss.GetCommonReqMsg(WorldBoss.RequestType.FightUpdate);
            msg.fightUpdateParam = new WorldBoss.FightUpdateParam();
            msg.fightUpdateParam.hurt = changeValue;
            // The baseline moves forward only on a reply, and no new request is sent until that
            // reply arrives, so each damage delta is sent once; a refused request is folded into
            // the next delta, while a timed-out one is resent after the reconnect.
            _damageRequestPending = true;
            NetMsg_WorldBoss.SendInBackgroud(msg, (WorldBoss.CommonRspMsg rsp) =>
            {
                _oldDamageValue = totalDamage;
                _damageRequestPending = false;
            }, (int errorCode, string errorMsg) =>
            {
                if (errorCode != (int)NetworkManager.ResponseCode.RESPONSE_ERROR_TIMEOUT)
                {
                    _damageRequestPending = false;
                }
            });
        }

        #endregion
    }
}
