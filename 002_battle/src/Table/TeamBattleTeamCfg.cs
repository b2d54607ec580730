/*
 * Row of the team-battle difficulty table: id, initial hero list, the required player level
 * exposed as LimitLevel, and the base challenge Times.
 */
namespace Table
{
	public class TeamBattleTeamCfg
	{
		private string id;
		public int Times
		{
			get
			{
				return times;
			}
		}
		public int LimitLevel
		{
			get
			{
				return level;
			}
		}
		public string Id
		{
			get
			{
				return id;
			}
		}
		public string HeroList
		{
			get
			{
				return heroList;
			}
		}

		//初始英雄们
		private string heroList;


		//玩家等级达到此等级方可挑战此难度
		private int level;


		private int times;

	}
}
