/*
 * Builds and caches one MagicBaseView per MagicViewType. GetView creates the view on the first
 * request and returns that same object afterwards; an unknown type is logged and returns null
 * without being cached. Clear empties the cache, so the next request builds a new view. The shared
 * instance comes from SingletonPool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;
public class MagicViewFactory
{
    private Dictionary<MagicViewType, MagicBaseView> viewDict = new Dictionary<MagicViewType, MagicBaseView>();

    public static MagicViewFactory Instance
    {
        get { return SingletonPool.Get<MagicViewFactory>(); }
    }

    public MagicViewFactory()
    {
    }

    public void Clear()
    {
        viewDict.Clear();
    }

    public MagicBaseView GetView(MagicViewType mainType)
    {
        if (viewDict.ContainsKey(mainType))
        {
            return viewDict[mainType];
        }
        MagicBaseView view = null;
        switch (mainType)
        {
            case MagicViewType.AdvanceView:
                view = new MagicAdvanceView();
                break;
            
            case MagicViewType.UpgradeView:
                view = new MagicUpgradeView();
                break;
            
            case MagicViewType.SmeltView:
                view = new MagicSmeltView();
                break;
            
            case MagicViewType.InheritView:
                view = new MagicInheritView();
                break;

            default:
                GameDebug.LogError("Please Set View Type");
                break;
        }
        
        // Only successfully created views are stored, so an unknown type is retried and logged
        // again on every call.
        if (view != null && !viewDict.ContainsKey(mainType))
        {
            viewDict[mainType] = view;
        }

        return view;
    }
}
