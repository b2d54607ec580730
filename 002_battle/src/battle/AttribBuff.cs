/*
 * Changes a target's FightForce attributes from a buff's BuffValue text, which holds flat pairs
 * and percent pairs separated by '|'. OnEnable builds a name-to-property map over FightForce by
 * reflection, then parses the text into two maps. It then calls the ExecuteAttribChange hook and
 * recomputes the target through applyAttrib. OnOverlappingChangeEvent and OnDisable first call
 * RecoverAttrib while the old maps still hold the applied amounts. changeAbility walks both maps
 * and adds or removes them on the target's data through the cached properties.
 */
using System;
using System.Collections.Generic;
using System.Reflection;


namespace battle
{
    //属性修改BUFF

    public class AttribBuff : BaseBuff
    {

        protected Dictionary<string, float> m_ChangeValue = new Dictionary<string, float>();
        //属性值
        protected Dictionary<string, object> attrDataMap = new Dictionary<string, object>();
        //百分比属性值
        protected Dictionary<string, object> precentAttrDataMap = new Dictionary<string, object>();
        /// <summary>
        /// Keyed by FightForce property name, which must equal the attribute id used as key in the
        /// two value maps for an entry to take effect. Filled by OnEnable and emptied by OnDisable,
        /// so each OnEnable needs a prior OnDisable, because Dictionary.Add throws on a name
        /// already present.
        /// </summary>
        protected Dictionary<string, PropertyInfo> propertyInfoMap = new Dictionary<string, PropertyInfo>();

        public AttribBuff()
        {

        }

        /// <summary>
        /// Read once for the whole type: all public properties of FightForce, shared by every
        /// instance.
        /// </summary>
        protected static PropertyInfo[] propertyInfoArr =
            typeof(FightForce).GetProperties();

        /// <summary>
        /// Order matters: the property map must exist before any change is applied, and applyAttrib
        /// runs last so derived values see the new base values.
        /// </summary>
        protected override void OnEnable() {
            for (int i = 0, imax = propertyInfoArr.Length; i < imax; i++) {
                PropertyInfo propertyInfo = propertyInfoArr[i];
                propertyInfoMap.Add(propertyInfo.Name, propertyInfo);
            }

            ParseData();
            ExecuteAttribChange();

            applyAttrib();
        }

        /// <summary>
        /// RecoverAttrib runs before propertyInfoMap is cleared, because undoing a change looks up
        /// properties by name; applyAttrib then recomputes from the restored values.
        /// </summary>
        protected override void OnDisable() {
            RecoverAttrib();
            applyAttrib();
            m_ChangeValue.Clear();
            propertyInfoMap.Clear();
        }

        /// <summary>
        /// The stack count has changed, so the amounts applied with the old count are undone first.
        /// The text is then parsed again, scaled by the new m_AddingOverlappingCount, and
        /// reapplied.
        /// </summary>
        protected override void OnOverlappingChangeEvent()
        {
            RecoverAttrib();
            ParseData();
            ExecuteAttribChange();
            applyAttrib();
        }

        /// <summary>
        /// Expects "flat|percent", where either side may be empty. With fewer than two parts it
        /// logs and returns with both maps left empty, so later changes do nothing. Example:
        /// "A_10;B_5|C_2000" gives flat A=10 and B=5 and percent C=0.2, each before stack scaling.
        /// </summary>
        private void ParseData() {
            attrDataMap.Clear();
            precentAttrDataMap.Clear();
            string[] dataList = m_BufferCfg.BuffValue.Split('|');
            if (dataList.Length < 2) {
                UnityEngine.Debug.LogError(string.Format("[属性修改BUFF：buffValue参数错误， ID：{0}]", m_BufferCfg.Id));
                return;
            }
            parseData(dataList[0], false);
            parseData(dataList[1], true);
        }

        public virtual void ExecuteAttribChange() { }

        public virtual void RecoverAttrib() { }


        /// <summary>
        /// Each entry is "attributeName_value", and entries are separated by ';'. A name is matched
        /// against the attribute language table by its Chinese name and stored under that row's id.
        /// Unknown names and null pairs are skipped. A repeated attribute within one section makes
        /// Dictionary.Add throw.
        /// </summary>
        protected void parseData(string data, bool isPrecent) {
            if (string.IsNullOrEmpty(data)) {
                return;
            }
            
            FP.Tuple<string, string>[] _data = data.SplitToTupleArr(';', '_');
            for (int index = 0, len = _data.Length; index < len; index++)
            {
                FP.Tuple<string, string> tuple = _data[index];

                if (tuple == null)
                {
                    continue;
                }

                CONFIG_AttributeLanguage.AttributeLanguageCfg attributeCfg = CONFIG_AttributeLanguage.AttributeLanguageCfg.GetCfgByChineseName(tuple.p1);

                if (attributeCfg == null)
                {
                    continue;
                }

                float value = 0.0f; 
                // A value that fails to parse stays 0, so that entry applies no change.
                float.TryParse(tuple.p2, out value);
                // Stacking is linear: a flat 10 with 3 stacks stores 30.
                value *= m_AddingOverlappingCount;
                if (isPrecent) {
                    // Percent values are in units of 1/10000, so 2000 becomes 0.2, i.e. 20%.
                    precentAttrDataMap.Add(attributeCfg.id, value / 10000f);
                }
                else {
                    attrDataMap.Add(attributeCfg.id, value );
                }
            }
        }

