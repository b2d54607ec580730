/*
 * Pairs one monsterAI config entry with a passed flag and a counter that accumulates added time.
 */
namespace battle
{
		public class AICfgWraper
		{
				
				public bool passed = false;
				public CONFIG_battle.monsterAI cfg;
				float cdCount = 0;

				public AICfgWraper(CONFIG_battle.monsterAI cfgP)
				{
					cfg = cfgP;
				}
				public void addCdCount(float delta)
				{
					cdCount += delta;
				}

				public void resetCdCount()
				{
					cdCount = 0;
				}

				public bool isInCD()
				{
					// Returns true only once the total strictly exceeds cfg.cd: with cd 2, a total
					// of 2 gives false and 2.5 gives true.
					return cfg.cd < cdCount;
				}

		}
}
