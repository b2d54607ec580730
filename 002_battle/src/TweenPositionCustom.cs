/*
 * Moves its GameObject at constant velocity to a target position over a set duration, in world or
 * local space. The public MoveTo stores the space and callback. The private MoveTo then resets the
 * timer, records the target and computes velocity from the current position. Update steps the
 * position each frame and, once the duration has passed, snaps to the target and fires the
 * callback once.
 */
using UnityEngine;
using System;

public class TweenPositionCustom : MonoBehaviour
{
    private bool isAnimating = false;
    private bool m_worldspace = true;

    private Vector3 dstPos;
    /// <summary>
    /// Units per second along each axis, fixed at MoveTo from the remaining distance and the
    /// duration.
    /// </summary>
    private Vector3 veloCityVector = new Vector3();

    private float durationTime;
    private float timePass;

    private Action finishCallBack;
  
    void Update()
    {
        if (isAnimating)
        {
            timePass += Time.deltaTime;
            // Example: moving from x = 0 to x = 10 over 2 seconds gives 5 units per second, so a
            // 0.5 second frame adds 2.5.
            if (timePass <= durationTime)
            {
                Vector3 pos;
                if (m_worldspace)
                {
                    pos = this.transform.position;
                }
                else
                {
                    pos = this.transform.localPosition;
                }
                
                pos.x += (Time.deltaTime * veloCityVector.x);
                pos.y += (Time.deltaTime * veloCityVector.y);
                pos.z += (Time.deltaTime * veloCityVector.z);
                if (m_worldspace)
                {
                    this.transform.position = pos;
                }
                else
                {
                    this.transform.localPosition = pos;
                }
            }
            else
            {
                // The field is cleared before the callback runs, so a callback that calls MoveTo
                // again keeps its own new callback intact.
                Action callback = finishCallBack;
                finishCallBack = null;
                isAnimating = false;
                if (m_worldspace)
                {
                    this.transform.position = dstPos;
                }
                else
                {
                    this.transform.localPosition = dstPos; 
                }
                // The callback runs after the snap to dstPos, so the object is at the target
                // and the callback may start a new movement.
                if (callback != null)
                {
                    callback();
                }
            }
        }
    }

    void MoveTo(Vector3 dstPosition, float duration)
    {
        // Reset(true) zeroes the elapsed time and switches animation on before the target is
        // stored.
        Reset(true);
        dstPos = dstPosition;
        durationTime = duration;
        if (m_worldspace)
        {
            // A zero duration divides by zero here, but the first Update with a positive deltaTime
            // already exceeds it and snaps straight to the target.
            veloCityVector.x = (dstPosition.x - this.transform.position.x) / (duration);
            veloCityVector.y = (dstPosition.y - this.transform.position.y) / (duration);
            veloCityVector.z = (dstPosition.z - this.transform.position.z) / (duration);
        }
        else
        {
            veloCityVector.x = (dstPosition.x - this.transform.localPosition.x) / (duration);
            veloCityVector.y = (dstPosition.y - this.transform.localPosition.y) / (duration);
            veloCityVector.z = (dstPosition.z - this.transform.localPosition.z) / (duration);
        }

    }

    public void MoveTo(Vector3 dstPosition, float duration, Action callback, bool worldspace = true)
    {
        // m_worldspace must be set before the private MoveTo runs, since the velocity is computed
        // from the position in the chosen space.
        m_worldspace = worldspace;
        finishCallBack = callback;
        MoveTo(dstPosition, duration);
    }
    private void Reset(bool animOn = false)
    {
        timePass = 0;
        // Called with no argument, this stops a running animation.
        isAnimating = animOn;
    }
}