        private void showTips(bool isUp, int value) {
            if (isUp)
                UnitUIControl.ShowUnitToneUp(m_TargetUnit, value, m_BuffEffect.Name);
            else
                UnitUIControl.ShowUnitToneDown(m_TargetUnit, value, m_BuffEffect.Name);

        }

        //改变属性
        protected void changeAbility(bool isUp, bool isShowTips = false)
        {
            // The flat pass adds each value when isUp and subtracts it otherwise. For int and long
            // properties the float is truncated first, so 10.7 adds 10. Properties of any other
            // type, and keys with no matching property, are skipped. With isShowTips set, a flat
            // tip is shown even for a key that is later skipped.
            float cvalue;
            string name;
            PropertyInfo pi;

            // Without fight data nothing is changed, so a later recover on the same maps also
            // changes nothing.
            if (m_TargetUnit.fightForceControl.Data == null) {
                return;
            }

            attrDataMap.foreachNoLeak((key, value) => {
                cvalue = isUp ? (float)value : -(float)value;

                if (isShowTips) {
                    showTips(isUp, (int)cvalue);
                }

                name = key;

                if (!propertyInfoMap.ContainsKey(name))
                    return;

                pi = propertyInfoMap[name];
                if (pi.PropertyType == typeof(int))
                {
                    int oldValue = (int)pi.GetValue(m_TargetUnit.fightForceControl.Data, null);
                    pi.SetValue(m_TargetUnit.fightForceControl.Data, oldValue + (int)cvalue, null);
                }
                else if (pi.PropertyType == typeof(float))
                {
                    float oldValue = (float)pi.GetValue(m_TargetUnit.fightForceControl.Data, null);
                    pi.SetValue(m_TargetUnit.fightForceControl.Data, oldValue + cvalue, null);
                }
                else if (pi.PropertyType == typeof(long))
                {
                    long oldValue = (long)pi.GetValue(m_TargetUnit.fightForceControl.Data, null);
                    pi.SetValue(m_TargetUnit.fightForceControl.Data, oldValue + (long)cvalue, null);
                }
            });

            // Percent values multiply by 1 plus p, and are undone by dividing by 1 plus p:
            // 100 becomes 120, then 100 again.
            precentAttrDataMap.foreachNoLeak((key, value) =>
            {
                // The undo factor is chosen so that (1 + p)(1 + undo) = 1. For p = 0.2 the undo is
                // 1/1.2 - 1 ≈ -0.1667.
                cvalue = isUp ? (float)value : 1f / (1f + (float)value) - 1f;
                name = key;

                if (!propertyInfoMap.ContainsKey(name))
                    return;


                if (isShowTips) {
                    showTips(isUp, (int)cvalue);
                }

                pi = propertyInfoMap[name];
                if (pi.PropertyType == typeof(int))
                {
                    int oldValue = (int)pi.GetValue(m_TargetUnit.fightForceControl.Data, null);
                    pi.SetValue(m_TargetUnit.fightForceControl.Data, (int)(oldValue * (1 + cvalue)) , null);
                }
                else if (pi.PropertyType == typeof(float))
                {
                    float oldValue = (float)pi.GetValue(m_TargetUnit.fightForceControl.Data, null);
                    pi.SetValue(m_TargetUnit.fightForceControl.Data, oldValue * (1 + cvalue) , null);
                }
                else if (pi.PropertyType == typeof(long))
                {
                    long oldValue = (long)pi.GetValue(m_TargetUnit.fightForceControl.Data, null);
                    pi.SetValue(m_TargetUnit.fightForceControl.Data,  (long)(oldValue * (1 + cvalue)), null);
                }
            });

        }
        
        /// <summary>
        /// CalcuPercent runs on every apply so values derived from the base attributes follow the
        /// change. The normal attack's speed is then refreshed from NormalAttackSpeedFactor, and
        /// this step is skipped when the unit has no skill control.
        /// </summary>
        private void applyAttrib()
        {
            m_TargetUnit.fightForceControl.Data.CalcuPercent();
            //更新技能普通攻击
            if (m_TargetUnit.skillControl == null) {
                return;
            }
            SkillCfgWraper normalSkill = m_TargetUnit.skillControl.GetSkillBox().GetNormal();
            
            if (normalSkill != null)
            {
                normalSkill.SetSkillSpeed(
                    m_TargetUnit.fightForceControl.Data.NormalAttackSpeedFactor
                );
            }

        }

    }

}
