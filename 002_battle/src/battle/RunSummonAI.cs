/*
 * AI for a summon that runs across the field. Init shows a drop model on the unit, registers DIE
 * and ENTER status handlers, hides the unit, creates the agent and plays the enter skill. Ticking
 * starts only after the first ENTER event that is not a re-entry, and that event also moves the
 * unit to y 0. On death the drop model is hidden and the unit escapes forward at a fixed run
 * speed. OnDispose removes both handlers.
 */
using UnityEngine;

namespace battle
{
    public class RunSummonAI : BaseAI
    {
        private Character _unit;
        private RunSummonAIAgent _summonAIAgent;
        private bool _canTick;


        public void Init(Character unit, Character parent, float minSpeed,float maxSpeed)
        {
            _unit = unit;

            CONFIG_battle.Drop cfg = CONFIG_battle.Drop.GetByKey("4");
            // The child object whose path is given by this drop config row is shown until the unit
            // dies.
            GameObject dropGo = _unit.gameObject.FindCom(cfg.modelPath);
            dropGo.SetActive(true);

            _unit.AddStatusEvent(StatusEventType.DIE, (args) =>
            {
                dropGo.SetActive(false);
                _unit.animatorControl.SetRunSpeed(5.5f);
                _unit.animatorControl.SetRunMoveType(MoveControl.MoveType.MOVE_TO_DIRECTION);
                _unit.animatorControl.SetRunDirection(_unit.transform.forward);
                // The unit turns to face the escape target before DoEscape starts the run.
                _unit.targetControl.FaceTarget(
                    _unit.animatorControl.GetRunTargetPosition());
                _unit.animatorControl.DoEscape();
                return null;
            });
            _unit.AddStatusEvent(StatusEventType.ENTER, (args) =>
            {
                bool isReEnter = (bool)args[0];
                // A re-entry leaves the position and the tick flag unchanged.
                if (!isReEnter)
                {
                    var pos = _unit.transform.localPosition;
                    pos.y = 0;
                    _unit.transform.localPosition = pos;
                    _canTick = true;
                }
                return null;
            });
            // The agent is created before the enter skill, so it already exists when the ENTER
            // handler lets OnUpdate tick it.
            BehaviourCommandControl.ExecuteHideCommand(_unit);
            _summonAIAgent = new RunSummonAIAgent(_unit, parent,minSpeed,maxSpeed);
            BehaviourCommandControl.ExecuteEnterSkillCommand(_unit);
        }

        protected override void OnUpdate()
        {
            // Nothing runs until the entry has finished.
            if(!_canTick)
                return;
            _summonAIAgent.Tick(_deltaTime);
        }

        protected override void OnDispose()
        {
            _unit.RemoveStatusEvent(StatusEventType.DIE);
            _unit.RemoveStatusEvent(StatusEventType.ENTER);
        }
    }
}
