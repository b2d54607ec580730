/*
 * Sets each team's HideByRule from the hide rule whose level range contains the arena data's
 * place.
 */
using CONFIG_PeakArena;

namespace PeakArenaService
{
    public static class TeamInfoExt
    {
        public static void FillHideByRule(this ArenaData info)
        {
            if (info == null)
            {
                return;
            }
            // With no matching rule, all three slots stay false, so every team is shown.
            var hide = new bool[3];
            var rule = info == null ? null : peakArenaHideRule.GetByLevel(info.place);
            if (rule != null)
            {
                hide[0] = rule.hideEnemy1;
                hide[1] = rule.hideEnemy2;
                hide[2] = rule.hideEnemy3;
            }
            var teams = info.teams;
            var total = teams.Count;
            // Only up to three teams are touched. With two teams, only the first two flags apply,
            // and teams past the third keep their current value.
            for (int i = 0; i < hide.Length; i++)
            {
                if (i < total)
                    teams[i].HideByRule = hide[i];
            }
        }

    }

}
