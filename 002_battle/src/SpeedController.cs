using System.Collections.Generic;
using UnityEngine;
using battle;

/// <summary>
/// Steps Time.timeScale through SpeedStep entries, where x is the start time and y is the scale.
/// </summary>
public class SpeedController : MonoBehaviour
{
    public List<Vector2> SpeedStep;

    private float m_Time;
    private int m_Step;

    // Use this for initialization
    void Start()
    {
        m_Time = 0;
        m_Step = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (SpeedStep == null)
        {
            return;
        }
        if (m_Step >= SpeedStep.Count)
        {
            return;
        }

        Vector2 pair = SpeedStep[m_Step];
        if (m_Time >= pair.x)
        {
            m_Step++;
            // Passing the last entry sets the scale back to 1 instead of that entry's y.
            if (m_Step == SpeedStep.Count)
            {
                Time.timeScale = 1;
            }
            else
            {
                Time.timeScale = pair.y;
            }
        }

        // Time.deltaTime is already scaled, so m_Time advances at the slowed rate.
        m_Time += TimeHelper.GetSystemDeltaTime();
    }
}
