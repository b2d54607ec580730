/*
 * Lazily created singleton that shakes any given Transform through a ShakeTransformHandler, adding
 * one to the object when it is absent. Both overloads pass zero rotation and use the vector as a
 * position offset. The first overload builds its own flat curve from a total time.
 */
using UnityEngine;
using battle;

/// <summary>
/// 战斗中Camera相机特效
/// </summary>
public class CameraShakeForLogic
{
	private static CameraShakeForLogic m_Instance;
	public CameraShakeForLogic () {}

	static CameraShakeForLogic() {}

	/// <summary>
	/// 负责为本类提供实例
	/// </summary>
	public static CameraShakeForLogic Instance
	{
		get
		{
			if (m_Instance == null) {
				m_Instance = new CameraShakeForLogic();
			}
			return m_Instance;
		}
	}

	public void Shake(Transform shakeTransorm, float pdelay, float shakeTotalTime, int pshakeCount, Vector3 pshakeDirection)
	{
		if (shakeTransorm == null) 
		{
			return;
		}
		ShakeTransformHandler handler = shakeTransorm.GetComponent<ShakeTransformHandler>();
		if (handler == null) 
		{
			handler = shakeTransorm.gameObject.AddComponent<ShakeTransformHandler>();
		}


		//create a curve
		Keyframe[] ks = new Keyframe[3];
		// Three keys all at value 1 give a constant full-strength curve. A shakeTotalTime of 0.6
		// puts the keys at 0, 0.3 and 0.6.
		ks[0] = new Keyframe(0,1);
		ks[1] = new Keyframe(shakeTotalTime/2.0f,1);
		ks[2] = new Keyframe(shakeTotalTime,1);

		AnimationCurve curve = new AnimationCurve(ks);

		handler.Shake(pdelay, pshakeCount, Vector3.zero, pshakeDirection, curve);

	}

	public void Shake(Transform shakeTransorm, float pdelay, int pshakeCount, Vector3 pshakePosition, AnimationCurve pshakeCurve)
	{
		if (shakeTransorm == null) 
		{
			return;
		}

		ShakeTransformHandler handler = shakeTransorm.GetComponent<ShakeTransformHandler>();
		if (handler == null) 
		{
			handler = shakeTransorm.gameObject.AddComponent<ShakeTransformHandler>();
		}
		handler.Shake(pdelay, pshakeCount, Vector3.zero, pshakePosition, pshakeCurve);
	}

}
