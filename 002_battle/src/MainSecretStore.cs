/*
 * Sets up the base store as the Secret store: the constructor fills in the store type, the
 * animation and the prefab path. The overrides place the loaded NPC at the configured position and
 * rotation at unit scale, and walk it in from an x offset from the middle camera stop. The static
 * property creates one instance on first use and returns it after that.
 */
using UnityEngine;
using MultiTasks;
using System;

/// <summary>
/// 神秘商店
/// </summary>
public class MainSecretStore : MainStoreBase
{
    /// <summary>
    /// The walk starts at the middle camera x minus 12.
    /// </summary>
    const float InitPosOffsetX = -12;

    FP.Tuple<Vector3, Vector3> posInfo;
    FP.Tuple<Vector3, Vector3> PosInfo
    {
        get
        {
            // Built on first access, so the configured position and rotation are read only once.
            if (posInfo == null)
            {
                posInfo = new FP.Tuple<Vector3, Vector3>(CamRoleTransCfgHelper.SecretPos, CamRoleTransCfgHelper.SecretRot);
            }
            return posInfo;
        }
    }


    public MainSecretStore()
    {
        storeType = eStoreType.Secret;
        animationName = "stand";
        npcPath = "Assets/Model/Scenes/Prefab/Shop_Building_Shenmi.prefab";
    }

    protected override void SetNpcWalk()
    {
        SetNpcWalk(InitPosOffsetX, PosInfo.p1, PosInfo.p2);
    }

    protected override void SetNpcPosition()
    {
        // The prefab must contain this nested child path, which holds the animator.
        m_animator = storeNpcGo.transform.Find("310001_skin01/310001_skin01").GetComponent<Animator>();

        storeNpcGo.transform.position = PosInfo.p1;
        storeNpcGo.transform.eulerAngles = PosInfo.p2;
        storeNpcGo.transform.localScale = new Vector3(1, 1, 1);
        m_animator.Play(animationName);
    }

    private static MainSecretStore _instance;
    public static MainSecretStore instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MainSecretStore();
            }
            return _instance;
        }
    }

}
