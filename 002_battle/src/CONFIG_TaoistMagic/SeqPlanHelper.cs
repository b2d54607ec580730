/*
 * Resolves a plan id through TaoistCriticalPlanCfg and returns its plans, or null when no config
 * matches.
 */
using RamdomSeqGen;

namespace CONFIG_TaoistMagic
{
	public class SeqPlanHelper : ISeqPlanHelper
	{
        public int[] getPlan (int planId)
        {
        	TaoistCriticalPlanCfg cfg = TaoistCriticalPlanCfg.GetByKey(planId);
        	if(cfg != null)
        	{
        		return cfg.getPlans();
        	}
            return null;
        }
	}
}
