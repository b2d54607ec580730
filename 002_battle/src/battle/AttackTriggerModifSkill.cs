/*
 * Swaps the skill config behind the wrapper registered for one SkillType on the attacker after
 * enough hits from a chosen skill, and in ONE mode swaps it back once the replacement skill
 * finishes. SKILL_DAMAGE_RESULT events from the chosen skill advance _currentSkillCount, and
 * SKILL_ENDED_RELEASE events decide when a swap happens. ModifSkillCfgWraper records the id it
 * replaces in _oldSkillId. ONE mode restores that id, and FOREVER mode uses it to make sure the
 * swap happens once.
 */
using System;

namespace battle
{
    /// <summary>
    /// 攻击指定技能id的技能释放结束后使得指定技能类型的公共技能配置临时变成另外一个技能配置,
    /// 当另外一个技能配置释放结束后,变回原来的技能配置
    /// </summary>
    public class AttackTriggerModifSkill : BaseListener
    {
        /// <summary>
        /// Parsed from argument field 2 by name or number; ONE reverts after the replacement is
        /// used, while FOREVER keeps the replacement.
        /// </summary>
        internal enum eModifType { 
            ONE = 0,
            FOREVER = 1,
        }

        private int _skillCount;
        private string _targetSkillId;
        private eModifType _modifType;
        private SkillType _modifSkillType;
        private string _replaceSkillId;
        private int _currentSkillCount;
        /// <summary>
        /// Empty until the first swap; FOREVER mode relies on this empty state to allow a single
        /// swap.
        /// </summary>
        private string _oldSkillId = string.Empty;

        /// <summary>
        /// 初始化参数
        /// </summary>
        protected override void InitData()
        {
            string[] plus = _cfg.arguments.Split('|');
            _skillCount = int.Parse(plus[0]);
            _targetSkillId = plus[1];
            _modifType = (eModifType)Enum.Parse(typeof(eModifType), plus[2]);
            _modifSkillType = (SkillType)Enum.Parse(typeof(SkillType), plus[3]);
            // The replacement id gets the listener level appended after an underscore: field value
            // "5001" at level 2 gives "5001_2".
            _replaceSkillId = string.Format("{0}_{1}", plus[4], _inputData.Level);
        }

        /// <summary>
        /// 处理触发事件
        /// </summary>
        protected override void HandleData(TriggerDataEvent dataEvent)
        {
            // Args 0, 1 and 3 are read before the event type is checked, so both handled event
            // types need the same layout.
            string curSkillId = (string)dataEvent.Args[0];
            Character attacker = (Character)dataEvent.Args[1];
            SkillCfgWraper skill = (SkillCfgWraper)dataEvent.Args[3];

            if(dataEvent.Type == eTriggerDataType.SKILL_DAMAGE_RESULT)
            {
                // Substring match, as in the other attack listeners: "101" also matches "1015_1".
                if(!curSkillId.Contains(_targetSkillId))
                {
                    return;
                }

                _currentSkillCount++;
            }else if(dataEvent.Type == eTriggerDataType.SKILL_ENDED_RELEASE)
            {
                if(_modifType == eModifType.ONE)
                {
                    //临时状态下,使用其他技能将恢复
                    //为了避免闪烁,需要使用是替代的目标技能的时候才直接恢复
                    if (curSkillId.Contains(_replaceSkillId))
                    {
                        // Finishing the replacement skill restores the id held in _oldSkillId and
                        // skips the count check below.
                        ModifSkillCfgWraper(attacker, _modifSkillType, _oldSkillId);
                        return;
                    }

                    // Because this check comes after the restore, the restore happens whatever the
                    // count; the swap itself waits for the threshold, for example the third
                    // counted hit when _skillCount is 3.
                    if (_currentSkillCount < _skillCount)
                    {
                        return;
                    }

                    _currentSkillCount = 0;

                    ModifSkillCfgWraper(attacker, _modifSkillType, _replaceSkillId);
                }
                else if (_modifType == eModifType.FOREVER)
                {
                    // Once a swap has recorded _oldSkillId, FOREVER mode ignores later release
                    // events, although damage events still increase the counter.
                    if (!string.IsNullOrEmpty(_oldSkillId))
                    {
                        return;
                    }

                    if (_currentSkillCount < _skillCount)
                    {
                        return;
                    }

                    _currentSkillCount = 0;

                    ModifSkillCfgWraper(attacker, _modifSkillType, _replaceSkillId);
                }
            }
        }

        /// <summary>
        /// 修改目标的技能配置
        /// </summary>
        /// <param name="attacker"></param>
        /// <param name="modifSkillType"></param>
        /// <param name="replaceSkillId"></param>
        private void ModifSkillCfgWraper(Character attacker, SkillType modifSkillType, string replaceSkillId)
        {
            SkillCfgWraper oldSkillWraper = attacker.skillControl.GetSkillWithType(modifSkillType);
            // _oldSkillId is recorded before the effect lookup, so it changes even when the method
            // returns early below.
            _oldSkillId = oldSkillWraper.SkillId;

            SkillCfg modifCfg = ICfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(replaceSkillId);
            // Which effect id is used depends on whether the attacker is in the left camp.
            string effectCfgId = modifCfg.GetSkillEffectId(attacker.m_playerCamp == BattleCommon.ePlayerCamp.eCampLeft);
            CONFIG_battle.skillEffect effect = SkillEffectCfgMgr.Instance.GetById(effectCfgId);
            // With no matching effect, the wrapper keeps its current config and effect.
            if(effect == null)
            {
                return;
            }

            // The same wrapper object gets the new effect and config and is registered again under
            // the same type.
            oldSkillWraper.SetSkillEffect(effect);
            oldSkillWraper.SetSkillCfg(modifCfg);

            attacker.skillControl.AddSkill(modifSkillType, oldSkillWraper);
        }

    }
}
