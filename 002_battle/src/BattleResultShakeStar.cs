/*
 * Waits delay seconds after each enable, then shakes target through CameraShakeForLogic with a
 * 0.05 x-axis offset and plays audioClip if one is set.
 */
using UnityEngine;

public class BattleResultShakeStar : MonoBehaviour {

	public float delay;
	public int shakeCount;
	public float shakeTime;
	public Transform target;
	
	//音效
	public AudioClip audioClip;

	void OnEnable() {

		Invoke("ShakeGameObject", delay);

	}

	void ShakeGameObject() {

		CameraShakeForLogic.Instance.Shake(target, 0, this.shakeTime, this.shakeCount, new Vector3(0.05f, 0, 0));
		ShakeAudio();
	}

	void ShakeAudio()
	{
		if(audioClip != null)
		{
			GameFramework.SoundManager.Instance.PlayEffectSound(audioClip, true);
		}
	}
}
