/*
 * Keeps a pet model trailing its owner character along the x axis. Init binds the owner and picks
 * the PetPosition row whose petID matches the model id. It also subscribes to the character Run
 * and Stop events, whose handlers only set speed, roleStop and, after ReactionTime, isRun. Update
 * does all the movement each frame: it mirrors the owner's active state, holds still while the pet
 * is already close enough, and otherwise accelerates, cruises or decelerates the pet. A static
 * cache of registered instances lets ShowPet reactivate every pet at once.
 */
using UnityEngine;
using System;
using CONFIG_fashion;
using System.Collections.Generic;
using battle;
using MultiTasks;
using UIEventSystem;
using BattleCommon;

public class PetFollowingMgr : MonoBehaviour
{
    private float maxidleTime;
    private PetPosition petPosition;
    private Action action;
    private Action taskCancelBack;
    private Character character;
    private bool isRun;
    private bool roleStop;

    private float distance;
    /// <summary>
    /// Reset to true on every running frame, so checkDistance schedules the delayed turn toward
    /// rightLook only once per approach instead of on every close frame.
    /// </summary>
    private bool isFirst = true;

    private float speed;
    private float rightLook = 90;
    private float leftLook = -90;

    /// <summary>
    /// Last facing chosen by setAngles: rightLook (90) when the owner is at or ahead of the pet on
    /// x, leftLook (-90) otherwise; checkDistance only reads its sign.
    /// </summary>
    private float angles;
    /// <summary>
    /// SmoothDamp state shared by moveTo and checkDistance, so both ease from the same current
    /// velocity.
    /// </summary>
    private Vector3 velocity;
    /// <summary>
    /// Seconds spent in the acceleration phase; once it reaches AccelerationTime the pet cruises,
    /// and a finished deceleration sets it back to 0.
    /// </summary>
    private float addTime;

    private bool isPlayer;
    private bool followTargetActive = true;

    /// <summary>
    /// Every instance that has run Init, without duplicates; OnDestroy takes the instance out
    /// again.
    /// </summary>
    private static List<PetFollowingMgr> cache = new List<PetFollowingMgr>();
    /// <summary>
    /// Far-away parking spot used while the owner is inactive; originPos keeps the position to
    /// restore when the owner comes back.
    /// </summary>
    private Vector3 invisiblePos = new Vector3(10000f, 10000f, 10000f);
    private Vector3 originPos = Vector3.zero;

    void Start()
    {
        // Before Init has set petPosition this returns at once, so the real placement happens in
        // the initPos call at the end of Init.
        initPos();
    }

    void Update()
    {
        if (character == null || petPosition == null)
        {
            return;
        }
        // The frame on which the owner's active state flips only moves the pet to or from
        // invisiblePos; following resumes on the next frame.
        if (!HandlePetState())
        {
            return;
        }
        if (!followTargetActive)
        {
            return;
        }
        // A false result means the pet is within the configured distance, where checkDistance may
        // already have eased it.
        if (!checkDistance())
        {
            return;
        }

        if (isRun)
        {
            isFirst = true;
            setAngles();
            // Deceleration after a Stop event: speed falls first, then the pet moves by the
            // reduced amount. Example: speed 3, Acceleration 6, deltaTime 0.1 gives speed 2.4 and
            // a step of 0.24 (+x for the player's pet, -x otherwise).
            if (roleStop)
            {
                Vector3 vector = transform.localPosition;
                speed -= Time.deltaTime * petPosition.Acceleration;
                if (speed > 0)
                {
                    float addpos = !isPlayer ? -Time.deltaTime * speed : Time.deltaTime * speed;
                    vector.x += addpos;
                    transform.localPosition = vector;
                }
                else
                {
                    addTime = 0;
                    // Once speed has dropped to zero or below, the pet eases to its follow spot
                    // and the next acceleration phase starts from addTime 0.
                    moveTo();
                }
                return;
            }
            // Acceleration phase. Example: Acceleration 2, Speed 3, deltaTime 0.1 raises speed by
            // 0.2 per frame until the clamp at 3 after 1.5 s, if AccelerationTime allows. The step
            // direction depends only on isPlayer, not on the sign of distance.
            if (addTime < petPosition.AccelerationTime)
            {
                addTime += Time.deltaTime;

                Vector3 vector = transform.localPosition;
                speed += Time.deltaTime * petPosition.Acceleration;
                speed = speed > petPosition.Speed ? petPosition.Speed : speed;

                float addpos = !isPlayer ? -Time.deltaTime * Math.Abs(speed) : Time.deltaTime * Math.Abs(speed);
                vector.x += addpos;

                transform.localPosition = vector;
            }
            else
            {
                // After AccelerationTime the speed is pinned to its maximum, and position comes
                // from SmoothDamp rather than the per-frame step.
                speed = petPosition.Speed;
                moveTo();
            }
        }
    }

    void OnDestroy()
    {
        // The Action values collected from UIEventMgr.Register in Init, and the latest scheduled
        // task, are passed through DoOnceNull before the instance leaves the cache.
        action = action.DoOnceNull();
        taskCancelBack = taskCancelBack.DoOnceNull();
        PetFollowingMgr.cache.Remove(this);
    }


