/*
 * Listener that grants buffs as a camp's total team damage passes configured thresholds. Arguments
 * are the camp, then damage and buff pairs. For each TEAM_DAMAGE_CHANGE from a character of that
 * camp, it raises a UI update and reads the camp total from DamageStatistics. It then fires every
 * unreached threshold in order, advancing _index so each threshold fires at most once.
 */
using System; 
using System.Collections.Generic; 
using UnityEngine; 
namespace battle
{ 
    // TriggerType:15=TEAM_DAMAGE_CHANGE
    // 玩家队伍总伤害值达到时触发buff
    public class TeamTotalDamageTriggerBuffers : BaseListener
    {
        private BattleCommon.ePlayerCamp _camp;
        private List<long> _damageList = new List<long>();
        private List<int> _buffersList = new List<int>();

        /// <summary>
        /// Index of the next threshold still to be reached. Because the loop stops at the first
        /// unmet threshold, thresholds fire in list order.
        /// </summary>
        private int _index;

        public TeamTotalDamageTriggerBuffers()
        {

        }

        protected override void InitData()
        {
            // 队伍阵营 伤害2|指定buffer1|伤害1|指定buffer1

            string[] param = _cfg.arguments.Split(new char[] {'|'});
            _camp = (BattleCommon.ePlayerCamp)Enum.Parse(typeof(BattleCommon.ePlayerCamp), param[0]);
            // Example: "OUT_TEAM|1000|11|5000|12" gives thresholds [1000, 5000] and buffs [11,
            // 12]. A damage value without a buff after it makes param[i + 1] throw, which marks
            // the listener invalid.
            for(int i=1;i<param.Length;i+=2)
            {
                _damageList.Add(long.Parse(param[i]));
                _buffersList.Add(int.Parse(param[i+1]));
            }

            ListenerChecker.CheckBufferCount<int>(_cfg, _buffersList);
        }

        protected override void HandleData(TriggerDataEvent dataEvent)
        {
            if (dataEvent.Type!=eTriggerDataType.TEAM_DAMAGE_CHANGE)
            {
                return;
            }

            Character owner =(Character)dataEvent.Args[0];
            if(owner.m_playerCamp!= _camp)
            {
                return;
            }

            Character target= (Character)dataEvent.Args[1];

            UIEventSystem.UIEventMgr.Raise(eTeamTotalDamageEvent.UPDATE_VALUE.ToString(),null);//发送伤害改变事件

            long damage;
            // Only these two camps have a total; any other camp returns after the UI event has
            // been raised.
            if(_camp == BattleCommon.ePlayerCamp.OUT_TEAM)
            {
                damage = DamageStatistics.Instance.GetOutTeamTotalDamage();
            }
            else if (_camp == BattleCommon.ePlayerCamp.ENEMY_TEAM)
            {
                damage = DamageStatistics.Instance.GetEnemyTeamTotalDamage();
            }
            else
            {
                return;
            }

            // Example with thresholds [1000, 5000] and _index 0: 6000 damage fires both and leaves
            // _index at 2, while 3000 fires only the first and stops at 5000.
            for (int i=_index;i< _damageList.Count; i++)
            {
                if (damage>= _damageList[i])
                {
                    ListenerUtil.ListenerTrigger(target,owner,_cfg, (arg1, arg2) =>
                    {
                        // ListenerTrigger runs this callback before _index++ below, so it reads
                        // the buff paired with the threshold just reached. The event's Args[1]
                        // acts as the source and Args[0] as the selection target.
                        BuffUtil.AddBuffToTarget(arg1, arg2, _buffersList[_index], _inputData.Level);
                    });

                    _index++;

                    // Reports how many thresholds have been reached so far.
                    UIEventSystem.UIEventMgr.Raise(eTeamTotalDamageEvent.UPDATE_COUNT.ToString(), _index);//发送伤害改变事件
                }
                else
                {
                    break;
                }

                
            }
        }
    }

   
}
