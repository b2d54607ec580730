/*
 * Holds the display state of one equipment slot for a hero: the equipment model id, the slot
 * index, the hero template id, a state and an attached level. The template-id constructor works
 * out the state from game data. If the hero has that equipment on, the state is On with the
 * equipped copy's level; otherwise it runs UpdateState. UpdateState and setNoneState decide
 * between wearable, composable and not-enough states. They compare the hero's level with the
 * equipment's level and check how many of the item the player owns and what ComposeMgr reports.
 * The other constructor takes a state as given.
 */
using UnityEngine;
using NSGameData;

public class EquipIconData
{
	/// <summary>
	/// Set only when the state becomes On; otherwise it stays at 0.
	/// </summary>
	public int attachLevel;
	public EquipIconData(int modelId, int equipIndex, string templateID)
	{
		this.equipIndex = equipIndex;
		this.id = modelId;
		this.roleId = templateID;
		HeroEquipCfg item = ItemCfgHelper.instance.getHeroEquipCfg(modelId);
		// A missing config is only logged; construction carries on.
		if (item == null)	
			GameUtil.ConfigErrorLog("HeroEquipCfg不存在id为"+modelId+"的数据");
		// None is the default, and it is what remains when no hero matches templateID.
		state = EquipItemState.None;
		tagRoleData hero = GameData.Instance.GetHeroByTempId(templateID);
		if (hero == null)
		{				
			return;
		}
		EquipItem equipcopy = hero.GetEquipCopyByModelID(modelId);
		if (equipcopy != null)
		{
			state = EquipItemState.On;
			attachLevel = equipcopy.Level;
			return;
		}
		else
		{
			UpdateState();
		}
		return;
	}

	/// <summary>
	/// This constructor leaves roleId null and attachLevel 0.
	/// </summary>
	public EquipIconData(int id, int equipIndex, EquipItemState state)
	{
		this.id = id;
		this.equipIndex = equipIndex;
		this.state = state;
		return;
	}

	public EquipItemState state { get; private set; }
	public string roleId { get; private set; }
	public int id { get; private set; }
	public int equipIndex { get; private set; }

	public void UpdateState()
	{
		HeroEquipCfg item = ItemCfgHelper.instance.getHeroEquipCfg(id);
		if (item == null)	
		{
			state = EquipItemState.None;
			GameUtil.ConfigErrorLog("HeroEquipCfg不存在id为"+id+"的数据");
		}
		tagRoleData hero = GameData.Instance.GetHeroByTempId(roleId);
		if(hero == null)
		{				
			return;
		}
		EquipItem equipcopy = hero.GetEquipCopyByModelID(id);
		if(equipcopy != null)
		{
			state = EquipItemState.On;
			attachLevel = equipcopy.Level;
		}
		if(state != EquipItemState.On)
		{
			// The wear and compose states shown gray are chosen when the hero's level is below the
			// equipment's level.
			setNoneState(hero.Level, item.level);
			if(state == EquipItemState.NotEnoughCompose || state == EquipItemState.NotEnough )
			{
				// A NotEnough or NotEnoughCompose result becomes MateAvailable when ComposeMgr
				// reports that the equipment is available.
				bool isAvailable = ComposeMgr.instance.CheckEquipAvailable(id, 1);
				if (isAvailable)
				{
					state = EquipItemState.MateAvailable;					
				}
			}
		}
	}

	void setNoneState(int roleLevel, int equipLevel)
	{
		int count = GameData.Instance.GetItemCountByModelId(id);
		if(count > 0 )
		{
			// Example: hero level 20 with equipment level 30 gives Gray_CanWear, and hero level 30
			// gives Green_CanWear.
			state = roleLevel < equipLevel ? EquipItemState.Gray_CanWear : EquipItemState.Green_CanWear;
		}
		else
		{
			ComposeState isAchievable = ComposeMgr.instance.CheckComposeRecursion(id);
			// A ComposeState not listed here leaves state unchanged.
			switch(isAchievable)
			{
				case ComposeState.NoCompose:
				state = EquipItemState.NotEnough;
				break;
				case ComposeState.NotEnough:
				state = EquipItemState.NotEnoughCompose;
				break;
				case ComposeState.Enough:			
				state = roleLevel < equipLevel ? EquipItemState.Gray_CanCompose : EquipItemState.Green_CanCompose;				
				break;
			}
		}
	}
}