    static public void ShowPet()
    {
        for (int i = 0; i < cache.Count; i++)
        {
            if (cache[i] != null)
            {
                cache[i].ShowThisPet();
            }
        }
    }

    /// <summary>
    /// A null owner leaves everything unchanged. The loop has no break, so when several rows share
    /// the petID the last one wins. With no match, petPosition keeps its earlier value, and while
    /// it is null Update does nothing.
    /// </summary>
    public void Init(Character ct, int modelID, bool isSelf)
    {
        if (ct == null)
        {
            return;
        }

        isPlayer = isSelf;

        character = ct;

        List<PetPosition> petPositions = PetPosition.Values();
        for (int i = 0; i < petPositions.Count; i++)
        {
            if (petPositions[i].petID == modelID)
            {
                petPosition = petPositions[i];
            }
        }

        if (petPosition != null)
        {
            maxidleTime = petPosition.maxIdleTime;

            CharacterPet pet = gameObject.GetComponent<CharacterPet>();
            if (pet != null)
            {
                pet.Init(petPosition);
            }
        }

        action = action.DoOnceNull();
        action += UIEventMgr.Register(CharacterEvent.Run.ToString(), (string typ, object arg) =>
        {
            if (petPosition != null)
            {
                speed = 0;
                roleStop = false;
                // Each Run restarts from zero speed and clears a pending stop, while isRun turns
                // on only ReactionTime seconds later; taskCancelBack keeps only the most recently
                // scheduled task.
                taskCancelBack = AsynUITask.Run(petPosition.ReactionTime, () =>
                {
                    isRun = true;
                });
            }
        });

        action += UIEventMgr.Register(CharacterEvent.Stop.ToString(), (string typ, object arg) =>
        {
            if (petPosition != null)
            {
                roleStop = true;
            }
        });

        initPos();

        if (!cache.Contains(this))
        {
            cache.Add(this);
        }
    }

    void initPos()
    {
        if (petPosition == null)
        {
            return;
        }
        Vector3 vector = character.transform.localPosition;
        vector = ComputeMovingPos(vector);
        // Height is forced to 0 whatever the owner's y is.
        transform.localPosition = new Vector3(vector.x, 0f, vector.z);
    }

    void ShowThisPet()
    {
        taskCancelBack = AsynUITask.Run(0.3f, () =>
        {
            this.gameObject.SetActive(true);
        });
    }

    /// <summary>
    /// Offsets x by the configured distance string, which float.Parse reads (a non-numeric value
    /// throws FormatException). Example: owner x 5 with distance "2" gives 3 for the player's pet
    /// and 7 for others.
    /// </summary>
    Vector3 ComputeMovingPos(Vector3 targetPos)
    {
        float dis = float.Parse(petPosition.distance);
        dis = !isPlayer ? dis : -dis;
        Vector3 pos = new Vector3(targetPos.x + dis, targetPos.y, targetPos.z);

        return pos;
    }

    void moveTo()
    {
        Vector3 vector = transform.position;
        Vector3 targetPos = character.transform.localPosition;

        // Reads the pet's world position but the owner's local position; the 0.5 s smoothing time
        // paces the approach.
        transform.position = Vector3.SmoothDamp(vector, ComputeMovingPos(targetPos), ref velocity, 0.5f);
    }

    /// <summary>
    /// The gap is measured on x only. Inside the configured distance, a pet last facing left keeps
    /// easing toward its spot, and once per approach it turns to face rightLook 0.3 s later.
    /// </summary>
    bool checkDistance()
    {
        Vector3 vector = transform.position;
        Vector3 targetPos = character.transform.localPosition;

        distance = targetPos.x - vector.x;
        if (Math.Abs(distance) < float.Parse(petPosition.distance))
        {
            if (angles < 0)
            {
                transform.position = Vector3.SmoothDamp(vector, ComputeMovingPos(targetPos), ref velocity, 0.5f);
                if (isFirst)
                {
                    taskCancelBack = AsynUITask.Run(0.3f, () =>
                    {
                        Vector3 eulerAngles = transform.localEulerAngles;
                        eulerAngles.y = rightLook;
                        transform.localEulerAngles = eulerAngles;
                    });

                    isFirst = false;
                }
            }
            return false;
        }
        return true;
    }

    void setAngles()
    {
        Vector3 vector = transform.localEulerAngles;
        if (distance >= 0)
        {
            angles = rightLook;
        }
        else
        {
            angles = leftLook;
        }
        vector.y = angles;
        transform.localEulerAngles = vector;
    }

    private bool HandlePetState()
    {
        // Runs every frame before any movement, so hiding follows the owner even while the pet is
        // idle.
        if (character.gameObject.activeInHierarchy != followTargetActive)
        {
            followTargetActive = character.gameObject.activeInHierarchy;
            if (followTargetActive == true)
            {
                transform.localPosition = originPos;
            }
            else
            {
                originPos = transform.localPosition;
                transform.localPosition = invisiblePos;
            }
            return false;
        }
        return true;
    }
}
