/*
 * Produces numbers by walking plans, which are int arrays from the helper, choosing each plan from
 * seqPlanIdList with a seed-driven linear step. The constructor picks the first plan and a start
 * index within it. nextNum returns that plan's entries in order. At the end of a plan it steps
 * tmpseed, picks the next plan and restarts at index 0. -1 means no usable plan.
 */
namespace RamdomSeqGen
{
	public class RandomSeqGenerator {


		const int SeqCtl1 = 19;
		const int SeqCtl2 = 23;
		const int deltaCtl = 31;

		int[] seqPlanIdList;
		ISeqPlanHelper helper;

		int tmpseed;
		int seedRange;

		int[] currentPlan;

		int seqIndex;

		public RandomSeqGenerator(int seed, int[] seqPlanIdList, ISeqPlanHelper helper, int seedRange)
		{
			this.seqPlanIdList = seqPlanIdList;
			this.helper = helper;
			this.seedRange = seedRange;

			this.tmpseed = seed;
			int currSeedValue = findNextGroup ();
			if (currSeedValue>0) {
				// For seed 2 and plan length 10, (2*23+31)%10 gives a start index of 7. When no
				// plan is found, nextNum returns -1.
				seqIndex = GeneratePsudoRandomSeq (seed, SeqCtl2, currSeedValue);
			}
		}

		public int nextNum()
		{
			var plan = currentPlan;
			if (plan == null)
				return -1;

			if (seqIndex < 0 || seqIndex >= plan.Length)
				return -1;

			var currResult = plan [seqIndex];

			var range = plan.Length;
			if (seqIndex + 1 < range)
				++seqIndex;
			else {
				// At the wrap, the last entry is still returned unless the next plan lookup fails,
				// in which case -1 replaces it.
				seqIndex = 0;

				var currSeedValue = findNextGroup ();
				if (currSeedValue <= 0) {
					return -1;
				}
			}

			return currResult;
		}

		public void ChangeSeqPlanIdList(int[] seqPlanIdList)
		{
			if (seqPlanIdList == null || seqPlanIdList.Length <= 0)
				return;
			
			this.seqPlanIdList = seqPlanIdList;

			int rangeOfIdx = seqPlanIdList.Length;

			// Uses the current tmpseed without stepping it, and keeps the position by folding
			// seqIndex into the new plan's length.
			int tposeq = tmpseed % rangeOfIdx;
			int targetSeqPlanId = seqPlanIdList [tposeq];

			currentPlan = helper.getPlan (targetSeqPlanId);

			if (currentPlan != null && currentPlan.Length > 0)
				seqIndex %= currentPlan.Length;
		}

		int findNextGroup()
		{
			if (tmpseed < 0)
				return -1;

			if (seedRange <= 0)
				return -1;

			var rangeOfIdx = seqPlanIdList.Length;

			if (rangeOfIdx <= 0)
				return -1;
			
			// For tmpseed 5 and seedRange 100, (5*19+31)%100 gives 26; with 4 ids, 26%4 picks
			// seqPlanIdList[2].
			tmpseed = GeneratePsudoRandomSeq (tmpseed, SeqCtl1, seedRange);
			int tposeq = tmpseed % rangeOfIdx;

			int targetSeqPlanId = seqPlanIdList [tposeq];

			currentPlan = helper.getPlan (targetSeqPlanId);

			if (currentPlan == null)
				return -1;

			int planLength = currentPlan.Length;
			if (planLength <= 0)
				return -1;
			
			return planLength;
		}

		/// <summary>
		/// Linear step (seed*ctl + 31) % range; a large seed*ctl overflows int, and a negative
		/// remainder is moved into [0, range).
		/// </summary>
		int GeneratePsudoRandomSeq(int seed, int ctl, int range)
		{            
			var nextSeed = ((seed * ctl) + deltaCtl) % range;
			if (nextSeed < 0)
				nextSeed += range;
			return nextSeed;
		}
	}


}
