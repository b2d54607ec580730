/*
 * Holds the battle's units in three lists (own side, enemy side, summons) behind a static instance
 * and answers queries over them. Units enter through addMePlayer, addMonster and AddSummonUnit and
 * leave through RemoveUnit or CleanAllUnit. Most queries build a new list from GetAllUnitList or
 * GetUnitListByCamp, so callers may change what they get without touching the stored lists.
 * GetPlayerList, GetMonsterList and GetSummonList, by contrast, hand out the stored lists
 * themselves. OnRoundEnd runs buff, effect, idle and recovery steps in a fixed order, and OnUpdate
 * forwards the per-frame tick to the skill mask and invisible NPC holders.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using BattleCommon;

namespace battle
{
    public class PlayerMgr
    {
        /// <summary>
        /// Increases when RemoveUnit takes out a PLAYER-camp unit of type Me or ENEMY; CleanAllUnit
        /// keeps it, and only the new instance made by Reset starts again at zero.
        /// </summary>
        public int PlayerDeadCount { get; set; }

        public class LastDeathMonsterInfo
        {
            /// <summary>
            /// Filled by getLastDeathOfMonster, which builds a fresh object on every call.
            /// </summary>
            public Vector3 pos = Vector3.zero;
        }

        /// <summary>
        /// Built when the type initializes, so Instance never returns null.
        /// </summary>
        static PlayerMgr instance = new PlayerMgr();
        static public PlayerMgr Instance
        {
            get
            {
                return instance;
            }
        }


        public void Reset()
        {
            // Swaps the static field instead of clearing this object. Code still holding the old
            // reference keeps the old lists, while Instance returns the new, empty manager.
            instance = new PlayerMgr();
            SkillMaskStatusMgr.Reset();
            InvisibleNpcHolder.Instance.Reset();
        }

        public void OnUpdate()
        {
            SkillMaskStatusMgr.Instance.OnUpdate();
            InvisibleNpcHolder.Instance.OnUpdate();
        }

        List<Character> m_battlePlayerList = new List<Character>(); // 己方list
        List<Character> m_battleMonsterList = new List<Character>(); // 敌方list
        List<Character> m_battleSummonList = new List<Character>(); // 召唤物list

        public List<Character> GetPlayerList()
        {
            return m_battlePlayerList;
        }

        public List<Character> GetMonsterList()
        {
            return m_battleMonsterList;
        }

        public List<Character> GetSummonList()
        {
            return m_battleSummonList;
        }

        public Character GetBoss()
        {
            // Only the monster list is searched; the first Boss-type unit wins, and null means
            // none is tracked.
            for (int i = 0; i < m_battleMonsterList.Count; ++i)
            {
                if (m_battleMonsterList[i].m_playerType == BattleCommon.ePlayerType.ePlayerType_Boss)
                {
                    return m_battleMonsterList[i];
                }
            }
            return null;
        }

        public bool IsContainSummonUnit(Character unit)
        {
            return m_battleSummonList.Contains(unit);
        }

        public void RemoveUnit(Character unit)
        {
            // The unit is resumed before removal. It is then removed from all three lists, since
            // the caller need not know which holds it. List.Remove drops only the first
            // occurrence, and the add methods don't block duplicates.
            UnitActionControl.Instance.ResumeUnit(unit);
            if (unit.m_playerCamp == ePlayerCamp.PLAYER)
            {
                if (unit.m_playerType == BattleCommon.ePlayerType.ePlayerType_Me || unit.m_playerType == BattleCommon.ePlayerType.ENEMY)
                {
                    PlayerDeadCount += 1;
                }
            }
            m_battlePlayerList.Remove(unit);
            m_battleMonsterList.Remove(unit);
            m_battleSummonList.Remove(unit);
        }

        public List<Character> GetAllUnitList()
        {
            // Order is players, monsters, summons, which decides the first match in
            // GetRoleByModelId and GetModelByModelId.
            List<Character> units = new List<Character>();
            units.AddRange(m_battlePlayerList);
            units.AddRange(m_battleMonsterList);
            units.AddRange(m_battleSummonList);
            return units;
        }

        /// <summary>
        /// 获取同阵营战斗角色列表
        /// </summary>
        public List<Character> GetUnitListByCamp(ePlayerCamp camp, bool IsWithSummon = false, Condition<Character> condition = null)
        {
            // Starts from the camp's base list: monsters for BEATTACKED, players for PLAYER, none
            // for OTHERS. Summons of exactly that camp are appended when asked, so OTHERS can
            // still yield summons.
            List<Character> units = new List<Character>();

            switch (camp)
            {
                case ePlayerCamp.BEATTACKED:
                    units.AddRange(m_battleMonsterList);
                    break;
                case ePlayerCamp.PLAYER:
                    units.AddRange(m_battlePlayerList);
                    break;
                case ePlayerCamp.OTHERS:
                    break;
            }

            if (IsWithSummon)
            {
                units.AddRange(getSummonUnitList(camp));
            }
            if (condition != null)
            {
                // Walking backwards keeps RemoveAt from shifting elements not yet visited; a null
                // condition keeps every unit.
                for (int i = units.Count - 1; i >= 0; --i)
                {
                    if (!condition(units[i]))
                    {
                        units.RemoveAt(i);
                    }
                }
            }
            return units;
        }

        /// <summary>
        /// 获取同阵营战斗角色列表
        /// </summary>
        public List<Character> GetAllianceUnitList(Character target, bool IsWithSummon = false)
        {
            // A null target gives an empty list. Summons are left out by default, unlike
            // GetOpposeUnitList.
            if (target == null)
            {
                Debug.Log("The target is null!");
                return new List<Character>();
            }

            return GetUnitListByCamp(target.m_playerCamp, IsWithSummon);
        }

        /// <summary>
        /// 获取相反阵营的战斗角色列表
        /// </summary>
        public List<Character> GetOpposeUnitList(Character target, bool IsWithSummon = true, Condition<Character> condition = null)
        {
            if (target == null)
            {
                Debug.Log("The target is null!");
                return new List<Character>();
            }

            // Any camp other than PLAYER, OTHERS included, is treated as opposing PLAYER, and
            // PLAYER is opposed by BEATTACKED.
            ePlayerCamp targetCamp = target.m_playerCamp != ePlayerCamp.PLAYER ? ePlayerCamp.PLAYER : ePlayerCamp.BEATTACKED;

            return GetUnitListByCamp(targetCamp, IsWithSummon, condition);
        }

        /// <summary>
        /// Filter built on first use and shared by all instances, including the new one made by
        /// Reset; it rejects null and dead units.
        /// </summary>
        static Condition<Character> cre;

        /// <summary>
        /// Appends to targets without clearing it, and never includes summons. Living units of the
        /// camp are sorted with comparison (List.Sort is not stable) and the first targetCount are
        /// taken. A targetCount of 1 or less, even 0 or negative, still adds the first unit when
        /// one exists. Example: 5 living units and targetCount 3 add the first 3 after sorting, and
        /// targetCount 0 adds 1.
        /// </summary>
        public void GetAliveTargetsWithCamp(ePlayerCamp targetCamp, ref List<Character> targets, int targetCount, Comparison<Character> comparison)
        {
            var camp = targetCamp;
            bool IsWithSummon = false;
            if (cre == null)
            {
                cre = (Character unit) =>
                {
                    if (unit == null)
                    {
                        return false;
                    }
                    if (unit.IsDie())
                    {
                        return false;
                    }
                    return true;
                };
            }
            var lst = GetUnitListByCamp(camp, IsWithSummon, cre);
            lst.Sort(comparison);
            if (targetCount > 1)
            {
                for (int i = 0; i < lst.Count; ++i)
                {
                    if (i < targetCount)
                    {
                        targets.Add(lst[i]);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            else if (lst.Count > 0)
            {
                targets.Add(lst[0]);
            }
        }

        public void GetTargetsWithCamp(ePlayerCamp targetCamp, ref List<Character> targets, int targetCount, Comparison<Character> comparison, Condition<Character> condition)
        {
            // Same selection as GetAliveTargetsWithCamp, but summons are included and the caller's
            // condition replaces the living check, so a null condition lets dead units through.
            var lst = GetUnitListByCamp(targetCamp, true, condition);
            lst.Sort(comparison);
            if (targetCount > 1)
            {
                for (int i = 0; i < lst.Count; ++i)
                {
                    if (i < targetCount)
                    {
                        targets.Add(lst[i]);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            else if (lst.Count > 0)
            {
                targets.Add(lst[0]);
            }
        }

        private List<Character> getSummonUnitList(ePlayerCamp camp)
        {
            List<Character> units = new List<Character>();
            // Matches on the summon's own camp, so a summon tracked here appears only under the
            // camp it reports.
            for (int i = 0; i < m_battleSummonList.Count; ++i)
            {
                if (m_battleSummonList[i].m_playerCamp == camp)
                {
                    units.Add(m_battleSummonList[i]);
                }
            }
            return units;
        }

        /// <summary>
        /// 根据阵营判断敌方是否全部死亡
        /// </summary>
        public bool IsAllianceAllDie(BattleCommon.ePlayerCamp type)
        {
            // An empty camp counts as all dead, and OTHERS or any unlisted camp returns true after
            // logging. Summons are never checked here.
            bool isAllDie = true;
			switch (type)
			{
				case BattleCommon.ePlayerCamp.PLAYER:
					isAllDie = checkAllDie(m_battlePlayerList);
					break;
				case BattleCommon.ePlayerCamp.BEATTACKED:
					isAllDie = checkAllDie(m_battleMonsterList);
					break;
				case BattleCommon.ePlayerCamp.OTHERS:
					Debug.Log("Doesnt have this Camp : BattleCommon.ePlayerCamp.Other !");
					break;
				default:
					Debug.Log("ERROR Camp!");
					break;
			}
            return isAllDie;
        }

        /// <summary>
        /// 获取对方阵营是否全部死亡
        /// </summary>
        public bool OpposeAllDie(Character target)
        {
            // A null target also returns true. The opposing side is checked with its summons, so
            // one living summon makes the result false.
            bool isAllDie = true;

            if (target == null)
            {
                Debug.Log("The target is null!");
                return isAllDie;
            }

            List<Character> targets = GetOpposeUnitList(target, true);

            for (int i = 0; i < targets.Count; i++)
            {
                if (!targets[i].IsDie())
                {
                    isAllDie = false;
                    break;
                }
            }

            return isAllDie;
        }

        private bool checkAllDie(List<Character> list)
        {
            bool isAllDie = true;
            // The loop keeps going after a living unit is found, but the outcome is unchanged:
            // true only for an empty list or when every unit IsDie.
            if (list.Count != 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (!list[i].IsDie())
                    {
                        isAllDie = false;
                        continue;
                    }
                }
            }
            return isAllDie;
        }

        public void ShowAllUnitsFroPlot()
        {
            List<Character> units = GetAllUnitList();

            for (int i = 0; i < units.Count; ++i)
            {
                var unit = units[i];
                // The GameObject is activated first. Units whose animator state is Hide then get
                // DoHide; HideAllUnitsFroPlot only deactivates GameObjects.
                unit.gameObject.SetActive(true);

                if (unit.animatorControl.GetCurrentState() == CharacterEvent.Hide)
                {
                    unit.animatorControl.DoHide();
                }
            }
        }

        public void HideAllUnitsFroPlot()
        {
            List<Character> units = GetAllUnitList();

            for (int i = 0; i < units.Count; ++i)
            {
                units[i].gameObject.SetActive(false);
            }
        }

        public void ShowAllUnits()
        {
            List<Character> units = GetAllUnitList();
            // Unlike the Plot variants, these go through each unit's own Show and Hide rather than
            // toggling GameObjects.
            ShowMutilUnits(units);
        }

        public void HideAllUnits()
        {
            List<Character> units = GetAllUnitList();
            HideMutilUnits(units);
        }

        public void ShowMutilUnits(List<Character> unitList)
        {
            for (int i = 0; i < unitList.Count; i++)
            {
                unitList[i].Show();
            }
        }

        public void HideMutilUnits(List<Character> unitList)
        {
            for (int i = 0; i < unitList.Count; i++)
            {
                unitList[i].Hide();
            }
        }

        public void addMePlayer(Character player)
        {
            // A missing argument is skipped; the same unit can be added twice, and RemoveUnit
            // would then leave one copy behind.
            if (!player)
            {
                return;
            }
            m_battlePlayerList.Add(player);
        }

        public void addMonster(Character monster)
        {
            if (!monster)
            {
                return;
            }
            m_battleMonsterList.Add(monster);
        }

		public void AddSummonUnit(Character summonUnit)
		{
			if (!summonUnit)
			{
				return;
			}
			m_battleSummonList.Add(summonUnit);
		}

        /// <summary>
        /// 获取我方的主角
        /// </summary>
        public Character GetMainPlayer()
        {
            for (int i = 0; i < m_battlePlayerList.Count; i++)
            {
                var player = m_battlePlayerList[i];
                // CharacterUtil.IsMainPlayer decides the match, and only the own-side list is
                // searched.
                if (CharacterUtil.IsMainPlayer(player))
                {
                    return player;
                }
            }
            return null;
        }

        /// <summary>
        /// Set by SendDeathEventToMgr for BEATTACKED units only. Neither CleanAllUnit nor
        /// RemoveUnit clears it.
        /// </summary>
        Character m_lastDeathOfMonster;

        /// <summary>
        /// 获取X值最小的对象
        /// </summary>
        public Character GetMinXPlayer()
        {
            if (m_battlePlayerList.Count <= 0)
            {
                return null;
            }
            float minX = float.MaxValue;
            Character minXPlayer = null;
            for (int i = 0; i < m_battlePlayerList.Count; i++)
            {
                Character temp = m_battlePlayerList[i];
                // Dead and hidden players are skipped. Because the test is <=, a later player with
                // the same x replaces an earlier one. The result is null when every player is
                // skipped.
                if (!temp.IsDie() && !temp.IsHide)
                {
                    Vector3 position = temp.transform.position;
                    if (position.x <= minX)
                    {
                        minX = temp.transform.position.x;
                        minXPlayer = temp;
                    }
                }
            }
            return minXPlayer;
        }

        public Character GetRoleByModelId(int modelId, ePlayerCamp camp)
        {
            List<Character> units = GetAllUnitList();
            for (int i = 0; i < units.Count; i++)
            {
                Character role = units[i];
                // Both model id and camp must match, so the same model on opposite sides resolves
                // separately.
                if (role.ModelId == modelId && role.m_playerCamp == camp)
                {
                    return role;
                }
            }
            return null;
        }

        public GameObject GetModelByModelId(int modelId, ePlayerCamp camp)
        {
            List<Character> units = GetAllUnitList();
            for (int i = 0; i < units.Count; i++)
            {
                Character role = units[i];
                if (role.ModelId == modelId && role.m_playerCamp == camp)
                {
                    return role.gameObject;
                }
            }
            return null;
        }

        /// <summary>
        /// 根据阵营获取主角色
        /// </summary>
        public Character GetMainPlayWithCamp(ePlayerCamp camp)
        {
            // Only PLAYER and BEATTACKED are searched, without summons; the first unit of type
            // ePlayerType_Me is returned, otherwise null.
            List<Character> list = null;
            if (camp == ePlayerCamp.PLAYER)
            {
                list = m_battlePlayerList;
            }
            else if (camp == ePlayerCamp.BEATTACKED)
            {
                list = m_battleMonsterList;
            }
            else
            {
                return null;
            }

            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].m_playerType == BattleCommon.ePlayerType.ePlayerType_Me)
                {
                    return list[i];
                }
            }

            return null;
        }

        public void SendDeathEventToMgr(Character target)
        {
            if (target.m_playerCamp == ePlayerCamp.BEATTACKED)
            {
                m_lastDeathOfMonster = target;
            }
        }

        public LastDeathMonsterInfo getLastDeathOfMonster()
        {
            LastDeathMonsterInfo info = new LastDeathMonsterInfo();
            // With no recorded monster death the position is zero; otherwise the world position is
            // read at call time, not at death time.
            if (m_lastDeathOfMonster == null)
            {
                info.pos = Vector3.zero;
            }
            else
            {
                info.pos = m_lastDeathOfMonster.transform.position;
            }
            return info;
        }

        private void FinishAllPlayerFight()
        {
            for (int i = 0; i < m_battlePlayerList.Count; i++)
            {
                // Only living players are put back to idle.
                if (!m_battlePlayerList[i].IsDie())
                {
                    CharacterStatusPool.Instance.SetIdle(m_battlePlayerList[i]);
                }
            }
        }

        private void RoundPassHpAndEnergyRecover()
        {
            if (UIBattleMgr.instance.getCurrentRound() == -1)
            {//初始回合不不生效
                return;
            }
            for (int i = 0; i < m_battlePlayerList.Count; i++)
            {
                // Me, ENEMY and Hero types take their lifeReceive and energyReceive, while any
                // other type keeps 0. Example: a living hero with lifeReceive 50 and energyReceive
                // 10 has 50 and 10 passed to OnRecoverHp and OnRecoverSp. Dead units get nothing.
                int lifeRecover = 0;
                int energyRecover = 0;
                switch (m_battlePlayerList[i].m_playerType)
                {
                    case BattleCommon.ePlayerType.ePlayerType_Me:
                    case BattleCommon.ePlayerType.ENEMY:
                        {
                            lifeRecover = m_battlePlayerList[i].fightForceControl.Data.lifeReceive;
                            energyRecover = m_battlePlayerList[i].fightForceControl.Data.energyReceive;
                        }
                        break;
                    case BattleCommon.ePlayerType.ePlayerType_Hero:
                        {
                            lifeRecover = m_battlePlayerList[i].fightForceControl.Data.lifeReceive;
                            energyRecover = m_battlePlayerList[i].fightForceControl.Data.energyReceive;
                        }
                        break;
                }

                if (!m_battlePlayerList[i].IsDie())
                {
                    DamageUtil.OnRecoverHp(m_battlePlayerList[i], lifeRecover);
                    EnergyUtil.OnRecoverSp(m_battlePlayerList[i], energyRecover, true);
                }
            }
        }

        private void CleanAllEffect()
        {
            List<Character> units = GetAllUnitList();
            for (int i = 0; i < units.Count; i++)
            {
                // Living units with a skill manager lose all their effects; dead units are left as
                // they are.
                if (!units[i].IsDie())
                {
                    if (units[i].m_SkillMgr != null)
                    {
                        units[i].m_SkillMgr.DestroyAllEffect();
                    }
                }
            }
        }

        private void CleanAbleDispleEffect()
        {
            // Covers own-side players plus the invisible NPCs from NpcCreator, not monsters or
            // summons.
            List<Character> units = new List<Character>();
            units.AddRange(m_battlePlayerList);
            units.AddRange(NpcCreator.Instance.GetAllInvisibleNpc());
            for (int i = 0; i < units.Count; ++i)
            {
                var buffMgr = units[i].m_BuffMgr;
                if (buffMgr != null)
                {
                    buffMgr.DisableDispelBuffers();
                }
            }
        }

        public void CleanAllUnit()
        {
            // Only the lists are emptied; PlayerDeadCount and the last monster death remain until
            // Reset.
            m_battlePlayerList.Clear();
            m_battleMonsterList.Clear();
            m_battleSummonList.Clear();
        }

        public void OnRoundEnd()
        {
            // Buff disabling and effect cleanup come first, then living players go idle, and HP/SP
            // recovery runs last on units that are still alive.
            CleanAbleDispleEffect();
            CleanAllEffect();
            FinishAllPlayerFight();
            RoundPassHpAndEnergyRecover();
        }

        public bool SetModelTransformWithModelId(int modelId, ePlayerCamp camp, Vector3 position, Vector3 rotate, Vector3 scale)
        {
            // Uses the first model matching id and camp. With no match it returns false and
            // changes nothing; otherwise it overwrites local position, Euler rotation and scale.
            GameObject role = GetModelByModelId(modelId, camp);
            if (!role)
            {
                return false;
            }
            role.transform.localPosition = position;
            role.transform.localEulerAngles = rotate;
            role.transform.localScale = scale;
            return true;
        }
    }
}
