/*
 * Holds the state of a team-formation (embattle) screen: copies of the player's teams, the whole
 * hero list with each hero tagged by team, the filtered bottom list and the selected hero.
 * EmbattleData answers read queries through IEmbattleData. EmbattleDataMgr changes that data and
 * pushes it to listeners through dataStream. Create must run first, because it copies the teams,
 * builds the hero list and then filters the bottom list from it. None of the methods that change
 * data fire the stream, so callers call FireData afterwards to tell subscribers.
 */
using System;
using System.Collections.Generic;
using BattleCommon;
using FRP;
using PeakArenaService;
using UnityEngine;

namespace Embattle
{
    public sealed class EmbattleDataMgr
    {
        public EmbattleData data;
        public const int MAX_TEAM_HERO_CNT = 5;

        /// <summary>
        /// Plain data shared with the manager, which writes its fields directly; the getters treat
        /// a null teams list or an out-of-range curTeamIndex as "no current team".
        /// </summary>
        public class EmbattleData : IEmbattleData
        {
            public List<TeamInfo> teams;
            /// <summary>
            /// Kept as given to Create, not copied; UpTeamInfo reaches an entry by walking it.
            /// </summary>
            public IEnumerable<TeamInfo> upTeams;
            public CopyTypeEnum copyEnum;
            /// <summary>
            /// Index of the team being edited, used both in teams and as a position in upTeams.
            /// </summary>
            public int curTeamIndex;
            /// <summary>
            /// The main role comes first, followed by every hero sorted with RoleMgr.CompareHas;
            /// each entry's TeamId is -1 or the id of the team that holds it.
            /// </summary>
            public List<tagRoleData> allHeroList;
            /// <summary>
            /// Rebuilt only by UpdateBottomList, so it can lag behind allHeroList after
            /// UpdateAllHeroList replaces that list.
            /// </summary>
            public List<tagRoleData> bottomHeroList;

            public tagRoleData curSelectHero;


            public string MagicID
            {
                get
                {
                    // Returns an empty string when there is no current team.
                    TeamInfo team = teams != null && teams.Count > curTeamIndex ? teams[curTeamIndex] : null;
                    return team != null ? team.MagicId : string.Empty;
                }
            }

            /// <summary>
            /// Sums the main role's Fighting and the Fighting of each hero in the current team;
            /// heroes with no attribute data are skipped. For example, 1000 for the main role plus
            /// heroes at 300 and 200 gives 1500. With no current team, only the main role's value
            /// is returned.
            /// </summary>
            public int Power
            {
                get
                {
                    tagPlayerData mainRole = NSGameData.GameData.MainRole;

                    RoleAttrData attr = NSGameData.GameData.GetAttrDatabyDataHolder(mainRole.UUID);
                    int power = attr.Fighting;
                    TeamInfo ti = teams != null&&teams.Count>curTeamIndex?teams[curTeamIndex]:null;
                    if(ti == null)
                    {
                        return power;
                    }
                    foreach(var id in ti.HeroIds)
                    {
                        RoleAttrData d = NSGameData.GameData.GetAttrDatabyDataHolder(id);
                        if(d != null)
                        {
                            power += d.Fighting;
                        }
                    }

                    return power;
                }
            }

            public ITeamInfo UpTeamInfo
            {
                get
                {
                    // Counts through the enumerable until it reaches curTeamIndex, so an index of
                    // 2 returns the third up-team, and null comes back if there are fewer entries.
                    if(upTeams == null||curTeamIndex<0)
                    {
                        return null;
                    }
                    
                    int i = 0;
                    foreach(var team in upTeams)
                    {
                        if(i == curTeamIndex)
                        {
                            return team;
                        }
                        i++;
                    }
                    return null;
                }
            }

            /// <summary>
            /// Builds a new list on each call, with the main role first and then the team's heroes
            /// in heroPositions order. It also writes each stored position onto the shared role
            /// object's Position.
            /// </summary>
            public IEnumerable<tagRoleData> MidTeamHeros
            {
                get
                {
                    // Gives null, not an empty list, when curTeamIndex is past the last team.
                    if(teams.Count <= curTeamIndex)
                    {
                        return null;
                    }
                    List<tagRoleData> rs = new List<tagRoleData>();
                    rs.Add(NSGameData.GameData.MainRole);
                    TeamInfo ti = teams[curTeamIndex];
                    foreach(var pos in ti.heroPositions)
                    {
                        var heroId = pos.heroId;
                        tagRoleData role = NSGameData.GameData.Instance.GetHeroByUUId(heroId);
                        role.Position = pos.pos;
                        rs.Add(role);
                    }
                    return rs;
                }
            }

