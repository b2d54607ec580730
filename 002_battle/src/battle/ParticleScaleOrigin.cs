/*
 * On the first Update only, divides this object's world scale per axis by its parent's local
 * scale. It multiplies the transform scale of the particle systems found under it by the x result,
 * and in mode one also their start size, speed and rotation. It then sets this object's local
 * scale to the result.
 */
using UnityEngine;

namespace battle
{
	/// <summary>
	/// Particle scale origin mode.
	/// </summary>
	public class ParticleScaleOrigin : MonoBehaviour
	{

		public ParticleScaleOriginMode mode;
		int cnt = 0;

		void SetScale()
		{
			Vector3 particleScale = this.transform.lossyScale;
			particleScale.x /= this.transform.parent.localScale.x;// 除了 全局 的 父级 缩放值 先
			particleScale.y /= this.transform.parent.localScale.y;
			particleScale.z /= this.transform.parent.localScale.z;
			foreach (var t in this.gameObject.GetComponentsInChildren<ParticleSystem>()) {
	
				if (mode == ParticleScaleOriginMode.one) {
					t.startSize *= particleScale.x;
					t.startSpeed *= particleScale.x;
					t.startRotation *= particleScale.x;
				}
				t.transform.localScale *= particleScale.x;
			}
			this.gameObject.transform.localScale = new Vector3(particleScale.x,particleScale.y,particleScale.z);
		}

		void Update()
		{
			cnt++;
			if (cnt == 1) {
				this.SetScale ();
			}
		}
	}

}
