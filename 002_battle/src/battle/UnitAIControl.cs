/*
 * Keeps a pause count per unit for AI, held by one shared instance and cleared when the battle
 * finishes. Every pause call forwards to CharacterStatusPool.PauseAI. ResumeAI is called only once
 * the count drops to zero or below. The bulk methods apply one pause or resume step to each unit.
 */
using System.Collections.Generic;

namespace battle
{
    public class UnitAIControl
    {
        private Dictionary<Character, int> _pauseUnitMap = new Dictionary<Character, int>();

        private UnitAIControl()
        {
            BattleEventRegisterControl.NotCancelRegister(BattleEvent.FINISH.ToString(), (arg1, arg2) => {
                this._pauseUnitMap.Clear();
            });
        }

        private static readonly UnitAIControl instance = new UnitAIControl();

        public static UnitAIControl Instance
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
            // Example: two pauses set the count to 2. One resume leaves it at 1, and the AI stays
            // paused.
            _pauseUnitMap[unit]++;

            CharacterStatusPool.Instance.PauseAI(unit);
        }

        public void ResumeUnit(Character unit)
        {
            if (!_pauseUnitMap.ContainsKey(unit))
            {
                // A unit that was never paused is skipped.
                return;
            }
            _pauseUnitMap[unit]--;
            if (_pauseUnitMap[unit] <= 0)
            {
                CharacterStatusPool.Instance.ResumeAI(unit);
                // Clamping to zero stops an extra resume from leaving the count negative for later
                // pauses.
                _pauseUnitMap[unit] = 0;
            }
        }

        public void PauseAllUnit()
        {
            List<Character> unitList = PlayerMgr.Instance.GetAllUnitList();
            for (int i = 0; i < unitList.Count; i++)
            {
                this.PauseUnit(unitList[i]);
            }
        }

        public void ResumeAllUnit()
        {
            List<Character> unitList = PlayerMgr.Instance.GetAllUnitList();
            // Each unit is resumed by one step only, so a unit paused twice stays paused.
            for (int i = 0; i < unitList.Count; i++)
            {
                this.ResumeUnit(unitList[i]);
            }
        }

        public void PauseMutilUnit(List<Character> unitList)
        {
            for (int i = 0; i < unitList.Count; i++)
            {
                this.PauseUnit(unitList[i]);
            }
        }

        public void ResumeMutilUnit(List<Character> unitList)
        {
            for (int i = 0; i < unitList.Count; i++)
            {
                this.ResumeUnit(unitList[i]);
            }
        }
        #endregion
    }
}