            /// <summary>
            /// The heroes offered for selection (the bottom list) with their count; null before
            /// the bottom list is first built.
            /// </summary>
            public FP.Tuple<int, IEnumerable<IHeroData>> HeroSet
            {
                get
                {
                    if (bottomHeroList == null)
                    {
                        return null;
                    }
                    // ConvertAll builds a new list on each read, so callers get a snapshot rather
                    // than the live bottom list.
                    return new FP.Tuple<int, IEnumerable<IHeroData>>(bottomHeroList.Count, bottomHeroList.ConvertAll<IHeroData>(s => s));
                }
            }

            public tagRoleData CurSelectHero
            {
                get
                {
                    return curSelectHero;
                }
            }

            public int CurTeamIndex
            {
                get
                {
                    return curTeamIndex;
                }
            }

            public int GetTeamIDByIndex(int teamIdx)
            {
                // Returns 0 for a missing teams list or an index past the end.
                if(teams == null || teams.Count <= teamIdx)
                {
                    return 0;
                }
                return teams[teamIdx].teamId;
            }

            public int GetTeamIndex(int teamID)
            {
                if(teams == null)
                {
                    return -1;
                }
                // Searches from the last team backwards, so with duplicate ids the highest index
                // wins: ids [3,7,3] and teamID 3 give 2. Returns -1 when nothing matches.
                for(int i = teams.Count; i > 0; i--)
                {
                    var t = teams[i - 1];
                    if(t.teamId == teamID)
                    {
                        return i - 1;
                    }
                }
                return -1;
            }

            public int GetHeroCnt(int teamIdx)
            {
                if(teams == null || teams.Count <= teamIdx)
                {
                    return 0;
                }
                return teams[teamIdx].heroIds.Count;
            }

            public CopyTypeEnum CopyEnum
            {
                get
                {
                    return copyEnum;
                }
            }

            public int TeamCnt
            {
                get
                {
                    return teams != null ? teams.Count : 0;
                }
            }

            /// <summary>
            /// The main role counts as a member even when no current team exists, because that
            /// check runs before the range test.
            /// </summary>
            public bool IsInCurTeamOrIsMainRole(string uuid)
            {
                if(NSGameData.GameData.MainRole.UUID.Equals(uuid))
                {
                    return true;
                }
                if(curTeamIndex < 0 || teams == null || teams.Count <= curTeamIndex)
                {
                    return false;
                }
                var teamInfo = teams[curTeamIndex];
                return teamInfo.heroIds.Exists(s => s.Equals(uuid));
            }

            /// <summary>
            /// Adds up each team's HeroCnt, not heroIds.Count as GetHeroCnt does.
            /// </summary>
            public int GetHeroCntInTeams()
            {
                int cnt = 0;
                foreach(var team in teams)
                {
                    cnt += team.HeroCnt;
                }
                return cnt;
            }
        }

        /// <summary>
        /// Listeners subscribe through DataUpdator, and FireData pushes the current data object to
        /// them.
        /// </summary>
        public FRP.EventStreamPower<IEmbattleData> dataStream = EventStream.Create<IEmbattleData>();
        public FRP.IEventStream<IEmbattleData> DataUpdator
        {
            get
            {
                return dataStream;
            }
        }

        private EmbattleDataMgr()
        {
            data = new EmbattleData();
            // The stream is handed the initial data object as soon as the manager exists.
            dataStream.Hold(data);
        }

        public IEmbattleData Data
        {
            get
            {
                return data;
            }
        }

        public static EmbattleDataMgr Create(IEnumerable<TeamInfo> _teams, IEnumerable<TeamInfo> _upTeams,CopyTypeEnum type)
        {
            EmbattleDataMgr rs = new EmbattleDataMgr();
            rs.UpdateTeams(_teams);
            rs.data.upTeams = _upTeams;
            rs.data.copyEnum = type;
            // An always-true predicate makes the first bottom list a copy of allHeroList,
            // including the main role.
            rs.UpdateBottomList(s => true);
            return rs;
        }

        public void FireData()
        {
            dataStream.Fire(data);
        }

        /// <summary>
        /// Returns true only when the current team's magic actually changes. It returns false for
        /// no current team, a null magic or one with an empty id, or the magic already equipped.
        /// </summary>
        public bool UpdateMagic(tagMagicData magic)
        {
            if(data.teams == null || data.curTeamIndex < 0 || data.curTeamIndex >= data.teams.Count)
            {
                return false;
            }
            TeamInfo team = data.teams[data.curTeamIndex];
            if(team == null)
            {
                return false;
            }
            if(magic == null || string.IsNullOrEmpty(magic.id) || team.magicId.Equals(magic.id))
            {
                return false;
            }
            team.magicId = magic.id;
            int extendValue = 0;
            if(magic != null)
            {
                // Int32.TryParse sets extendValue to 0 when the Data1 attribute does not parse, so
                // the stored level becomes 0.
                Int32.TryParse(magic.getExtendAttr(ItemBag.EItemAttributeType.Data1), out extendValue);
            }
            team.magicLevel = extendValue;
            return true;
        }

