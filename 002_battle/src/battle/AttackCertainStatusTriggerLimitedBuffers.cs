/*
 * Extends the parent listener so that, after the Nth matching skill event, the number of its
 * buffers on the hit target follows the number of matching statuses the target has instead of
 * growing on every trigger. On a SKILL_HIT event it passes the matching-status count to
 * ListenerUtil.AdjustBufferCount. On a SKILL_DAMAGE_RESULT event it removes buffers through
 * removeAllBuffers. Both event types advance the parent's shared counter whenever their skill id
 * matches.
 */
using System.Collections.Generic;

namespace battle
{
    /// <summary>
    /// 受到指定buffer的切攻击次数达到指定次数时触发自身的指定buffer,单位的指定状态数量被限制
    /// 参数plus1:攻击指定技能id多少次出发
    /// 参数plus2:指定技能id
    /// 参数plus3:状态类型
    /// 参数plus4:状态类型参数
    /// 参数plus5-xx:buffer列表
    /// 
    /// 如豹人自身有多个A状态(自身无多层buffer的情况下),那么转发后,
    /// 目标身上只有等量的被自己转发的A状态,而不是无限导入A
    /// 
    /// 目前A状态一般是流血
    /// </summary>
    public class AttackCertainStatusTriggerLimitedBuffers : AttackCertainStatusTriggerBuffers
    {
        /// <summary>
        /// 状态buffers触发并且限制数值
        /// </summary>
        /// <param name="dataEvent"></param>
        protected override void HandleData(TriggerDataEvent dataEvent)
        {
            if (!isMeetSkillCount(dataEvent))
            {
                return;
            }

            Character attacker = (Character)dataEvent.Args[1];
            Character target = (Character)dataEvent.Args[2];
            SkillCfgWraper skill = (SkillCfgWraper)dataEvent.Args[3];

            ListenerUtil.ListenerTrigger(attacker, target, _cfg, (arg1, arg2) =>
                {
                    if (!isMeetStatus(target))
                    {
                        return;
                    }

                    //获取到当前的状态列表
                    List<RoleStatus> statusList = target.statusControl.GetStatusList(_statusType);
                    //过滤掉参数不对的项
                    statusList.Filter((status)=> {
                        // statusList.Count in both branches below is read after this call, so it
                        // counts statuses whose Param equals _statusParam.
                        return (string)status.Param == _statusParam;
                    });

                    //根据事件类型,判断生成还是清除buffers
                    if (dataEvent.Type == eTriggerDataType.SKILL_HIT)
                    {
                        //调整当前buffers数量
                        ListenerUtil.AdjustBufferCount(statusList.Count, arg1, arg2, skill, _buffers, _inputData.Level);
                    }
                    else if (dataEvent.Type == eTriggerDataType.SKILL_DAMAGE_RESULT)
                    {
                        //取消当前所有的buffers
                        removeAllBuffers(arg2, skill, statusList);
                    }
                });
        }

        /// <summary>
        /// 去掉指定数量的buffer
        /// </summary>
        private void removeAllBuffers(Character triggerTarget, SkillCfgWraper wraper,List<RoleStatus> statusList)
        {
            // For each configured buffer id, RemoveBuffer is called statusList.Count times on
            // triggerTarget; ids with no active buffer are skipped.
            for (int i = 0; i < _buffers.Count; i++)
            {
                // The id is resolved through the level-specific BufferCfg, and that config's Id is
                // what the lookup on the target uses.
                BufferCfg bufferCfg = BuffCfgMgr.instance.GetBuffCfgById(_buffers[i], _inputData.Level);
                BufferOutput bufferOutput = triggerTarget.m_BuffMgr.GetBufferWithId(bufferCfg.Id);

                if (bufferOutput.buffers.Count <= 0)
                {
                    continue;
                }

                for (int j = 0; j < statusList.Count; j++)
                {
                    // Index j is used while the buffer list is long enough, otherwise the first
                    // entry is used.
                    Buffer buffer = bufferOutput.buffers[0];
                    if (bufferOutput.buffers.Count > j)
                    {
                        buffer = bufferOutput.buffers[j];
                    }

                    triggerTarget.m_BuffMgr.RemoveBuffer(buffer, bufferCfg);
                }
            }
        }
    }
}
