/*
 * Behaviour-tree agent that runs a summon leftward at a speed picked at random between minSpeed
 * and maxSpeed. When the summon leaves the screen area, the agent destroys it and removes it from
 * PlayerMgr. TickCheckAction kills the summon as soon as its parent dies. TickIsDieAction reports
 * the summon's death, and TickRunForTargetAction issues the run command on every tick.
 * TickFinishAction succeeds only once the unit is outside the screen rectangle, after which
 * TickHideAction removes it.
 */
using System;
using Behave.Runtime;
using UnityEngine;

namespace battle
{
    public class RunSummonAIAgent: BARoleAILib_RunSummonBP
    {
        private Tree _tree=null;

        private float m_DeltaTime = 0;
        private Character _unit;
        private Character _parent;
        private Vector3 _direction;
        private Rect _screenRect;
        private float _speed;


        public RunSummonAIAgent(Character unit,Character parent,float minSpeed,float maxSpeed)
        {
            _unit = unit;
            _parent = parent;
            // The direction is fixed to negative x, so the summon always runs left.
            _direction = new Vector3(-1, 0, 0);
            _tree = BLRoleAILib.InstantiateTree(BLRoleAILib.TreeType.RunSummonTree, this);
            // Covers screen x from 0 to 1.2 times the screen width and y from 0 upward. Example:
            // on a 1000-pixel-wide screen a position counts as visible for x from 0 to 1200, so a
            // summon running left leaves once its screen x drops below 0.
            _screenRect = new Rect(0, 0, Screen.width * 1.2f, int.MaxValue);

            // The speed is picked once here and used for every run command.
            _speed = BattleUtil.Random(minSpeed,maxSpeed);
        }

        public BehaveResult Tick(float deltaTime)
        {
            if (_tree == null)
            {
                return BehaveResult.Failure;
            }
            m_DeltaTime = deltaTime;
            return _tree.Tick();
        }

        public override BehaveResult TickCheckAction(Tree sender)
        {
            if (_parent.IsDie())
            {
                // When the parent dies, this summon runs its own die command and the tree gets
                // Failure.
                BehaviourCommandControl.ExecuteRunSummonDieCommand(_unit);
                return BehaveResult.Failure;
            }

            return BehaveResult.Success;
        }

        public override BehaveResult TickIsDieAction(Tree sender)
        {
            if (_unit.IsDie())
            {
                //死亡后不再清空自己，而是让播放完死亡动画后清空自己
                return BehaveResult.Success;
            }

            return BehaveResult.Failure;
        }
        public override BehaveResult TickRunForTargetAction(Tree sender)
        {

            // Re-issued on every tick with the same direction and speed.
            BehaviourCommandControl.ExecuteSummmonRunCommand(
                _unit,_direction, _speed
            );
            return BehaveResult.Success;
        }

        public override BehaveResult TickFinishAction(Tree sender)
        {
            var panelScreenV3 = CameraMgr.Instance.GetMainCamera().WorldToScreenPoint(_unit.transform.position);

            // Failure while the unit is still within the rectangle, so the tree does not reach the
            // hide step.
            if (_screenRect.Contains(panelScreenV3))
            {
                return BehaveResult.Failure;
            }
            return BehaveResult.Success;
        }

        public override BehaveResult TickHideAction(Tree sender)
        {

            // The unit is destroyed first and then removed from PlayerMgr's list.
            _unit.OnDestroy();
            PlayerMgr.Instance.RemoveUnit(_unit);
            return BehaveResult.Success;
        }
    }
}
