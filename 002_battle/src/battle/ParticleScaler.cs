/*
 * Scales the particle effects under a GameObject through a stateless shared singleton. It
 * multiplies sizes, speeds, forces and trail widths on legacy particles, Shuriken particle systems
 * and trail renderers, on the object and its children. Values are multiplied in place, so repeated
 * calls compound: scaling by 2 twice gives 4.
 */
using UnityEngine;

namespace battle
{
    /// <summary>
    /// found in http://forum.unity3d.com/threads/how-to-scale-down-prefab-particles.34134/
    /// </summary>
	public class ParticleScaler
	{
        public ParticleScaler() { }

		static readonly ParticleScaler instance = new ParticleScaler();
		public static ParticleScaler Instance { 
			get {
				return instance;
			}
		}

		public void    Scale(float scaleFactor , GameObject target){
			scaleLegacySystems(scaleFactor , target);
			scaleShurikenSystems(scaleFactor, target);
			scaleTrailRenderers(scaleFactor, target);
		}

		void scaleShurikenSystems(float scaleFactor , GameObject target){
		    // GetComponentsInChildren without the inactive flag includes the target itself but
		    // skips inactive objects, so effects inside disabled children stay unscaled.
		    ParticleSystem[] systems = target.GetComponentsInChildren<ParticleSystem>();
			foreach (ParticleSystem system in systems){

			    system.startSpeed *= scaleFactor;
			    system.startSize *= scaleFactor;
				// Gravity scales along with speed, so a scaled effect keeps the same trajectory
				// shape relative to its size.
				system.gravityModifier *= scaleFactor;
			}
		}	

		void scaleLegacySystems(float scaleFactor , GameObject target){

			ParticleEmitter[] emitters = target.GetComponentsInChildren<ParticleEmitter>();
			ParticleAnimator[] animators = target.GetComponentsInChildren<ParticleAnimator>();
			
			for (int i = 0 ; i < emitters.Length ; i++) {
				
				ParticleEmitter emitter = emitters [i];
				emitter.minSize *= scaleFactor;
				emitter.maxSize *= scaleFactor;
				emitter.worldVelocity  *= scaleFactor;
				emitter.localVelocity  *= scaleFactor;
				emitter.rndVelocity *= scaleFactor;
			}
			for (int i = 0 ; i < animators.Length ; i++) {
				ParticleAnimator animator = animators[i];
				animator.force *= scaleFactor;
				animator.rndForce *= scaleFactor;
			}     
		}        
		
		void scaleTrailRenderers(float scaleFactor , GameObject target){

			//also scale trails
			TrailRenderer[] trailRenderers = target.GetComponentsInChildren<TrailRenderer> ();
			for (int i = 0 ; i < trailRenderers.Length ; i++) {
				
				var trailRenderer = trailRenderers[i];
				trailRenderer.startWidth *= scaleFactor ;
				trailRenderer.endWidth *= scaleFactor ;
			}
		}
	}
}
