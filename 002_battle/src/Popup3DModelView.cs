/*
 * Manages the 3D character models on the left and right of a dialogue popup, the slide-in tween
 * for each side, and returning the models to the pool. InitTween must supply both tweens and both
 * parents before AddSayModel is used. Each AddSayModel call spawns a model, records whether its
 * side changed and returns a cleanup action. StartTweenAnimation later slides in only the changed
 * sides, OnUpdate sends finished one-shot animations back to idle, and
 * OnHideViewDestroyModelChilds releases every model still cached.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using MultiTasks;
using UnityEngine;

internal class Popup3DModelView
{
    private TweenPosition leftTween;

    private TweenPosition rightTween;

    private GameObject leftModelParent;

    private GameObject rightModelParent;

    private List<GameObject> modelCache = new List<GameObject>();

    private bool isLeftChange;

    private bool isRightChange;

    public static Popup3DModelView Instance
    {
        get { return SingletonPool.Get<Popup3DModelView>(); }
    }

    public void InitTween(TweenPosition leftTween, TweenPosition rightTween, GameObject leftModelParent,
        GameObject rightModelParent)
    {
        this.leftTween = leftTween;
        this.rightTween = rightTween;
        this.leftModelParent = leftModelParent;
        this.rightModelParent = rightModelParent;
    }

    public Action<int> AddSayModel(string modelId, string action, Vector3 pos, Vector3 rotation, Vector3 scaleOrMirror,
        Vector3 to, bool isLeft, bool isMainRole, bool isMainRoleSay, bool hasChange)
    {
        var tween = isLeft ? leftTween : rightTween;
        tween.to = to;

        var modelParent = isLeft ? leftModelParent : rightModelParent;
        var childObj = GetOrCreateFromCache(modelId, isMainRole, modelParent);
        modelParent.transform.localPosition = pos;
        modelParent.transform.localEulerAngles = rotation;
        modelParent.transform.localScale = scaleOrMirror;
        // The speaking model keeps full outline colour, while a non-speaking one is dimmed to 0.3
        // on each channel.
        ShaderUtil.SetOutlineMainColor(null, childObj,
            isMainRoleSay ? Vector3.one : new Vector3(0.3f, 0.3f, 0.3f));

        var animator = childObj.GetComponent<Animator>();
        if (animator != null)
        {
            var state = animator.GetCurrentAnimatorStateInfo(0);
            // Plays the requested action unless it is already running. When there is no action, the
            // model falls back to idle.
            if (!string.IsNullOrEmpty(action) && !state.IsName(action))
                animator.Play(action);
            else if (string.IsNullOrEmpty(action))
                animator.Play(IDLE_NAME);
        }

        // Rewinding the tween only for a changed side makes a later StartTweenAnimation replay
        // that side's slide from the start.
        if (hasChange)
        {
            tween.ResetToBeginning();
        }

        if (isLeft)
            isLeftChange = hasChange;
        else
            isRightChange = hasChange;

        // The cleanup restores full outline colour, releases this one model and clears both sides'
        // change flags.
        return (stepId) =>
        {
            ShaderUtil.SetOutlineMainColor(null, childObj, Vector3.one);
            modelCache.Remove(childObj);
            Pools.DeleteFromModelPool(childObj);
            isLeftChange = false;
            isRightChange = false;
            return;
        };
    }

    /// <summary>
    /// Creates a new model on every call rather than looking one up. The main role gets the
    /// player's model, and any other role gets a pooled prefab named by modelId. The model then
    /// takes the parent's layer and joins modelCache.
    /// </summary>
    private GameObject GetOrCreateFromCache(string modelId, bool isMainRole, GameObject parent)
    {
        //对比缓存列表中的模型预设
        GameObject obj = isMainRole
            ? RoleMgr.PlayerModel(parent, ViewID.Invaild)
            : Pools.CreateFromModelPool(string.Format("Assets/Model/Charactor/Prefab/{0}.prefab", modelId), parent);
        UIUtility.ChangeChildLayer(obj.transform, parent.layer);
        modelCache.Add(obj);
        return obj;
    }

    private const string IDLE_NAME = "idle";

    public void OnUpdate()
    {
        for (int i = 0; i < modelCache.Count; i++)
        {
            var modelObj = modelCache[i];
            Animator animator = modelObj.GetComponent<Animator>();
            if (animator == null)
                continue;

            var state = animator.GetCurrentAnimatorStateInfo(0);
            if (state.IsName(IDLE_NAME))
                continue;
            if (state.loop)
                continue;
            // A non-looping, non-idle state at normalizedTime 1.0 or more has played through once,
            // for example a one-shot at 1.02, and is switched back to idle.
            if (state.normalizedTime >= 1.0f)
            {
                animator.Play(IDLE_NAME);
            }
        }
    }

    public void OnHideViewDestroyModelChilds()
    {
        for (int i = 0; i < modelCache.Count; i++)
        {
            Pools.DeleteFromModelPool(modelCache[i]);
        }

        modelCache.Clear();
        isLeftChange = false;
        isRightChange = false;
    }

    public void StartTweenAnimation(Action finishAct)
    {
        float nextInterval = 0;
        if (isLeftChange && leftTween)
        {
            leftTween.PlayForward();
            nextInterval = leftTween.duration;
        }

        if (isRightChange && rightTween)
        {
            rightTween.PlayForward();
            if (rightTween.duration > nextInterval)
                nextInterval = rightTween.duration;
        }

        // finishAct runs once after the longer duration of the sides that slid: left 0.4 and right
        // 0.6 means a wait of 0.6. If neither side changed, it is never called here.
        if (isLeftChange || isRightChange)
        {
            AsynUITask.Run(nextInterval, () => finishAct.DoOnceNull(), null);
        }
    }
}
