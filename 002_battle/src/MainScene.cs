/*
 * Sets up the main city when its scene loads. Awake registers a BackToMainCity listener, starts
 * guidance, shows the main view and initialises the stores and layers. Update pumps
 * MainViewDataMgr each frame, and OnDestroy invokes the collected unregister action.
 */
using System;
using GameFramework;
using UIEventSystem;
using UnityEngine;

using UIMainView;
using GuidanceImpl;
using CONFIG_Guidance;
using TestNamespace;

public class MainScene : MonoBehaviour {
    public enum MainSceneEvent
    {
        BackToMainCity,
        BeforeShowMainView,
    }
    private Action actionCancel;

    private System.Action<string, object> BackToMainCityHandler;

    // 初始化.
    void Awake()
    {
        //只在这里注册回城消息
        BackToMainCityHandler = (string typ, object arg) =>
        {
			GameDebug.LogWithFormat(GameDebug.Color.green, "BackToMainCity message received");
        };
        actionCancel += UIEventMgr.Register(MainSceneEvent.BackToMainCity.ToString(), BackToMainCityHandler);

        GuidanceMgr.instance.init(GuideSupporter.Instance);
        GuidanceMgr.instance.Resume();
        Guidance.updateProgress(10000);
        // Raised before ShowMainView with this scene as argument, so listeners run ahead of the
        // view.
        UIEventMgr.Raise(MainSceneEvent.BeforeShowMainView.ToString(), this);
        GameDebug.LogWithFormat(GameDebug.Color.red , "mainScene ShowMainView---");
        MainViewNewLogic.Instance.ShowMainView(MainViewNewOpenStateEnum.Normal);
        MainViewNewLogic.Instance.TestCSharpToLuaFunction("test1", 2222);




        FixLayer.FixLayerMgr.InitMgr();
        // The store keepers that the stores hold come back on each entry into the city (a scene load destroyed them).
        MainSecretStore.instance.Init();
        MainBlackmarkStore.instance.Init();
        // The setter ignores the value and queues a BackToMainCity notification, which fires
        // through Update below.
        MainViewDataMgr.Instance.isMainScene = true;
    }

    private void TestAAA(AAA.EnumAAA type, object obj)
    {
        Debug.LogError("obj  " + obj);
    }

    // 更新.
    void Update()
    {
        MainViewDataMgr.Instance.Update();
    }


    void OnDestroy()
    {
        actionCancel();
    }
}
