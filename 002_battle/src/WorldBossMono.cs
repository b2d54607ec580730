/*
 * Manages a boss model plus an air wall and its end effect, all as children of this object. Awake
 * loads both prefabs, hides the wall when WBDataHolder reports fight state, and subscribes to
 * HideWall. Update checks once per second during the fight and shows the wall while
 * WBReAliveLogic.IsAlive is false, playing the end effect when the wall comes down. The Set
 * methods require SetBossModel first, and OnDestroy removes the children and the subscription.
 */
using System;
using UnityEngine;


public class WorldBossMono : MonoBehaviour
{
    const string WallPath = "Assets/Effect/Prefab/Common/WorldBossAirWall.prefab";
    const string effectPath = "Assets/Effect/Prefab/Common/WorldBossAirWall_end.prefab";

    GameObject bossModelObj = null;
    GameObject wallObj = null;
    GameObject end_effect = null;

    /// <summary>
    /// Seconds between wall checks in Update; nextCheckPoint holds the time the next check is due.
    /// </summary>
    float timeCheckPeroid = 1;

    void Awake()
    {
        if(wallObj == null)
        {
            initWall();
        }
           
    }
    

    void initWall()
    { 
        //air wall

        var obj = (GameObject)AssetManager.Instance.LoadRes(WallPath,typeof(GameObject));
        obj.name = "AirWall";
        wallObj = GameUtil.AddChild(gameObject, obj);

        // The wall and the end effect get the same local rotation, scale and position, so the
        // effect appears where the wall stands.
        wallObj.transform.localRotation = Quaternion.Euler(new Vector3(0, -3, 0));
        wallObj.transform.localScale = new Vector3(1, 2, 3);
        wallObj.transform.localPosition = new Vector3(47,0,10);

        // end   effect
        var endEffect_prefab = (GameObject)AssetManager.Instance.LoadRes(effectPath,typeof(GameObject));
        endEffect_prefab.name = "AirWall_EndEffect";
        end_effect = GameUtil.AddChild(gameObject, endEffect_prefab);
        end_effect.transform.localRotation = Quaternion.Euler(new Vector3(0, -3, 0));
        end_effect.transform.localScale = new Vector3(1, 2, 3);
        end_effect.transform.localPosition = new Vector3(47, 0, 10);
        // The end effect starts hidden and is shown only when ShowWall lowers the wall.
        end_effect.gameObject.SetActive(false);

        nextCheckPoint = Time.time + timeCheckPeroid;

        // Loading during a fight starts without the wall; Update then sets it within one check
        // period.
        if (WBDataHolder.Instance.isFightState() == true)
        {
            wallObj.SetActive(false);
            
        }

      // Kept so OnDestroy can remove the HideWall handler.
      CancelAction =  UIEventSystem.UIEventMgr.Register(WBEvtEnum.HideWall.ToString(), (a, b) =>
        {
            hideWall();
        });
    }

    public void SetBossModel(int modelID)
    {
        // Must run before SetPosition, SetScale, SetRotation or SetBossClickEvt, which all use
        // bossModelObj.
        bossModelObj = ModelCreater.CreatModelFromPool(gameObject, modelID);
    }

    public void SetPosition(Vector3 p)
    {
        bossModelObj.transform.localPosition = p;
    }

    public void SetScale(float f)
    {
        bossModelObj.transform.localScale = Vector3.one * f;
    }

    public void SetRotation(Vector3 r)
    {
        bossModelObj.transform.localRotation = Quaternion.Euler(r);
    }

    public void SetBossClickEvt(Action<GameObject> clickEvt)
    { 
        UIEventListener.Get(bossModelObj.gameObject).onClick = clickEvt;
    }

    void OnDestroy()
    {
        // Deletes every child, wall and effect included, when either the model or the wall exists.
        if (bossModelObj != null || wallObj != null)
        {
            GameUtil.DeleteAllChild(transform);
        }
        CancelAction = CancelAction.DoOnceNull();
    }


    float nextCheckPoint = 0;


    public void Update()
    {
        // Throttles the check to once per timeCheckPeroid. For example, with the next point at
        // 11.0, frames at 10.2 and 10.7 return here, and a frame at 11.0 checks and sets the next
        // point to 12.0.
        if(Time.time < nextCheckPoint)
        {
            return;
        }

        nextCheckPoint = Time.time + timeCheckPeroid;

        if (wallObj != null && WBDataHolder.Instance.isFightState() == true)
        {

            var isAlive = WBReAliveLogic.Instance.IsAlive();

            ShowWall(!isAlive);

        }
    }

     Action CancelAction;
    void ShowWall(bool active)
    {

        if (wallObj == null)
        {
            initWall();
        }

        // Returns when the wall already has the wanted state, so the end effect plays only on a
        // change.
        if (wallObj.activeSelf == active)
        {
            return;
        }


        if (active == false)
        {
            Action cancel = null;
            int loopTime = 1;

            // The wall is deactivated inside a RunLoop with period 0.5. On the first run, loopTime
            // goes from 1 to 0 and cancel is passed through DoOnceNull.
            MultiTasks.AsynUITask.RunLoop(this,0.5f, () => {

                --loopTime;
                if (loopTime == 0)
                {
                    cancel = cancel.DoOnceNull();
                }

                wallObj.SetActive(active);
               
                
            },out cancel);
            
            
            // Turning the effect off and on again re-enables it even when it was still active.
            end_effect.gameObject.SetActive(false);
            end_effect.gameObject.SetActive(true);


            Action cancel2 = null;
            int loopTime2 = 1;

            // Same one-run pattern with period 3, this time hiding the end effect.
            MultiTasks.AsynUITask.RunLoop(this,3, () => {
                 loopTime2--;

                if (loopTime2 == 0)
                {
                    cancel2 = cancel2.DoOnceNull();
                }

                end_effect.gameObject.SetActive(false);
            },out cancel2);

           
           
        }else{
             // Raising the wall happens at once, with no effect.
             wallObj.SetActive(active);

        }
       

    }

    

    /// <summary>
    /// HideWall handler: it hides the wall and the effect at once, without playing the end effect.
    /// </summary>
    void hideWall()
    {
        wallObj.SetActive(false);
        end_effect.gameObject.SetActive(false);
    }
}
