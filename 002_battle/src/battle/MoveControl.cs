/*
 * Moves the owner's transform each frame, either toward a target point or along a fixed direction.
 * Setters store speed, mode, target and direction; Run and Stop turn movement on and off, and a
 * new instance starts stopped. OnUpdate does nothing while stopped or while the owner has the
 * Paused status, and otherwise steps the owner by speed times the system delta time. In position
 * mode Vector3.zero means "no target", so a cleared target and a target at the world origin both
 * leave the unit standing.
 */
using UnityEngine;

namespace battle
{
    public class MoveControl
    {
        public enum MoveType
        {
            MOVE_TO_POSITION,
            MOVE_TO_DIRECTION
        }

        private Vector3 _velocity = Vector3.zero;

        private Character _owner;

        private float _speed;

        private bool _stop;

        private Vector3 _targetPos;
        private Vector3 _direction;
        private MoveType _type;

        public MoveControl(Character owner)
        {
            _owner = owner;
            _stop = true;
        }

        public void SetMoveType(MoveType type)
        {
            _type = type;
        }

        public void SetSpeed(float speed)
        {
            _speed = speed;
        }

        public void SetDirection(Vector3 direction)
        {
            // The direction is stored as a unit vector, so the speed alone sets the distance
            // moved; a zero vector stays zero and the unit does not move.
            _direction = direction.normalized;
        }

        public void SetTargetPosition(Vector3 targetPos)
        {
            _targetPos = targetPos;
        }

        public Vector3 GetTargetPosition()
        {
            return _targetPos;
        }

        public void Stop()
        {
            _stop = true;
            // Clearing the target means a later Run in position mode stands still until a new
            // target is set.
            _targetPos = Vector3.zero;
        }

        public void Run()
        {
            _stop = false;
        }

        private void PositionTypeMove(float deltaTime)
        {
            if (_targetPos == Vector3.zero)
            {
                return;
            }

            Vector3 deltaPos = _targetPos - _owner.transform.position;
            // Arrival is detected by overshoot, not by distance. With forward (1,0,0), x at 4.9,
            // target 5, speed 2 and dt 0.1, the unit steps to 5.1; next frame the target lies
            // behind it, the dot product is negative, and the target is cleared without snapping
            // back.
            if (Vector3.Dot(_owner.transform.forward, deltaPos) < 0)
            {
                _targetPos = Vector3.zero;
            }
            else
            {
                Vector3 curPos = _owner.transform.position + deltaPos.normalized*_speed*deltaTime;
                applyPosition(curPos);
            }
        }

        private void DirectionTypeMove(float deltaTime)
        {
            Vector3 curPos = _owner.transform.position + _direction*_speed*deltaTime;
            applyPosition(curPos);
        }


        private void applyPosition(Vector3 targetPos)
        {
            // With a smoothing time of 0, SmoothDamp lands on or right by curPos each frame;
            // _velocity carries SmoothDamp's state between calls.
            _owner.transform.position = Vector3.SmoothDamp(_owner.transform.position, targetPos, ref _velocity, 0f);
        }

        public void OnUpdate()
        {
            bool isPaused = CharacterStatusPool.Instance.GetStatus(_owner, CharacterStatus.Paused);

            if (_stop || isPaused)
            {
                return;
            }

            float deltaTime = TimeHelper.GetSystemDeltaTime();

            switch (_type)
            {
                    case MoveType.MOVE_TO_POSITION:
                    PositionTypeMove(deltaTime);
                    break;

                    case MoveType.MOVE_TO_DIRECTION:
                    DirectionTypeMove(deltaTime);
                    break;
            }
        }
    }
}
