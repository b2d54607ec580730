/*
 * Sets up the base store as the Blackmark store: the constructor fills in the store type, the
 * animation to play and the prefab path. The overrides place the loaded NPC at the configured
 * position and rotation, and start its walk at an x offset from the middle camera stop. The static
 * property creates one instance on first use and returns it after that.
 */
using UnityEngine;
using System;
using MultiTasks;


/// <summary>
/// 黑市商店
/// </summary>
public class MainBlackmarkStore : MainStoreBase
{
    /// <summary>
    /// The walk starts at the middle camera x plus 12, so an x of 0 gives a start x of 12.
    /// </summary>
    const float InitPosOffsetX = 12;

    FP.Tuple<Vector3, Vector3> posInfo;
    FP.Tuple<Vector3, Vector3> PosInfo
    {
        get
        {
            // Built on first access, so the helper's position and rotation are read once and then
            // reused.
            if (posInfo == null)
            {
                posInfo = new FP.Tuple<Vector3, Vector3>(CamRoleTransCfgHelper.BlackmarkPos, CamRoleTransCfgHelper.BlackmarkRot);
            }
            return posInfo;
        }
    }

    public MainBlackmarkStore()
    {
        storeType = eStoreType.Blackmark;
        animationName = "touch";
        npcPath = "Assets/Model/Scenes/Prefab/Shop_Building_Heishi.prefab";
    }

    protected override void SetNpcWalk()
    {
        SetNpcWalk(InitPosOffsetX, PosInfo.p1, PosInfo.p2);
    }

    protected override void SetNpcPosition()
    {
        // The prefab must contain this nested child path, because the animator is looked up on
        // that child.
        m_animator = storeNpcGo.transform.Find("310001@skin/500015@skin").GetComponent<Animator>();

        storeNpcGo.transform.position = PosInfo.p1;
        storeNpcGo.transform.eulerAngles = PosInfo.p2;
        // This store's NPC is scaled to 1.5 on every axis.
        storeNpcGo.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        m_animator.Play(animationName);
    }

    private static MainBlackmarkStore _instance;
    public static MainBlackmarkStore instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MainBlackmarkStore();
            }
            return _instance;
        }
    }


}
