/*
 * Places a spawned effect on a shooting bone or a target during Init, optionally parenting it so
 * it follows. Every frame after that it can keep the world rotation captured at Init, or move
 * between the target and a saved point depending on BattlePositionHelper.m_inManShowSpace. Update
 * does nothing until Init has set a live target.
 */
using UnityEngine;

namespace battle
{
	public class FxBindInfo : MonoBehaviour {

		public bool followPositionOnScenceChange;
		public bool noRotation;
		public bool applyMirrorWhenEnemy;
		public string bindpoint = string.Empty;
        public bool followBindpoint = true;
        public bool initPos = true;
        public bool initRot = true;
        public bool initScale = true;
        public bool initForward = true;

		Transform m_target;
		Quaternion m_oriRotation;
		Vector3 m_oriPosition;
		
		public void Init (Transform target, Transform ShootBone, bool isEnemy)
		{
            // Captured before any placement, so noRotation later restores the rotation the prefab
            // had at spawn, not the bone's or target's rotation.
            m_oriRotation = new Quaternion(transform.rotation.x, transform.rotation.y, transform.rotation.z, transform.rotation.w);
			
            m_target = target;

            if (initForward)
            {
                this.transform.forward = target.transform.forward;
            }

            if (ShootBone)
            {
                if (followBindpoint)
                {
                    this.transform.parent = ShootBone.transform;
                }

                if (initPos)
                {
                    transform.position = ShootBone.position;
                }

                if (initRot)
                {
                    transform.rotation = ShootBone.rotation;
                }
                
                if (initScale)
                {
                    transform.localScale = ShootBone.localScale;
                    // Only the x component drives particle scaling: a bone scale of (2,2,2)
                    // doubles particle size, speed, gravity and trail widths.
                    ParticleScaler.Instance.Scale(this.transform.localScale.x, this.gameObject);
                }
            }
            else if (GameObjectHelper.notNull(target))
            {
                if(followBindpoint)
				    this.transform.parent = target.transform;

				this.transform.position = new Vector3(target.transform.position.x, target.transform.position.y, target.transform.position.z);
            }

			if (followPositionOnScenceChange){
                // Snapshot taken after placement, so it is the point Update returns the effect to
                // outside the show space.
                m_oriPosition = this.transform.position;
            }	
			
			if (noRotation){

                transform.rotation = new Quaternion(m_oriRotation.x, m_oriRotation.y, m_oriRotation.z, m_oriRotation.w);
			}
				
			if (isEnemy && applyMirrorWhenEnemy){
				// Rotates about Y on top of whatever rotation the earlier steps left.
				transform.Rotate (0, 180, 0);
			}
			
		}

		void Update () {
			if (!m_target)
			return;
			
			// noRotation wins: when it is set, the position switching below never runs.
			if (noRotation){
				transform.rotation = new Quaternion(m_oriRotation.x, m_oriRotation.y, m_oriRotation.z, m_oriRotation.w);
			}
			else if (followPositionOnScenceChange){
				
				if(m_target && BattlePositionHelper.m_inManShowSpace)
				{
                    transform.position = new Vector3(m_target.position.x, m_target.position.y, m_target.position.z);
                }
				else
				{
					transform.position = new Vector3(m_oriPosition.x, m_oriPosition.y, m_oriPosition.z);
				}
			}
		}
	}
}
