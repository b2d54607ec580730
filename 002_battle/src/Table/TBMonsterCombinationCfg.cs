/*
 * Row of the team-battle monster combination table, exposed through getters only: id, three
 * monster team strings, battle time, level id, per-battle score, mail text and two reward strings.
 */
namespace Table
{
	public class TBMonsterCombinationCfg
	{
		private string id;
		public string Reward
		{
			get
			{
				return reward;
			}
		}
		public string Name
		{
			get
			{
				return name;
			}
		}
		public int CopyId
		{
			get
			{
				return copyId;
			}
		}
		public int ScoreGain
		{
			get
			{
				return scoreGain;
			}
		}
		public string Mail
		{
			get
			{
				return mail;
			}
		}
		public string MailReward
		{
			get
			{
				return mailReward;
			}
		}
		/// <summary>
		/// TBMonsterCombinationCfgHelper counts rows that share one Id as waves of the same group,
		/// so this Id need not be unique.
		/// </summary>
		public string Id
		{
			get
			{
				return id;
			}
		}

		private int battleTime;
		public int BattleTime
		{
			get
			{
				return battleTime;
			}
		}


		//怪物队
		private string monsterTeam1;
		public string MonsterTeam1
		{
			get
			{
				return monsterTeam1;
			}
		}


		//怪物队
		private string monsterTeam2;
		public string MonsterTeam2
		{
			get
			{
				return monsterTeam2;
			}
		}


		//怪物队
		private string monsterTeam3;
		public string MonsterTeam3
		{
			get
			{
				return monsterTeam3;
			}
		}


		//战斗结束奖励
		private string mailReward;

		//战斗结束X个人获得积分
		private int scoreGain;

		//战斗描述
		private string mail;

		//战斗关卡ID
		private int copyId;

		//名字
		private string name;

		//福利
		private string reward;

	}
}
