/*
 * Builds the battle's combatants and their combat stats, and keeps per-character lookup tables for
 * AI agents, status flags and temporary animation data. The team factory reads the current team's
 * role or monster data from the role and monster controls and hands each entry to a creator. It
 * then advances that side's team index, so the next call reads the next team. FightForceFactory
 * turns role, monster or summon config, plus optional server attributes, into a FightForce. The
 * pools are singletons keyed by Character, so a character must be added before its flags or clip
 * can be stored; status and clip calls for unregistered characters change nothing, and reads
 * return defaults.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// Static entry points, one per side and battle mode; each one consumes the current team from
    /// its control and then increments the matching team index.
    /// </summary>
    public class TeamMembersGenerateFactory
    {
        /// <summary>
        /// In PVE the main player is always created with isSelf true. Other roles become heroes
        /// unless the current copy is an assist-hero level whose record has passStar 0; in that
        /// case they are only registered with the damage tally as OUR-camp robots.
        /// PlotSupport.CreateCacheAssist runs in both cases.
        /// </summary>
        public static void CreateOurTeamWithPVE()
        {
            bool isAssistPVE = false;
            var arrs = CONFIG_plot.AssistHeroInfo.Keys();
            foreach (string k in arrs)
            {
                var v = CONFIG_plot.AssistHeroInfo.GetByKey(k);
                var record = CopyDataMgr.Instance.GetCopyLevelRecordByLevelID(v.levelId);
                // Because of the short-circuit, record is read only when the level id matches the
                // current copy, so a record must exist for the current copy's level, but not for
                // the others.
                if (v.levelId == BattleInfo.Instance.CopyID && record.passStar == 0)
                {
                    isAssistPVE = true;
                    // The first matching assist entry decides the mode, so the remaining entries
                    // are not checked.
                    break;
                }
            }
            var roleDataList = BattleRoleControl.Instance.GetTeamRoleDataFromOur();
            for (var i = 0; i < roleDataList.Count; i++)
            {
                var roleData = roleDataList[i];
                if (roleData.IsMainPlayer)
                {
                    PlayerCreator.Instance.create(roleData, null, true);
                }
                else
                {
                    if (!isAssistPVE)
                        HeroCreator.Instance.create(roleData);
                    else
                    {
                        // No model is created for this role here; the role only enters the damage
                        // statistics as a Robot.
                        DamageSumMgr.Instance.AddCharacterDamageValue(roleData,
                            BattleCommon.ePlayerCamp.OUR, BattleCommon.ePlayerType.Robot);
                    }
                }
            }

            PlotSupport.CreateCacheAssist();
            // The index is advanced after all roles are created, so a second call builds the next
            // team instead of the same one again.
            BattleRoleControl.Instance.IncrementOurTeamIndex();
        }

        /// <summary>
        /// Our PVP side: every role goes through the PVP creators with isSelf true, and then our
        /// team index advances.
        /// </summary>
        public static void CreateOurTeamWihtPVP()
        {
            var roleDataList = BattleRoleControl.Instance.GetTeamRoleDataFromOur();
		    InitPVP (roleDataList,true);
            BattleRoleControl.Instance.IncrementOurTeamIndex();
        }

        /// <summary>
        /// Enemy side of a server PVP battle: same role path as our side, but isSelf is false and
        /// the enemy team index is advanced instead.
        /// </summary>
        public static void CreateEnemyTeamWithServerPVP()
        {
            var roleDataList = BattleRoleControl.Instance.GetTeamRoleDataFromEnemy();
		    InitPVP(roleDataList,false);
            BattleRoleControl.Instance.IncrementEnenyTeamIndex();
        }

        /// <summary>
        /// A null monster list means there is no current monster team, and the method returns
        /// without advancing the monster index. Entries whose created monster tests false are
        /// skipped and never reach PlayerMgr.
        /// </summary>
        public static void CreateEnemyTeamWithPVE()
        {
            var monsterDataList = BattleMonsterControl.Instance.GetCurrentMonsterTeamData();
            if (monsterDataList == null)
            {
                return;
            }
            for (var i = 0; i < monsterDataList.Count; i++)
            {
                var monster = MonsterCreator.Instance.CreateMonster(monsterDataList[i]);
                if (monster)
                {
                    PlayerMgr.Instance.addMonster(monster);
                }
            }
            BattleMonsterControl.Instance.IncrementMonsterTeamIndex();
        }
        /// <summary>
        /// Server PVE builds enemies as monsters from role data rather than monster data, and
        /// advances the enemy role index, not the monster index. Unlike the monster-data variants,
        /// the list is not null-checked.
        /// </summary>
        public static void CreateEnemyTeamWithServerPVE()
        {
            var roleDataList = BattleRoleControl.Instance.GetTeamRoleDataFromEnemy();
            for (var i = 0; i < roleDataList.Count; i++)
            {
                var roleData = roleDataList[i];
                var monster = MonsterCreator.Instance.CreateMonster(roleData);
                if (monster)
                {
                    PlayerMgr.Instance.addMonster(monster);
                }
            }
            BattleRoleControl.Instance.IncrementEnenyTeamIndex();
        }

        /// <summary>
        /// Same flow as CreateEnemyTeamWithPVE, but each monster is built with CreatePVPMonster.
        /// </summary>
        public static void CreateEnemyTeamWithLocalPVP()
        {
            var monsterDataList = BattleMonsterControl.Instance.GetCurrentMonsterTeamData();
            if (monsterDataList == null)
            {
                return;
            }
            for (var i = 0; i < monsterDataList.Count; i++)
            {
                var monster = MonsterCreator.Instance.CreatePVPMonster(monsterDataList[i]);
                if (monster)
                {
                    PlayerMgr.Instance.addMonster(monster);
                }
            }
            BattleMonsterControl.Instance.IncrementMonsterTeamIndex();
        }

		/// <summary>
		/// Main players go through PlayerCreator and all others through HeroCreator, both with the
		/// given isSelf. The result is always true, and the two callers here discard it.
		/// </summary>
		private static bool InitPVP(List<BattleRoleData> roleDataList,bool isSelf)
		{
			for (var i = 0; i < roleDataList.Count; i++)
			{
				var roleData = roleDataList[i];
				if (roleData.IsMainPlayer)
				{
					PlayerCreator.Instance.createPVP(roleData, null,isSelf);
				}
				else
				{
                    HeroCreator.Instance.createPVP(roleData,isSelf);
				}
			}
			return true;
		}
    }

    /// <summary>
    /// Each builder copies fields from one or more sources onto a new FightForce in a fixed order,
    /// so where names overlap a later source overwrites an earlier one. It then derives the range,
    /// life, attack and energy values and calls CalcuPercent once those are set.
    /// </summary>
    public class FightForceFactory
    {
        /// <summary>
        /// Config-only role: the attrData string in the config is parsed into AttrData and copied
        /// over the config values, and current life starts at full life.
        /// </summary>
        internal static FightForce CreateRoleFightForce(CONFIG_role.RoleCfg roleCfg)
        {
            var fightForce = new FightForce();
            BeanCopyUtil.CopyFieldInfoToPropertyInfo(fightForce, roleCfg);
            var attrData = AttributeHelper.ParseAttrInfo2Obj<AttrData>(roleCfg.attrData);
            BeanCopyUtil.CopyFieldInfoToPropertyInfo(fightForce, attrData);
            // The range is computed from the already-copied stats and the config's positionType,
            // so it must come after both copies.
            fightForce.NormalAttackRange = BattlePositionHelper.GetAttackRange(fightForce, roleCfg.positionType);
            fightForce.curLife = fightForce.life;
            fightForce.CalcuPercent();
            fightForce.energyTransFactorList = createTransFactorList(roleCfg.energyTransFactor);
            return fightForce;
        }

        /// <summary>
        /// Role built from server data. The copies run in the order config, attrData, baseInfo. If
        /// curAttrData is given, it supplies live life and energy, and a max of zero or less keeps
        /// the copied maximum. Example: copied life 1000, MaxLife 0, CurLife 350 gives life 1000
        /// and curLife 350.
        /// </summary>
        internal static FightForce CreateRoleFightForce(AttrData attrData, RoleBaseInfo baseInfo,
            CurAttrData curAttrData, CONFIG_role.RoleCfg roleCfg)
        {
            var fightForce = new FightForce();
            BeanCopyUtil.CopyFieldInfoToPropertyInfo(fightForce, roleCfg);
            BeanCopyUtil.CopyFieldInfoToPropertyInfo(fightForce, attrData);
            BeanCopyUtil.CopyFieldInfoToPropertyInfo(fightForce, baseInfo);
            if (curAttrData != null)
            {
                fightForce.curLife = curAttrData.CurLife;
                fightForce.life = (curAttrData.MaxLife <= 0 ? fightForce.life : curAttrData.MaxLife);
                fightForce.curEnergy = curAttrData.CurEnergy;
                fightForce.energy = (curAttrData.MaxEnergy <= 0 ? fightForce.energy : curAttrData.MaxEnergy);
            }
            else
            {
                fightForce.curLife = fightForce.life;
            }
            fightForce.NormalAttackRange = BattlePositionHelper.GetAttackRange(fightForce, roleCfg.positionType);
            fightForce.energyTransFactorList = createTransFactorList(roleCfg.energyTransFactor);

            // initEnergy acts as a floor for starting energy. Example: initEnergy 50 and curEnergy
            // 20 gives 50, while curEnergy 80 stays 80. Without curAttrData, the floor is compared
            // with whatever curEnergy the copies left.
            if (fightForce.initEnergy > fightForce.curEnergy)
            {
                fightForce.curEnergy = fightForce.initEnergy;
            }
            fightForce.CalcuPercent();
            return fightForce;
        }

        /// <summary>
        /// A monster config has one Attack value, and attackType routes it. Example: Physical with
        /// Attack 120 gives physiqueAttack 120 and spiritAttack 0. Any other type puts the 120 into
        /// spiritAttack.
        /// </summary>
        internal static FightForce CreateMonsterFightForce(Monster monsterCfg)
        {
            var fightForce = new FightForce();
            BeanCopyUtil.CopyFieldInfoToPropertyInfo(fightForce, monsterCfg);
            // Current life is taken straight from the config's life, not from the copied
            // FightForce value.
            fightForce.curLife = monsterCfg.life;
            fightForce.NormalAttackRange = BattlePositionHelper.GetRange(monsterCfg.AttackRange);
            fightForce.physiqueAttack = (monsterCfg.attackType == (int)FightForce.EAttackType.Physical ? monsterCfg.Attack : 0);
            fightForce.spiritAttack = (monsterCfg.attackType != (int)FightForce.EAttackType.Physical ? monsterCfg.Attack : 0);
            fightForce.energyTransFactorList = createTransFactorList(monsterCfg.energyTransFactor);
            fightForce.CalcuPercent();
            return fightForce;
        }

        /// <summary>
        /// Monster counterpart of the server-data role builder: same copy order, curAttrData
        /// handling and initEnergy floor, with the monster's range and attack routing.
        /// </summary>
        internal static FightForce CreateMonsterFightForce(AttrData attrData, RoleBaseInfo baseInfo,
            CurAttrData curAttrData, Monster monsterCfg)
        {
            var fightForce = new FightForce();
            BeanCopyUtil.CopyFieldInfoToPropertyInfo(fightForce, monsterCfg);
            BeanCopyUtil.CopyFieldInfoToPropertyInfo(fightForce, attrData);
            BeanCopyUtil.CopyFieldInfoToPropertyInfo(fightForce, baseInfo);
            if (curAttrData != null)
            {
                fightForce.curLife = curAttrData.CurLife;
                fightForce.life = (curAttrData.MaxLife <= 0 ? fightForce.life : curAttrData.MaxLife);
                fightForce.curEnergy = curAttrData.CurEnergy;
                fightForce.energy = (curAttrData.MaxEnergy <= 0 ? fightForce.energy : curAttrData.MaxEnergy);
            }
            else
            {
                fightForce.curLife = fightForce.life;
            }
            fightForce.NormalAttackRange = BattlePositionHelper.GetRange(monsterCfg.AttackRange);
            fightForce.physiqueAttack = (monsterCfg.attackType == (int)FightForce.EAttackType.Physical ? monsterCfg.Attack : 0);
            fightForce.spiritAttack = (monsterCfg.attackType != (int)FightForce.EAttackType.Physical ? monsterCfg.Attack : 0);
            fightForce.energyTransFactorList = createTransFactorList(monsterCfg.energyTransFactor);

            if (fightForce.initEnergy > fightForce.curEnergy)
            {
                fightForce.curEnergy = fightForce.initEnergy;
            }
            fightForce.CalcuPercent();
            return fightForce;
        }

        /// <summary>
        /// Each summon stat is a flat config value plus a rate times the grantor's current
        /// FightForce stat, truncated by the int cast. Example: MonsterLife 500 and HeroLifeRate
        /// 0.5 with grantor life 2000 gives 1500. Life starts full.
        /// </summary>
        internal static FightForce CreateSummonFightForce(Character grantor, Summon summonCfg)
        {
            var fightForce = new FightForce();
            BeanCopyUtil.CopyFieldInfoToPropertyInfo(fightForce, summonCfg);

            //设置攻击、防御、生命
            fightForce.NormalAttackRange = BattlePositionHelper.GetRange(summonCfg.AttackRange);
            fightForce.life = (int)(summonCfg.MonsterLife + summonCfg.HeroLifeRate * grantor.fightForceControl.Data.life);
            fightForce.curLife = fightForce.life;
            fightForce.physiqueAttack =
                (summonCfg.attackType == (int)FightForce.EAttackType.Physical
                    ? (int)(summonCfg.MonsterAttack + summonCfg.HeroAttackRate * grantor.fightForceControl.Data.physiqueAttack)
                    : 0);
            // Spirit attack is set only when attackType is Magic, so a type that is neither
            // Physical nor Magic leaves both attacks at 0.
            fightForce.spiritAttack =
                (summonCfg.attackType == (int)FightForce.EAttackType.Magic
                    ? (int)(summonCfg.MonsterAttack + summonCfg.HeroAttackRate * grantor.fightForceControl.Data.spiritAttack)
                    : 0);
            fightForce.physiqueDef = (int)(summonCfg.MonsterPhysicalDefense +
                                           summonCfg.HeroPhysicalDefenseRate * grantor.fightForceControl.Data.physiqueDef);
            fightForce.spiritDef = (int)(summonCfg.MonsterMagicDefense +
                                         summonCfg.HeroMagicDefenseRate * grantor.fightForceControl.Data.spiritDef);
            fightForce.CalcuPercent();
            return fightForce;
        }

        /// <summary>
        /// Placeholder FightForce: the three magic-point values are zeroed, and every other member
        /// keeps its default.
        /// </summary>
        internal static FightForce CreateNoneFightForce()
        {
            var fightForce = new FightForce();
            fightForce.MaxMagicPoint = 0;
            fightForce.MagicDeltaValue = 0;
            fightForce.MagicReceiveValue = 0;
            return fightForce;
        }

        /// <summary>
        /// Splits a '|'-separated list of integers, for example "10|20|30" into [10, 20, 30]. Null
        /// or empty input gives an empty list. int.Parse throws FormatException on any piece that
        /// is not an integer, including the empty piece in "10||20".
        /// </summary>
        private static List<int> createTransFactorList(string energyTransFactor)
        {
            var energyTransList = new List<int>();
            if (!string.IsNullOrEmpty(energyTransFactor))
            {
                var energyList = energyTransFactor.Split('|');
                for (var i = 0; i < energyList.Length; i++)
                {
                    energyTransList.Add(int.Parse(energyList[i]));
                }
            }
            return energyTransList;
        }
    }

    /// <summary>
    /// Holds one auto-attack agent per character. Add keeps the first agent and ignores duplicates,
    /// Remove of an absent character does nothing, and ReSetCommonCD does nothing for an
    /// unregistered character.
    /// </summary>
    public class AutoAttackAgentPool
    {
        public Dictionary<Character, AutoAttackAgent> m_agentPool = new Dictionary<Character, AutoAttackAgent>();

        private static readonly AutoAttackAgentPool instance = new AutoAttackAgentPool();

        public static AutoAttackAgentPool Instance
        {
            get { return instance; }
        }

        public void Add(Character unit, AutoAttackAgent autoAttackAgent)
        {
            if (m_agentPool.ContainsKey(unit))
            {
                return;
            }
            m_agentPool.Add(unit, autoAttackAgent);
        }

        public void Remove(Character character)
        {
            m_agentPool.Remove(character);
        }

        private AutoAttackAgent get(Character character)
        {
            if (m_agentPool.ContainsKey(character))
            {
                return m_agentPool[character];
            }
            return null;
        }

        public void ReSetCommonCD(Character character, float commonCD)
        {
            var agent = get(character);
            if (agent != null)
            {
                agent.ResetCommonCD(commonCD);
            }
        }
    }

    /// <summary>
    /// Per-character status flags plus three battle-wide counters. The counters live on the
    /// instance, so they are only reset when Reset swaps the instance.
    /// </summary>
    public class CharacterStatusPool
    {
        public Dictionary<Character, CharacterStatusWraper> m_statusPool =
            new Dictionary<Character, CharacterStatusWraper>();

        private static CharacterStatusPool instance = new CharacterStatusPool();

        public static CharacterStatusPool Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Count of characters currently entering; SetEntering true and false calls must be paired
        /// for AnyMonsterEntering to go back to false.
        /// </summary>
        private int enteringCount = 0;
        /// <summary>
        /// Raised by AddDieCount and lowered by AddDismissCount; IsAllDieDismiss holds when they
        /// balance, including before any death.
        /// </summary>
        private int dieNotDissmissCount = 0;
        /// <summary>
        /// Compared for exact equality with the player list size in isAllExistWin.
        /// </summary>
        private int existWinCount = 0;

        public void Add(Character unit)
        {
            if (get(unit) == null)
            {
                m_statusPool.Add(unit, new CharacterStatusWraper(unit));
            }
        }

        public void Remove(Character character)
        {
            m_statusPool.Remove(character);
        }

        /// <summary>
        /// Only the static field is replaced. Code that still holds the old object keeps its
        /// dictionary and counters, so callers must fetch Instance again after a reset.
        /// </summary>
        public void Reset()
        {
            instance = new CharacterStatusPool();
        }

        private CharacterStatusWraper get(Character character)
        {
            if (character == null)
            {
                return null;
            }
            if (m_statusPool.ContainsKey(character))
            {
                return m_statusPool[character];
            }
            return null;
        }

        public void SetStatus(Character character, CharacterStatus status, bool statusValue)
        {
            var wrapper = get(character);
            if (wrapper != null)
            {
                wrapper.SetStatus(status, statusValue);
            }
        }

        public bool GetStatus(Character character, CharacterStatus status)
        {
            var statusValue = false;
            var wrapper = get(character);
            if (wrapper != null)
            {
                statusValue = wrapper.GetStatus(status);
            }
            return statusValue;
        }

        /// <summary>
        /// Sets the StopAI flag and also issues a stop command, whereas ResumeAI only clears the
        /// flag.
        /// </summary>
        public void PauseAI(Character unit)
        {
            SetStatus(unit, CharacterStatus.StopAI, true);
            BehaviourCommandControl.ExecuteStopCommand(unit);
        }

        public void ResumeAI(Character unit)
        {
            SetStatus(unit, CharacterStatus.StopAI, false);
        }

        /// <summary>
        /// unit is dereferenced for its animator even when it has no registered status, so it must
        /// be non-null here.
        /// </summary>
        public void Pause(Character unit)
        {
            SetStatus(unit, CharacterStatus.Paused, true);
            unit.animatorControl.Pause();
        }

        public void Resume(Character unit)
        {
            SetStatus(unit, CharacterStatus.Paused, false);
            unit.animatorControl.Resume();
        }

        public void SetAttackable(Character character, bool value)
        {
            SetStatus(character, CharacterStatus.Attackable, value);
        }

        public bool IsAttackable(Character character)
        {
            return GetStatus(character, CharacterStatus.Attackable);
        }

        /// <summary>
        /// Path and CommonSummon units neither count nor get the flag. For other units the counter
        /// changes even if the character is unregistered, and character must be non-null because
        /// its type is read first.
        /// </summary>
        public void SetEntering(Character character, bool value)
        {
            if (character.m_playerType == BattleCommon.ePlayerType.Path
                || character.m_playerType == BattleCommon.ePlayerType.CommonSummon)
            {
                return;
            }
            if (value)
            {
                enteringCount++;
            }
            else
            {
                enteringCount--;
            }
            SetStatus(character, CharacterStatus.Entering, value);
        }

        public bool AnyMonsterEntering()
        {
            return enteringCount > 0;
        }

        public bool IsEntering(Character character)
        {
            return GetStatus(character, CharacterStatus.Entering);
        }

        /// <summary>
        /// Only a true value issues the idle command; false just clears the flag.
        /// </summary>
        public void SetIdle(Character character, bool value = true)
        {
            SetStatus(character, CharacterStatus.Idle, value);
            if (value)
            {
                BehaviourCommandControl.ExecuteIdleCommand(character);
            }
        }

        public bool IsIdle(Character character)
        {
            return GetStatus(character, CharacterStatus.Idle);
        }

        /// <summary>
        /// Entering hard-straight issues the hurt command; leaving it only clears the flag.
        /// </summary>
        public void SetHardStraight(Character character,bool value)
        {
            SetStatus(character, CharacterStatus.HardStraight, value);
            if(value)
            {
                BehaviourCommandControl.ExecuteHurtCommand(character);
            }
        }

        public void AddDieCount()
        {
            dieNotDissmissCount++;
        }

        public void AddDismissCount()
        {
            dieNotDissmissCount--;
        }

        public bool IsAllDieDismiss()
        {
            return dieNotDissmissCount == 0;
        }

        public void addExistWinCount()
        {
            existWinCount  ++;
        }

        /// <summary>
        /// Holds only when exactly as many wins as listed players were counted; a count above the
        /// list size returns false.
        /// </summary>
        public bool isAllExistWin()
        {
            return PlayerMgr.Instance.GetPlayerList().Count == existWinCount;
        }
    }

    /// <summary>
    /// Starts with seven preset flags, where Attackable defaults to true and the rest to false.
    /// Setting a status that is not preset logs an error and stores nothing, and reading one
    /// returns false.
    /// </summary>
    public class CharacterStatusWraper
    {
        private Character m_owner;
        private Dictionary<CharacterStatus, bool> m_StatusDic = new Dictionary<CharacterStatus, bool>();

        public CharacterStatusWraper(Character owner)
        {
            m_owner = owner;
            m_StatusDic.Add(CharacterStatus.Entering, false);
            m_StatusDic.Add(CharacterStatus.StopAI, false);
            m_StatusDic.Add(CharacterStatus.Attackable, true);
            m_StatusDic.Add(CharacterStatus.HightLight, false);
            m_StatusDic.Add(CharacterStatus.HardStraight, false);
            m_StatusDic.Add(CharacterStatus.Idle, false);
            m_StatusDic.Add(CharacterStatus.Paused, false);
        }

        public void SetStatus(CharacterStatus status, bool statusValue)
        {
            if (m_StatusDic.ContainsKey(status))
            {
                m_StatusDic[status] = statusValue;
            }
            else
            {
                Debug.LogError("[CharacterStatusWraper] 状态不存在，请检查代码!");
            }
        }

        public bool GetStatus(CharacterStatus status)
        {
            return m_StatusDic.ContainsKey(status) && m_StatusDic[status];
        }
    }

    /// <summary>
    /// Same keyed-pool pattern as CharacterStatusPool, holding a forced animation clip name per
    /// character.
    /// </summary>
    public class CharacterTmpDataPool
    {
        public Dictionary<Character, CharacterTmpDataWraper> m_statusPool =
            new Dictionary<Character, CharacterTmpDataWraper>();

        private static CharacterTmpDataPool instance = new CharacterTmpDataPool();

        public static CharacterTmpDataPool Instance
        {
            get { return instance; }
        }

        public void Add(Character unit)
        {
            if (get(unit) == null)
            {
                m_statusPool.Add(unit, new CharacterTmpDataWraper(unit));
            }
        }

        public void Remove(Character character)
        {
            m_statusPool.Remove(character);
        }

        /// <summary>
        /// As with the status pool, only the static field is replaced, so code holding the old
        /// object keeps its data.
        /// </summary>
        public void Reset()
        {
            instance = new CharacterTmpDataPool();
        }

        private CharacterTmpDataWraper get(Character character)
        {
            if (character == null)
            {
                return null;
            }
            if (m_statusPool.ContainsKey(character))
            {
                return m_statusPool[character];
            }
            return null;
        }

        public void SetForcePlayClip(Character character, string clip)
        {
            var wrapper = get(character);
            if (wrapper != null)
            {
                wrapper.setForcePlayClip(clip);
            }
        }

        /// <summary>
        /// Returns null for an unregistered character, but string.Empty for a registered one whose
        /// clip was never set.
        /// </summary>
        public string GetForcePlayClip(Character character)
        {
            string clip = null;
            var wrapper = get(character);
            if (wrapper != null)
            {
                clip = wrapper.getForcePlayClip();
            }
            return clip;
        }
    }

    public class CharacterTmpDataWraper
    {
        private Character m_owner;
        private string m_forcePlayClip = string.Empty;

        public CharacterTmpDataWraper(Character owner)
        {
            m_owner = owner;
        }

        public void setForcePlayClip(string clip)
        {
            m_forcePlayClip = clip;
        }

        public string getForcePlayClip()
        {
            return m_forcePlayClip;
        }
    }
	
	/// <summary>
	/// Base for battle units. InitData must run before the first Update, because OnUpdate uses the
	/// ShaderControl it creates. Update forwards TimeHelper's system delta time to OnUpdate each
	/// frame.
	/// </summary>
	public abstract class BaseCharacter : MonoBehaviour
    {
		protected string _uuid;
		protected int _modelId;
		protected string _templateId;
		
		protected GameObject _modelObject;
		protected BoxCollider _boxCollider;
		
		protected UnitInfo _unitInfo;
		protected ShaderControl _shaderControl;
		
		protected BehaviourCommandControl _behaviourCommandControl;
		
		public string UUID
		{
			get { return _uuid; }
			set { _uuid = value; }
		}

		public int ModelId
		{
			get { return _modelId; }
			set { _modelId = value; }
		}

		public string TemplateId
		{
			get { return _templateId; }
			set { _templateId = value; }
		}

		public GameObject ModelObject
		{
			get { return _modelObject; }
		}

		public BoxCollider ModelBoxCollider
		{
			get { return _boxCollider; }
		}

		public UnitInfo UnitInfo
		{
			get { return _unitInfo; }
			set { _unitInfo = value; }
		}

		public ShaderControl ShaderControl
		{
			get { return _shaderControl; }
			set { _shaderControl = value; }
		}

		/// <summary>
		/// Releases the shader control, cleans the unit info, returns the model to the battle pool
		/// if it exists, and then destroys this GameObject.
		/// </summary>
		public virtual void OnDestroy()
        {
            if (_shaderControl != null)
            {
                _shaderControl.Destroy();
            }

            if (_unitInfo != null)
            {
                _unitInfo.Clean();
            }

            if (_modelObject)
            {
                GameFramework.Pools.DeleteFromBattlePool(_modelObject);
            }
            Destroy(this.gameObject);
        }
		
		/// <summary>
		/// Empty hook that subclasses override.
		/// </summary>
		public virtual void Clean()
		{
			
		}
		
		public virtual void InitData()
		{
			// The model is a child named after the model id, for example "1001" for id 1001. If no
			// such child exists, transform.Find returns null and reading .gameObject throws.
			_modelObject = transform.Find(_modelId.ToString()).gameObject;
            _boxCollider = GetComponentInChildren<BoxCollider>();

            _behaviourCommandControl = new BehaviourCommandControl();

            _unitInfo = new UnitInfo(this);
            _shaderControl = new ShaderControl(this.gameObject);
		}

        protected virtual void OnUpdate(float delta)
        {
            _shaderControl.OnUpdate(delta);
        }

        private void Update()
        {
            OnUpdate(TimeHelper.GetSystemDeltaTime());
        }
    }
	
}
