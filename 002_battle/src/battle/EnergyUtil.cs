/*
 * Changes a unit's energy and writes energy changes to the Unity log. OnRecoverSp and OnReduceSp
 * both skip dead targets and amounts that are zero or less. A reduction always shows floating
 * text, while a recovery shows it only when isShowFlowText is true. LogEnergy works out the
 * previous value from the current energy, so it must run after the change has been applied.
 */
using CONFIG_role;

namespace battle
{
    /// <summary>
    /// 怒气类伤害/恢复国士
    /// </summary>
    public class EnergyUtil
    {

        /// <summary>
        /// 恢复能量
        /// </summary>
        public static void OnRecoverSp(Character target, int value, bool isShowFlowText = false)
        {
            // Recovery only changes the value. Any caller that wants a log entry calls LogEnergy
            // itself.
            if (target.IsDie())
                return;
            if (value > 0)
            {
                if (isShowFlowText)
                    UnitUIControl.ShowUnitSpRecover(target, value);
                target.fightForceControl.UpdateSp(value);
            }

        }

        public static void OnReduceSp(Character target, int value, string extText = null)
        {
            if (target.IsDie())
                return;
            if (value > 0)
            {
                // The value is subtracted first and the text is shown after it.
                target.fightForceControl.UpdateSp(-value);
                UnitUIControl.ShowUnitSpDamage(target, value, extText);
            }
        }

        /// <summary>
        /// 记录能量变化
        /// </summary>
        /// <param name="target">目标</param>
        /// <param name="energySource">来源</param>
        /// <param name="valueChange">原始值变化</param>
        public static void LogEnergy(Character target, string energySource, int valueChange)
        {
            // A zero change writes no log line.
            if (valueChange == 0)
            {
                return;
            }
            string name = string.Empty;
            RoleCfg roleCfg = RoleCfgHelper.instance.GetCfg(target.TemplateId);
            if (roleCfg != null)
            {
                name = roleCfg.name;
            }
            // When the role config is missing or has an empty name, the name comes from the
            // monster config with the same TemplateId.
            if (string.IsNullOrEmpty(name))
            {
                Monster monsterCfg = MonsterCfgMgr.Instance.GetById(target.TemplateId);
                name = monsterCfg.name;
            }
            string id = target.name;
            // Example: current energy 50 after a change of +20 gives a previous value of 30. A
            // change of -15 with current energy 10 gives 25.
            int tmpVal = target.fightForceControl.Data.curEnergy - valueChange;
            string lastEnergy = tmpVal.ToString();
            string currentEnergy = target.fightForceControl.Data.curEnergy.ToString();
            LogEnergy(name, id, lastEnergy, currentEnergy, valueChange, energySource);
        }

        /// <summary>
        /// 记录能量变化
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="id">id</param>
        /// <param name="lastEnergy">之前能量棒值</param>
        /// <param name="currentEnergy">当前能量棒</param>
        /// <param name="valueChange">能量棒变化值</param>
        /// <param name="energySource">能量变化原因</param>
        public static void LogEnergy(string name, string id, string lastEnergy, string currentEnergy, int valueChange, string energySource)
        {
            // Fills the placeholders in this order: name, id, previous energy, current energy,
            // change, source.
            UnityEngine.Debug.Log(string.Format("{0}(ID:{1}):前值:{2} 当前:{3} 变动:{4} (来源:{5}),", new object[6]
            {
                (object) name,
                (object) id,
                (object) lastEnergy,
                (object) currentEnergy,
                (object) valueChange.ToString(),
                (object) energySource
            }));
        }
    }

}
