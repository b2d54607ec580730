/*
 * Group secret enums: resource kinds, grid counts, owner relation, view kinds and team list kinds.
 * The first four start with None at 0, so their real values begin at 1.
 */
using UnityEngine;

public enum GroupSecretResType
{
    None,
    Coin,
    Exp,
    Stone
}

public enum GroupSecretResGrid
{
    None,
    One,
    Two,
    Three
}

public enum GroupSecretOwner
{
    None,
    Mine,
    GroupMember,
    Enemy,
}

public enum GroupSecretViewType
{
    None,
    Reward,
    Defen,
    Enemy,
    EnemyReward,
    EnemyEmpty,
    Main
}

public enum GroupSecretTeamType
{
    MyTeam,
    Enemy,
    Invite,
    Recommend
}
