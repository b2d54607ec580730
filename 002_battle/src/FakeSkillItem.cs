/*
 * Plain data record for one skill entry, carrying its framework id, owner id, skill id, level and
 * display order as public fields.
 */
using System.Collections.Generic;

    public class FakeSkillItem
    {
        public string id;//技能的唯一标识，框架需要
        public string ownerId;
        public string skillId;//技能id
        public int level;//技能等级
        public int order;//技能展示的顺序

        private float skillRate = 0;
        private int extraDamage;
        private int skillDamage;
        private List<int> buffId = new List<int>();
        private List<int> selfBuffId = new List<int>();
    }
