/*
 * Ties a character's death to its removal. The constructor subscribes to the unit's DIE event; on
 * death, a DieToDisappear child plays its disappear effect before Remove runs, and without one
 * Remove runs at once. Destroy unsubscribes the handler.
 */
using UnityEngine;

namespace battle
{
    public class CharacterDieEvent : IDieControl
    {
        private Character _unit;

        public CharacterDieEvent(Character unit)
        {
            _unit = unit;
            _unit.AddStatusEvent(StatusEventType.DIE, ListenerDieEvent);
        }

        public void Destroy()
        {
            _unit.RemoveStatusEvent(StatusEventType.DIE, ListenerDieEvent);
        }

        private object ListenerDieEvent(params object[] obj)
        {
            DieToDisappear die = _unit.gameObject.GetComponentInChildren<DieToDisappear>();
            if (die != null)
            {
                die.Init(_unit, false);
            }
            if (die != null)
            {
                die.StartDisappear(Remove);
            }
            else
            {
                Remove();
            }
            return null;
        }
        private void Remove()
        {
            // The dismissal is counted in CharacterStatusPool before the unit is destroyed.
            CharacterStatusPool.Instance.AddDismissCount();
            _unit.OnDestroy();
        }
    }
}
