/*
 * Applies buffs when an incoming event names one of a listed set of skills. The arguments are a
 * skill count, that many skill ids, the operation, of which NEW_BUFFERS is the only kind, and the
 * buff ids. HandleData checks the event's skill id with ListenerChecker.CheckSkillCondition and
 * passes the whole event to ListenerUtil.ListenerTriggerBuffs.
 */
using System;
using System.Collections.Generic;

namespace battle
{
    public class SkillKillTargetTriggerOperation : BaseListener
    {
        private enum eOperationType
        {
            NEW_BUFFERS,
        }

        List<string> _skillIdList = new List<string>();
        private eOperationType _operaionType;
        private List<int> _buffers;
        protected override void InitData()
        {
            string[] arr = _cfg.arguments.Split('|');
            int skillCount = int.Parse(arr[0]);
            int i = 1;
            // i continues past the skill ids, so the operation is read at index skillCount + 1; a
            // count of 0 puts it at index 1.
            for (; i < skillCount + 1; i++)
            {
                _skillIdList.Add(arr[i]);
            }
            _operaionType = (eOperationType)Enum.Parse(typeof(eOperationType), arr[i++]);
            if (_operaionType == eOperationType.NEW_BUFFERS)
            {
                _buffers = new List<int>();
                for (; i < arr.Length; i++)
                {
                    _buffers.Add(int.Parse(arr[i]));
                }
                ListenerChecker.CheckBufferCount(_cfg, _buffers);
            }
        }

        protected override void HandleData(TriggerDataEvent dataEvent)
        {
            string skillID = (string)dataEvent.Args[0];
            if (!ListenerChecker.CheckSkillCondition(_skillIdList, skillID))
            {
                return;
            }
            if (_operaionType == eOperationType.NEW_BUFFERS)
            {
                ListenerUtil.ListenerTriggerBuffs(dataEvent, _cfg, _buffers, _inputData.Level);
            }
        }
    }
}
