/*
 * Read-only bundle of one battle's settlement results: drops, damage values, stars, level, round,
 * rest time, a count and total time, all fixed by the constructor.
 */
using System.Collections.Generic;

public class BattleClearingData
{
	public readonly List<TagItemInfo> tagDropGoods;

	public readonly List<string> heroUUIds;

	public readonly List<HurtValue> hurtValues;

	public readonly int starLevel;

	public readonly int m_RestTime;

	public readonly int levelId;

	public readonly int m_nCurRound;

	public readonly int m_count;

	public readonly int m_BattleTotalTime;

	public BattleClearingData(List<TagItemInfo> tagDropGoods, List<HurtValue> hurtValues, int starLevel, int levelId, int round, int resetTime, int count, int totalTime)
	{
		heroUUIds = new List<string>();
		this.tagDropGoods = tagDropGoods;
		this.starLevel = starLevel;
		this.levelId = levelId;
		this.hurtValues = hurtValues;
		// Stored one higher than the round passed in, so round 0 becomes m_nCurRound 1.
		m_nCurRound = round + 1;
		// The resetTime argument is what fills m_RestTime.
		m_RestTime = resetTime;
		m_count = count;
		m_BattleTotalTime = totalTime;
	}
}
