/*
 * Plays the sound at AppConst.SoundRootPath plus SoundPath on Start, either at once or after
 * PlayDelayTime seconds through Invoke.
 */
using UnityEngine;
using GameFramework;

public class SoundController : MonoBehaviour {
	public string SoundPath;
	public float PlayDelayTime;

	void Start() {
		if(PlayDelayTime == 0)
		{
			playSound();
		}
		else
		{
			Invoke("playSound",PlayDelayTime);
		}
	}

	void playSound()
	{
		SoundManager.Instance.PlayEffectSound(AppConst.SoundRootPath + SoundPath, true, false);
	}
}
