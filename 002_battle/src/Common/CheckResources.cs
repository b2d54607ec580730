/*
 * At startup, adds the asset manager, sets up UI-thread dispatch, loads all configs, then starts
 * the resource checks.
 */
using UnityEngine;
using GameFramework;
using MultiTasks;

namespace Common
{
    public class CheckResources : MonoBehaviour
    {
        void Start()
        {
            gameObject.AddComponent<AssetManager>();

            // Set up before Check, whose loop runs on the MonoBehaviour supplied by
            // UIThreadEventMgr.initDelegate().
            UIThreadEventMgr.InitInUIThread( () => this);

            ConfigHelper.AutoConfigMgr.Instance().LoadAll();
            AutoCheckResource.Check();
        }
    }
}
