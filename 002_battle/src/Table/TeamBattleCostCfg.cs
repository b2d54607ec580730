/*
 * Row of the team-battle cost table: id, the extra challenge count granted, and a cost string.
 */
namespace Table
{
	public class TeamBattleCostCfg
	{
		private int id;
		public int Id
		{
			get
			{
				return id;
			}
		}


		//挑战次数
		private int numbers;
		public int Numbers
		{
			get
			{
				return numbers;
			}
		}


		//消费
		private string cost;
		public string Cost
		{
			get
			{
				return cost;
			}
		}
	}
}
