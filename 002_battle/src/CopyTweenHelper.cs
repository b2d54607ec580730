/*
 * Plays sets of UITweener components on a GameObject and its active children, forward on entry and
 * reversed on exit, with a callback once the longest tween ends. Callers pick tween kinds with a
 * bit mask built from CopyTweenType flags. A single static CopyTweenHelper caches, per root and
 * mask, the components found on first use, and each lookup drops cache entries whose root has been
 * destroyed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

/// <summary>
/// Bit flags, one per tween component; combine them with |, so TweenPosition | TweenAlpha is 3.
/// </summary>
public class CopyTweenType
{
    public static readonly int NONE = 0;
    public static readonly int TweenPosition = 1;
    public static readonly int TweenAlpha = 2;
    public static readonly int TweenColor = 4;
    public static readonly int TweenFOV = 8;
    public static readonly int TweenHeight = 16;
    public static readonly int TweenOrthoSize = 32;
    public static readonly int TweenRotation = 64;
    public static readonly int TweenScale = 128;
    public static readonly int TweenTransform = 256;
    public static readonly int TweenVolume = 512;
    public static readonly int TweenWidth = 1024;
}
public class CopyTweenHelper
{
    /// <summary>
    /// Cache key; Equals and GetHashCode are not overridden, so the dictionary cannot find it by
    /// value and GetAllTweens scans with Equal instead.
    /// </summary>
    class TweenKey
    {
        public GameObject root;
        public int mask;

        public TweenKey(GameObject root, int mask)
        {
            this.root = root;
            this.mask = mask;
        }

        public bool Equal(TweenKey key)
        {
            // False if either root is destroyed or null, so a dead key never matches.
            if (!root || !key.root)
            {
                return false;
            }
            if (key.root == root && key.mask == mask)
            {
                return true;
            }
            return false;
        }
        public bool IsEmpty()
        {
            // True once the root is destroyed, through Unity's null comparison on GameObject.
            return !root;
        }
    }
    private static CopyTweenHelper m_CopyTweenHelper = new CopyTweenHelper();
    private Dictionary<TweenKey, List<Component>> m_TweenCache;
    /// <summary>
    /// Maps each flag to its component type; NONE maps to null but is never queried, since 0 &amp;
    /// mask is never above zero.
    /// </summary>
    private Dictionary<int, Type> m_CopyTweenTypeCache;

    private CopyTweenHelper()
    {
        m_TweenCache = new Dictionary<TweenKey, List<Component>>();
        m_CopyTweenTypeCache = new Dictionary<int, Type>();
        m_CopyTweenTypeCache.Add(CopyTweenType.NONE, null);
        m_CopyTweenTypeCache.Add(CopyTweenType.TweenPosition, typeof(TweenPosition));
        m_CopyTweenTypeCache.Add(CopyTweenType.TweenAlpha, typeof(TweenAlpha));
        m_CopyTweenTypeCache.Add(CopyTweenType.TweenColor, typeof(TweenColor));
        m_CopyTweenTypeCache.Add(CopyTweenType.TweenFOV, typeof(TweenFOV));
        m_CopyTweenTypeCache.Add(CopyTweenType.TweenHeight, typeof(TweenHeight));
        m_CopyTweenTypeCache.Add(CopyTweenType.TweenOrthoSize, typeof(TweenOrthoSize));
        m_CopyTweenTypeCache.Add(CopyTweenType.TweenRotation, typeof(TweenRotation));
        m_CopyTweenTypeCache.Add(CopyTweenType.TweenScale, typeof(TweenScale));
        m_CopyTweenTypeCache.Add(CopyTweenType.TweenTransform, typeof(TweenTransform));
        m_CopyTweenTypeCache.Add(CopyTweenType.TweenVolume, typeof(TweenVolume));
        m_CopyTweenTypeCache.Add(CopyTweenType.TweenWidth, typeof(TweenWidth));
    }


    /// <summary>
    /// Returns the cached list for a matching root and mask, otherwise collects components of every
    /// selected type from the root and its active children and caches them under key. Components on
    /// children inactive at that first call are not in the list and are not added later.
    /// </summary>
    private List<Component> GetAllTweens(TweenKey key, int tweenTypes)
    {
        List<Component> tempTweens = null;

        List<TweenKey> needRemoveKeys = new List<TweenKey>();
        foreach (TweenKey tempKey in m_TweenCache.Keys)
        {
            if (tempKey.IsEmpty())
            {
                needRemoveKeys.Add(tempKey);
            }
            else if (tempKey.Equal(key))
            {
                tempTweens = m_TweenCache[tempKey];
            }
        }
        for (int i = 0; i < needRemoveKeys.Count; i++)
        {
            m_TweenCache.Remove(needRemoveKeys[i]);
        }
        if (tempTweens != null)
        {
            return tempTweens;
        }

        List<Component> tweens = new List<Component>();
        foreach (var tweenKey in m_CopyTweenTypeCache.Keys)
        {
            // Example: mask 3 matches the TweenPosition and TweenAlpha entries.
            if ((tweenKey & tweenTypes) > 0)
            {
                tweens.AddRange((Component[])key.root.GetComponentsInChildren(m_CopyTweenTypeCache[tweenKey], false));
            }
        }
        m_TweenCache.Add(key, tweens);
        return tweens;
    }

    /// <summary>
    /// Plays every cached tween forward after clearing its onFinished list, and hooks onComplete to
    /// the tween with the largest delay + duration. Example: delay/duration pairs (0, 0.3) and
    /// (0.2, 0.2) give 0.3 and 0.4, so the second one gets it; on a tie the earlier tween keeps it.
    /// </summary>
    public static void EnterAnimation(GameObject root, int tweenTypes, EventDelegate.Callback onComplete = null)
    {
        List<Component> tweens = m_CopyTweenHelper.GetAllTweens(new TweenKey(root, tweenTypes), tweenTypes);

        float time = 0;
        UITweener lastTween = null;

        for (int i = 0; i < tweens.Count; ++i)
        {
            UITweener tween = tweens[i] as UITweener;
            if (!tween) continue;

            // Clear its callback so it doesn't get called twice on rebound
            tween.onFinished.Clear();

            float eTime = tween.delay + tween.duration;
            if (eTime > time)
            {
                time = eTime;
                lastTween = tween;
            }

            tween.PlayForward();
        }

        // With no UITweener found, onComplete is never called.
        if (onComplete != null && lastTween != null)
        {
            EventDelegate.Set(lastTween.onFinished, onComplete);
        }
    }

    public static void QuitAnimation(GameObject root, int tweenTypes, Action onComplete)
    {
        List<Component> tweens = m_CopyTweenHelper.GetAllTweens(new TweenKey(root, tweenTypes), tweenTypes);
        // With nothing cached for this root and mask, onComplete runs immediately.
        if (tweens.Count <= 0)
        {
            if (onComplete != null)
            {
                onComplete();
            }
            return;
        }
        // As on entry, the exit callback is timed by the longest delay + duration, so it runs
        // after every tween has finished.
        float time = 0;

        for (int i = 0; i < tweens.Count; ++i)
        {
            UITweener tween = tweens[i] as UITweener;
            if (!tween) continue;

            float eTime = tween.delay + tween.duration;
            if (eTime > time)
            {
                time = eTime;
            }

            tween.PlayReverse();
        }

        if (onComplete != null)
        {
            // If no component was a UITweener, time stays 0, so the callback runs at once.
            MultiTasks.AsynUITask.Run(time, onComplete);
        }
    }

    public static void ResetAnimation()
    {

    }
}
