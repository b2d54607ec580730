/*
 * Counts action pauses per unit, using one shared instance. CharacterStatusPool.Pause is called on
 * a unit's first pause, and Resume is called when its count falls back to zero. All counts are
 * dropped when the battle finishes or is interrupted. Helper methods pause or resume groups of
 * units by camp or by exclusion. Other helpers show or hide every unit but one without touching
 * the counts.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    public class UnitActionControl
    {
        private Dictionary<Character, int> _pauseUnitMap = new Dictionary<Character, int>();

        private UnitActionControl()
        {
            BattleEventRegisterControl.NotCancelRegister(BattleEvent.FINISH.ToString(), (arg1, arg2) => {
                this._pauseUnitMap.Clear();
            });

            BattleEventRegisterControl.NotCancelRegister(BattleEvent.INTERRUPT_BATTLE.ToString(), (type, arg) => {
                this._pauseUnitMap.Clear();
            });
        }

        private static readonly UnitActionControl instance = new UnitActionControl();

        public static UnitActionControl Instance
        {
            get
            {
                return instance;
            }
        }

        #region Pause Or Resume
        public void PauseUnit(Character unit)
        {
            if (!_pauseUnitMap.ContainsKey(unit))
            {
                _pauseUnitMap.Add(unit, 0);
            }
            _pauseUnitMap[unit]++;

            // Only the step from 0 to 1 pauses the unit; later calls just raise the count.
            if (_pauseUnitMap[unit] == 1)
            {
                CharacterStatusPool.Instance.Pause(unit);
            }
        }

        public void ResumeUnit(Character unit)
        {
            if (!_pauseUnitMap.ContainsKey(unit))
            {
                return;
            }
            _pauseUnitMap[unit]--;
            // An extra resume at count 0 takes it to -1, calls Resume again, and is clamped back
            // to 0.
            if (_pauseUnitMap[unit] <= 0)
            {
                CharacterStatusPool.Instance.Resume(unit);
                _pauseUnitMap[unit] = 0;
            }
        }

        public void ResumeAllUnits()
        {
            // The keys are copied first so the loop does not enumerate the dictionary that
            // ResumeUnit writes to. Each known unit gets one step, so a unit paused twice stays
            // paused.
            List<Character> unitList = CollectionExtension.ToList<Character>(this._pauseUnitMap.Keys);
            for (int i = 0; i < unitList.Count; i++)
            {
                ResumeUnit(unitList[i]);
            }
        }

        public void ResumeOpposeUnits(BattleCommon.ePlayerCamp camp)
        {
            // Only units with an entry since the last clear are considered, and of those only the
            // ones whose camp equals the given camp.
            List<Character> unitList = CollectionExtension.ToList<Character>(this._pauseUnitMap.Keys);
            for (int i = 0; i < unitList.Count; i++)
            {
                if (unitList[i].m_playerCamp == camp)
                {
                    this.ResumeUnit(unitList[i]);
                } 
            }
        }

        public void PauseOpposeUnits(BattleCommon.ePlayerCamp camp)
        {
            // Takes the full unit list and pauses the units whose camp equals the argument.
            List<Character> unitList = PlayerMgr.Instance.GetAllUnitList();
            for (int i = 0; i < unitList.Count; i++)
            {
                if (unitList[i].m_playerCamp == camp)
                {
                    this.PauseUnit(unitList[i]);
                }
            }
        }

        public void HideAllButUnit(Character executor)
        {
            List<Character> unitList = PlayerMgr.Instance.GetAllUnitList();
            for (int i = 0; i < unitList.Count; i++)
            {
                // Uses a reference comparison, so the executor keeps its visibility.
                if (unitList[i] != executor)
                {
                    unitList[i].Hide();
                }
            }
        }

        public void ShowAllButUnit(Character executor)
        {
            List<Character> unitList = PlayerMgr.Instance.GetAllUnitList();
            for (int i = 0; i < unitList.Count; i++)
            {
                if (unitList[i] != executor)
                {
                    unitList[i].Show();
                }
            }
        }

        public void PauseAllButUnit(Character executor)
        {
            List<Character> unitList = PlayerMgr.Instance.GetAllUnitList();
            for (int i = 0; i < unitList.Count; i++)
            {
                if (unitList[i] != executor)
                {
                    this.PauseUnit(unitList[i]);
                }
            }
        }

        public void PauseAllButUnits(List<Character> executor)
        {
            List<Character> unitList = PlayerMgr.Instance.GetAllUnitList();
            for (int i = 0; i < unitList.Count; i++)
            {
                // Units in executor keep running. Every other unit gets one pause step that a
                // later resume must undo.
                if (!executor.Contains(unitList[i]))
                {
                    this.PauseUnit(unitList[i]);
                }
            }
        }
        #endregion
    }
}
