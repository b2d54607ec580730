/*
 * Restarts a timer on each resume, first hiding every child in the StartTurnOffThenTrunOn mode;
 * updates then add system delta time and, once it exceeds delayTime over speed, show or hide the
 * game object once. Pause and Resume gate updates without resetting the count.
 */
using UnityEngine;

namespace battle
{
public class BattleDelay : PrefabEvent {

public eDelayType delayType;
public float delayTime = 1f;
private float timeCount;
private bool triggered;

private bool m_paused = false;


protected override void OnResume()
{
    timeCount = 0;
    triggered = false;
    m_paused = false;
    if(delayType == eDelayType.StartTurnOffThenTrunOn)
    {
        for(int i = 0; i < transform.childCount; ++i)
        {
            NGUITools.SetActive(transform.GetChild(i).gameObject, false);
        }
    }
}

private float speed = 1;

protected override void OnUpdate()
{
    if(m_paused)
        return;
    var dt = TimeHelper.GetSystemDeltaTime();

    timeCount += dt;
    // With delayTime 1 and speed 2 this fires after just over 0.5 seconds.
    if(!triggered && timeCount > delayTime/speed)
    {
        triggered = true;
        if(delayType == eDelayType.StartTurnOffThenTrunOn || delayType == eDelayType.TurnOn )
        {
            NGUITools.SetActive(gameObject, true);
        }
        else
        {
            NGUITools.SetActive(gameObject, false);

        }
    }

}
public void Pause()
{
    m_paused = true;
}

public void Resume()
{
    m_paused = false;
}

public void SetSpeed(float speed)
{
    this.speed = speed;
}
}
}
