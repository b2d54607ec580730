/*
 * Looks up stage config by a key that joins copy id and round with an underscore, so copy "1001"
 * and round 3 give "1001_3".
 */
using CONFIG_battle;

namespace battle
{
    /// <summary>
    /// 副本信息
    /// </summary>
    public class BattleStageProperty
    {
        public BattleStageProperty() { }

        private static BattleStageProperty instance = new BattleStageProperty();

        public static BattleStageProperty Instance
        {
            get
            {
                return instance;
            }
        }

        public CONFIG_battle.stage Get(string copyId, int round)
        {
            string stageKey = string.Format("{0}_{1}", copyId, round);
            CONFIG_battle.stage stg = CONFIG_battle.stage.GetByKey(stageKey);
            return stg;
        }
    }
}
