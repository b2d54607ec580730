/// <summary>
/// Battle kinds read from BattleInfo.LevelType (the copy row's levelType). BT_SCARECROW, the
/// training-dummy level, keeps its clock across rounds; its number is one no other level type uses.
/// </summary>
public enum BATTLE_TYPE
{
    BT_SCARECROW = 209,
}
