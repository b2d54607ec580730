/*
 * Holds two public string name constants; instances carry no state.
 */
using UnityEngine;

public class FixEquipDefine
{
    public const string COIN_NAME = "ect_gold";
    public const string GOLD_NAME = "ect_diamonds";

	public FixEquipDefine ()
	{
	}
}
