/*
 * Fades every material on this object's skinned and plain mesh renderers, children included, by
 * writing a "_Alpha" float each frame; once the duration has passed it writes the exact target
 * value and calls the finish callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TweenCharactorAlpha : MonoBehaviour
{
    private List<Material> tweenTargets = new List<Material>();
    private float tweentimeCurrent;
    private float speed;
    private float m_duration;
    private float m_alphaTo;
    private bool animating;
    private Action m_action;

    private void GetTargets()
    {
        tweenTargets.Clear();
        SkinnedMeshRenderer[] meshRenders = transform.GetComponentsInChildren<SkinnedMeshRenderer>();
        MeshRenderer[] meshRenders2 = transform.GetComponentsInChildren<MeshRenderer>();
        if (meshRenders != null)
        {
            for (int i = 0; i < meshRenders.Length; i++)
            {
                tweenTargets.AddRange(meshRenders[i].materials);
            }
        }
        if (meshRenders2 != null)
        {
            for (int i = 0; i < meshRenders2.Length; i++)
            {
                tweenTargets.AddRange(meshRenders2[i].materials);
            }
        }
    }

    private void Update()
    {
        if (animating)
        {
            tweentimeCurrent += Time.deltaTime;
            if (tweentimeCurrent <= m_duration)
            {
                // The start is fixed at 0 for a rising tween and at 1 for a falling one; alphaFrom
                // only enters through speed. For TweenAlpha(1, 0, 0.5) speed is -2, so at 0.25 s
                // the value is 1 - 0.5 = 0.5.
                var posX = speed > 0 ? tweentimeCurrent * speed : 1 + (tweentimeCurrent) * speed;

                for (int i = 0; i < tweenTargets.Count; i++)
                {
                    tweenTargets[i].SetFloat("_Alpha", posX);
                }
            }
            else
            {
                animating = false;
                for (int i = 0; i < tweenTargets.Count; i++)
                {
                    tweenTargets[i].SetFloat("_Alpha", m_alphaTo); ;
                }
                if (m_action != null)
                    m_action();
            }
        }
    }

    /// <summary>
    /// Each call rebuilds the material list and restarts from time 0, replacing any tween and
    /// callback already running. With a duration of 0, the first Update with a positive deltaTime
    /// goes straight to the final branch and sets alphaTo.
    /// </summary>
    public void TweenAlpha(float alphaFrom, float alphaTo, float duration, Action actionFinish = null)
    {
        m_action = actionFinish;
        GetTargets();
        tweentimeCurrent = 0;
        speed = (alphaTo - alphaFrom) / duration;
        m_duration = duration;
        m_alphaTo = alphaTo;
        animating = true;
    }
}
