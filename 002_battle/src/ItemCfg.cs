/*
 * Declares an item config type that adds nothing to BaseItemCfg's fields.
 */
using UnityEngine;

public class ItemCfg : BaseItemCfg
{
	
}
