/*
 * Row of the team-battle store table, read through getters: id, name, the exchange item's id and
 * required quantity, and a score cap.
 */
namespace Table
{
	public class TeamStoreCfg
	{
		private int id;
		//兑换券
		private int goodsId;


		//需要兑换券数量
		private int goodsNumber;
		public int GoodsNumber
		{
			get
			{
				return goodsNumber;
			}
		}
		public int Id
		{
			get
			{
				return id;
			}
		}
		public int GoodsId
		{
			get
			{
				return goodsId;
			}
		}
		public string Name
		{
			get
			{
				return name;
			}
		}
		public int Score
		{
			get
			{
				return score;
			}
		}

		//消耗商品名


		private string name;

		//积分上限
		private int score;
	}
}
