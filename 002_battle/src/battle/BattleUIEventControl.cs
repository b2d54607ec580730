/*
 * Raises the FORCE_FULL_SKILL UI event, by its enum name, carrying the given character.
 */
using UnityEngine;

namespace battle
{
    public class BattleUIEventControl
    {	
    	public static void ForceFullSkill(Character ch)
        {		
    		UIEventSystem.UIEventMgr.Raise(BattleUIEvent.FORCE_FULL_SKILL.ToString(), ch);
    	}
    }
}
