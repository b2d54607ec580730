/*
 * Result modes that tally drops during a battle and sum them up when it ends, plus a static holder
 * for the active mode. FortuneResultData tracks gold gained and lost and counts monster kills
 * through a death-event listener. On FinishBattle it turns the gold into a capped percentage and a
 * grade image.
 */
using System;
using System.Collections.Generic;

namespace battle
{
	public class DefaultResultData : IResultData
	{
		private int _dropCount;

		public void AddDropItemData(int id, float percent, ref int totalCount, ref int realCount)
		{
			AddDropItemData(id, (int)percent, ref totalCount, ref realCount);
		}

		public void AddDropItemData(int id, int count, ref int totalCount, ref int realCount)
		{
			// Each call reports the running number of calls as totalCount and 0 as realCount; id
			// and count are not read.
			this._dropCount++;
			totalCount = this._dropCount;
			realCount = 0;
		}

        public void FinishBattle()
        {
           
        }
    }

	public class FortuneResultData : IResultData
    {
        public int gainGoldCount;
        public float gainGoldPercent;
        public int totalHurt = 0;
        public int killMonsterCount;
		public int deductGoldCount;
        public string gradeImage;
		private int id;

        public FortuneResultData()
        {
			BattleEventRegisterControl.Register(BattleEvent.MEMBER_DEAD.ToString(), (arg1, arg2) => {
				Character character = arg2 as Character;
				if (character == null)
					return;
				// Only AI-camp deaths count. Monster-type ones raise the kill count, and any AI
				// death with a FortuneDrop entry keyed modelId_level, such as 1001_5, adds a drop.
				if (character.m_playerCamp == BattleCommon.ePlayerCamp.AI) {
					if (character.m_playerType == BattleCommon.ePlayerType.ePlayerType_Monster) {
                        this.killMonsterCount++;
                    }
					CONFIG_battle.FortuneDrop config = CONFIG_battle.FortuneDrop.GetByKey(string.Format("{0}_{1}", character.ModelId, character.fightForceControl.Data.level));
                    if (config != null)
						DropBoxMgr.instance.AddDrop(character, config.drop);
            	}
			});
        }


     
        public void AddDropItemData(int id, float percent, ref int totalCount, ref int realCount)
		{
			// The count is a fraction of the current gold, so percent -0.2 with 500 gold gives
			// -100.
			AddDropItemData(id, (int)(percent * this.gainGoldCount), ref totalCount, ref realCount);
		}

		public void AddDropItemData(int id, int count, ref int totalCount, ref int realCount)
        {
			this.id = id;
			if (count < 0)
			{
				// A loss never takes gold below zero: with 80 gold and count -100, the deduction
				// is 80, leaving 0. realCount reports the amount actually moved.
				int realDeduct = this.gainGoldCount + count <= 0 ? this.gainGoldCount : -count;
				this.deductGoldCount += realDeduct;
				this.gainGoldCount -= realDeduct;
				realCount = realDeduct;
			}
			else
			{
                this.gainGoldCount += count;
				realCount = count;
			}
			totalCount = this.gainGoldCount;
        }

		public void FinishBattle()
        {
            var configFortune = CONFIG_copy.FortuneResult.GetByKey(BattleInfo.Instance.CopyID.ToString());
            if (configFortune == null)
                return;
			BattleInfo.Instance.m_ItemList.Add(new TagItemInfo(this.id, this.gainGoldCount));


            List<HurtValue> listData = DamageSumMgr.Instance.ListHurtValue;
            for (int i = 0; i < listData.Count; i++)
            {
                if (listData[i].m_Camp == BattleCommon.ePlayerCamp.MY)
                {
                    totalHurt += (int)listData[i].value;
                }
            }

            // 300 gold against a max of 400 gives 0.75; anything above max is clamped to 1.
            gainGoldPercent = (float)this.gainGoldCount / (float)configFortune.max;
            if (gainGoldPercent > 1.0f)
                gainGoldPercent = 1.0f;
        
            string[] images = configFortune.image.Split('|');

            string[] grades = configFortune.percent.Split('|');
            // percent holds triples of min, max and grade, and a negative max means no upper
            // bound. The first triple containing the whole percentage picks images[grade - 1].
            // With "0|49|1|50|-1|2", 75 matches the second triple and uses images[1].
            for (int i = 0; i < grades.Length; i += 3)
            {
                int percent1 = int.Parse(grades[i]);
                int percent2 = int.Parse(grades[i + 1]);
                if (percent2 < 0)
                    percent2 = int.MaxValue;
                int gradeLv = int.Parse(grades[i + 2]);
                var curPercent1 = (int)(gainGoldPercent * 100);
                if (curPercent1 >= percent1 && curPercent1  <= percent2)
                {
                    gradeImage = images[gradeLv - 1];
                    break;
                }
            }
			CONFIG_copy.FortuneResult.UnLoad();
			CONFIG_battle.FortuneDrop.UnLoad();
        }
    }

    public class ResultDataControl
    {
        static IResultData _mode;
        public static void SetMode(IResultData mode)
        {
            if (mode == null)
                return;
            _mode = mode;
        }

        public static IResultData GetMode()
        {
            // Logs an error and returns null when no mode has been set.
            if (_mode == null)
                UnityEngine.Debug.LogError("[DamageModeControl mode is null]");
            return _mode;
        }
    }
}
