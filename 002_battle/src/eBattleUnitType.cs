/// <summary>
/// A unit's attack type as the role and magic tables hold it (attackType): 0 physical, 1 magic,
/// the numbers RoleCfgHelper.GetAttackTypeStr reads.
/// </summary>
public enum eBattleUnitType
{
	Battle_MonsterType_ATTACK = 0,
	Battle_MonsterType_MAGIC_ATTACK = 1,
}
