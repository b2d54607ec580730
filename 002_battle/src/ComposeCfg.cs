/*
 * Describes one compose recipe: cost, type and level, plus up to five material slots, each holding
 * an id, a count and a type, which GetComposeMate turns into a map.
 */
using UnityEngine;

public class ComposeCfg
{
	public int id;
	public int cost;
	public int composeType;
	public int mate1Id;
	public int mate1Count;
	public int mate1Type;
	public int mate2Id;
	public int mate2Count;
	public int mate2Type;
	public int mate3Id;
	public int mate3Count;
	public int mate3Type;
	public int mate4Id;
	public int mate4Count;
	public int mate4Type;
	public int mate5Id;
	public int mate5Count;
	public int mate5Type;
	public int composeLevel;
}
