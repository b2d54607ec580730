/*
 * Counts frames and, once more than a second of real time has passed, writes the average frame
 * time and frame rate to the first child UILabel.
 */
using UnityEngine;

public class SimpleShowFps : MonoBehaviour {
	private	UILabel m_Label;
	float updateInterval = 1.0f;
	float lastInterval;
	int frames = 0;

	public void Start()
	{
		m_Label = GetComponentInChildren<UILabel>();
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	}

	public void OnDisable()
	{
	}

	public void Update()
	{
		++frames;

		float timeNow = Time.realtimeSinceStartup;
		if (timeNow > lastInterval + updateInterval)
		{
			float fps = frames / (timeNow - lastInterval);
			// The floor keeps the division finite if fps were zero.
			float ms = 1000.0f / Mathf.Max(fps, 0.00001f);
			m_Label.text = ms.ToString("f1") + "ms " + fps.ToString("f2"  ) + "FPS";
			frames = 0;
			lastInterval = timeNow;
		}
	}
}