        public void UpdateCurSelHero(string uuid)
        {
            // List.Find gives null when no hero has this UUID, which clears the selection.
            data.curSelectHero = data.allHeroList.Find(s => string.Equals(s.UUID, uuid));
        }

        /// <summary>
        /// Returns false if the target index is past the last team or the hero is already in that
        /// team. Otherwise the hero leaves whichever team holds it (searching from the last team)
        /// and takes the next free slot in the target.
        /// </summary>
        public bool MoveHeroIntoTeam(string uuid, int idx)
        {
            if(data.teams == null || idx >= data.teams.Count)
            {
                return false;
            }
            TeamInfo team = data.teams[idx];
            bool inTeam = team.heroIds.Exists(s => s.Equals(uuid));
            if(inTeam)
            {
                return false;
            }
            for(int i = data.teams.Count; i > 0; i--)
            {
                TeamInfo curTeam = data.teams[i - 1];
                inTeam = curTeam.heroIds.Exists(s => s.Equals(uuid));
                if(inTeam)
                {
                    curTeam.RemoveHeroById(uuid);
                    break;
                }
            }
            tagRoleData role = data.allHeroList.Find(s => string.Equals(s.UUID, uuid));
            if(role != null)
            {
                // Collects the slots the target team already uses, so that
                // EmbattleFormationLogic.GetNextPositionIndex can pick the next one.
                List<int> poss = new List<int>(team.heroIds.Count);
                foreach(var pos in team.heroPositions)
                {
                    poss.Add(pos.pos);
                }
                BattleCommon.HeroEmbattleInfo hei;
                hei.id = uuid;
                hei.pos = EmbattleFormationLogic.GetNextPositionIndex(poss);
                team.AddHeroIdAndPosition(hei);
                // Updates the role's Position and TeamId in place instead of calling
                // UpdateAllHeroList.
                role.Position = hei.pos;
                role.TeamId=team.teamId;
                return true;
            }
            return false;
        }
        public void RemoveHeroFromTeam(string uuid)
        {
            if(string.IsNullOrEmpty(uuid))
            {
                return;
            }
            // Takes the hero out of the first team that holds it, and then rebuilds allHeroList,
            // which resets every role's TeamId mark.
            foreach(TeamInfo team in data.teams)
            {
                bool inTeam = team.heroIds.Exists(s => s.Equals(uuid));
                if(inTeam)
                {
                    team.RemoveHeroById(uuid);
                    break;
                }
            }
            UpdateAllHeroList();
        }

        public void UpdateTeams(IEnumerable<TeamInfo> teams)
        {
            if(teams == null)
            {
                data.teams = null;
            }
            else
            {
                // Each team is copied through TeamInfo.Create, so edits here do not touch the
                // caller's objects. Copies that come back null are dropped, which shifts later
                // indices down.
                data.teams = new List<TeamInfo>();
                foreach(TeamInfo ti in teams)
                {
                    TeamInfo cpyTeam = TeamInfo.Create(ti);
                    if(cpyTeam != null)
                    {
                        data.teams.Add(cpyTeam);
                    }
                }
            }
            UpdateAllHeroList();
        }

        public void UpdateAllHeroList()
        {
            data.allHeroList = NSGameData.GameData.Instance.getAllHeroList().ToList();
            data.allHeroList.Sort(RoleMgr.CompareHas);
            //把主角插入到第一位
            data.allHeroList.Insert(0, NSGameData.GameData.MainRole);
            //标记好每个角色是加在哪支队伍中了
            foreach(var role in data.allHeroList)
            {
                // Reset to -1 first, so a hero in no team loses any earlier mark. A hero listed in
                // several teams takes the id of the first one in list order.
                role.TeamId = -1;
                foreach(TeamInfo team in data.teams)
                {
                    bool inTeam = team.heroIds.Exists(s => s.Equals(role.UUID));
                    if(inTeam)
                    {
                        role.TeamId = team.teamId;
                        break;
                    }
                }
            }
        }

        public void UpdateBottomList(Predicate<tagRoleData> p)
        {
            // The filtered result is copied into a list so that bottomHeroList keeps its own
            // contents.
            var s = data.allHeroList.Filter(p);
            data.bottomHeroList = s.ToList();
        }

        public void Clear()
        {
            // Starts a fresh EmbattleData but leaves the stream alone; a later FireData sends this
            // new object.
            data = new EmbattleData();
        }
    }
}
