/*
 * Plain settable record of four integers (id, skill order, level, coin) with no behaviour of its
 * own.
 */
namespace battle
{
    public class HeroSkillFeeCfg
    {
        public int id { get; set; }
        public int skillOrder { get; set; }
        public int level { get; set; }
        public int coin { get; set; }

        public HeroSkillFeeCfg()
        {
        }
    }
}
