/*
 * Moves a camera along x only toward a target at 4.25 units per second, keeping its own y and z.
 * It snaps onto the target once the gap fits within one frame's step.
 */
using UnityEngine;
using GameFramework;

namespace battle
{
    public class CameraController
    {
        protected Transform m_Transform;
        protected float m_Speed;

        public CameraController(Transform transform)
        {
            m_Transform = transform;
            m_Speed = 4.25f;
        }

        public void ApplyPosition(Vector3 targetPos)
        {
            targetPos.y = m_Transform.position.y;
            targetPos.z = m_Transform.position.z;
            // With deltaTime 0.02, the step is 0.085; a gap of 1.0 moves 0.085 this frame, and a
            // gap of 0.05 snaps.
            if(Mathf.Abs(targetPos.x - m_Transform.position.x) > m_Speed * Time.deltaTime)
            {
                Vector3 movement = targetPos - m_Transform.position;
                m_Transform.position += movement.normalized * m_Speed * Time.deltaTime;
            }
            else if(m_Transform.position != targetPos)
            {
                m_Transform.position = targetPos;
            }
        }
    }
}
