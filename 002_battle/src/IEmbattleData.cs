/*
 * Formation data contract: copy kind, magic ID, power, upper team info, middle-team heroes, the
 * selected hero, a hero set paired with an int, per-team hero counts, and a membership check by
 * uuid.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public interface IEmbattleData{
    CopyTypeEnum CopyEnum { get;}
    string MagicID { get;}
    int Power { get; }
    ITeamInfo UpTeamInfo { get; }
    IEnumerable<tagRoleData> MidTeamHeros { get; }
    tagRoleData CurSelectHero { get; }
    FP.Tuple<int, IEnumerable<IHeroData>> HeroSet { get; }
    int CurTeamIndex { get;}
    int GetHeroCnt(int teamIdx);
    int TeamCnt { get;}
    /// <summary>
    /// GetTeamIDByIndex and GetTeamIndex map in opposite directions between a team's position and
    /// its ID.
    /// </summary>
    int GetTeamIDByIndex(int teamIdx);
    int GetTeamIndex(int teamID);
    bool IsInCurTeamOrIsMainRole(string uuid);
}
