/*
 * A shared instance, created on first use, that can check whether every hero in a list belongs to
 * the same camp as the first hero.
 */
using System.Collections.Generic;
using NSGameData;
using battle;

public class HeroCampBuffMgr
{

	private static HeroCampBuffMgr m_Instance;

	private int totalHeroCount = 4;

	public static HeroCampBuffMgr instance
	{
		get
		{
			if (m_Instance == null)
				m_Instance = new HeroCampBuffMgr();
			return m_Instance;
		}
	}

	//检查是不是同阵营
	private bool isSameCamp(List<tagRoleData> heroList)
	{
		// A null list counts as not the same camp; a one-element list counts as the same camp.
		if(heroList == null)
		{
			return false;
		}
		tagRoleData curRoleData = heroList[0];
		for(int i=1;i < heroList.Count;i++)
		{
			if(curRoleData.HeroCamp != heroList[i].HeroCamp)
			{
				return false;
			}
		}
		return true;
	}
	
}
