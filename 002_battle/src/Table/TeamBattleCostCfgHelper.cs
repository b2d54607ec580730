/*
 * Answers challenge-count and purchase-cost questions for a team-battle difficulty. It reads cost
 * rows keyed "hardId_n" plus the difficulty's row in TeamBattleTeamCfgHelper. The NoOut variants
 * wrap the out-parameter methods into a two-element object array for Lua callers.
 */
namespace Table
{
	using LuaInterface;
	using System;
	public class TeamBattleCostCfgHelper : ICfgHelper<TeamBattleCostCfgHelper, TeamBattleCostCfg>
	{
		public override void ReLoad()
		{
			this.LoadByPath(ConfigMgr.instance.m_TeamBattleCostCfg);
		}

        /// <summary>
        /// 无需传出参数 可以在lua 中调用
        /// </summary>
        /// <param name="hardId"></param>
        /// <param name="buyTimes"></param>
        /// <returns>[0]total ,[1]初始次数</returns>
        public object[] GetTotalChallengeTimesNoOut(string hardId, int buyTimes)
        {
            // name receives the base challenge count, not a name, and becomes element [1].
            int name;
            object[] toReturn = new object[2];
            int total = GetTotalChallengeTimes(hardId, buyTimes, out name);
            toReturn[0] = total;
            toReturn[1] = name;
            return toReturn;
        }
        /// <summary>
        /// Sums Numbers over rows "hardId_1" through "hardId_buyTimes", then adds the difficulty's
        /// base Times, which also goes to total. For example, hardId "2" with buyTimes 2, two rows
        /// worth 1 each and a base of 3 returns 5 with total 3. A buyTimes of 0 or less skips the
        /// loop.
        /// </summary>
        public int GetTotalChallengeTimes(string hardId,int buyTimes,out int total)
        {
            total = 0;
            int totalChallengeTime = 0;
            for (int index = 1; index <= buyTimes; index++)
            {
                string id = hardId +'_' + index;
                TeamBattleCostCfg info = GetCfg(id);
                if (info != null)
                {
                    totalChallengeTime += info.Numbers;
                }else
                {
                    // A missing row is logged and adds nothing, and the loop carries on.
                    GameDebug.LogError(string.Format("cost配置表中不存在id为{0}的字段。。。",id));
                }
            }
            TeamBattleTeamCfg teamInfo = ICfgHelper<TeamBattleTeamCfgHelper, TeamBattleTeamCfg>.instance.GetCfg(hardId);
            if (teamInfo != null)
            {
                total = teamInfo.Times;
                totalChallengeTime += teamInfo.Times;
            }else
            {
                // A missing difficulty leaves total at 0, and only the purchased count is
                // returned.
                GameDebug.LogError(string.Format("TeamBattleTeamCfg中不存在难度id为{0}的配置。。", hardId));
            }
                return totalChallengeTime;
        }

        /// <summary>
        /// 无需传出name
        /// </summary>
        /// <param name="hardId"></param>
        /// <param name="alreadyBuy"></param>
        /// <returns>[0]:TagItemInfo ,[1]:name</returns>
        public object[] GetCostInfoNoOut(string hardId, int alreadyBuy)
        {
            string name=string.Empty;
            object[] toReturnInfo = new object[2];
            TagItemInfo info = GetCostInfo(hardId, alreadyBuy,out name);
            toReturnInfo[0] = info;
            toReturnInfo[1] = name;
            return toReturnInfo;
        }

        /// <summary>
        /// Reads the single row "hardId_alreadyBuy". Its cost "itemId_count", for example "3_50",
        /// yields item 3 × 50 and that item's name.
        /// </summary>
        public TagItemInfo GetCostInfo(string hardId,int alreadyBuy,out string name)
        {
            TagItemInfo toReturn = null;
            name = string.Empty;
            int count = 0;
            string id = hardId + '_' + alreadyBuy;
            TeamBattleCostCfg info = GetCfg(id);
            
            if (info!=null)
            {
                string[] itemInfos = info.Cost.Split('_');
                // Each failure path returns null: too few parts is logged, a bad count is not, a
                // bad item id is logged, and an unknown item leaves name empty.
                if (itemInfos.Length<2)
                {
                    GameDebug.LogError("解析cost表消耗出错，，，信息为:{0}", info.Cost);
                    return toReturn;
                }
                if(!int.TryParse(itemInfos[1], out count))
                {
                    return toReturn;
                }
                int itemId=0;
                if (int.TryParse(itemInfos[0], out itemId))
                {
                    BaseItemCfg itemInfo = ItemCfgHelper.instance.GetConfig(itemId);
                    if (itemInfo != null)
                    {
                        name = itemInfo.name;
                        toReturn = new TagItemInfo();
                        toReturn.itemID = itemId;
                        toReturn.itemNum = count;
                    }

                }else
                {
                    GameDebug.LogError(string.Format("解析cost的id出错，id为：{0}", itemInfos[0]));
                }
            }else
            {
                GameDebug.LogError(string.Format("TeamBattleCost不存在id 为{0}的配置，，", id));
            }
            return toReturn;
        }
    }
}
