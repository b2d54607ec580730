/*
 * Returns its GameObject to the battle pool once LifeCycleDuration seconds of battle delta time
 * have passed since the object was last enabled.
 */
using UnityEngine;
/// <summary>
/// 生命周期控制
/// </summary>
public class LifeCycleController : MonoBehaviour {

    public float LifeCycleDuration;
    private float timeDelta = 0;
    private bool end = false;

    void OnEnable()
    {
        // Resetting here lets a pooled object count its full lifetime again each time it is
        // reused.
        timeDelta = 0;
        end = false;
    }

    void Update()
    {
        if (!end)
        {
            timeDelta += battle.TimeHelper.GetSystemDeltaTime();
            if (timeDelta >= this.LifeCycleDuration)
            {
                LifeCycleEnd();
            }
        }
    }

    void LifeCycleEnd()
    {
        end = true;
        GameFramework.Pools.DeleteFromBattlePool(this.gameObject);
    }
}
