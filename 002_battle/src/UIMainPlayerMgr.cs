/*
 * Owns the single main-role model shown in the main city. GetMainRoleModule builds it on first
 * request, and RefreshMainRoleModel rebuilds it only when one already exists, raising
 * DeleteMainRole before destroying the old object. Each build attaches a shadow prefab, renames
 * the model and fires onMainRoleCreated. An exception during the build is logged and yields null,
 * so the next GetMainRoleModule call tries again.
 */
using System;

using FRP;
using GameFramework;
using NSGameData;
using UIEventSystem;
using UIMainView;
using UnityEngine;

using Object = UnityEngine.Object;

public class UIMainPlayerMgr {
    private static UIMainPlayerMgr m_Instance;
    private GameObject m_playerGo;
	Action cancel;
	FRP.EventStream<int> modelUpdate;
    EventStreamPower<GameObject> roleCreationStream = EventStream.Create<GameObject>();

    public static UIMainPlayerMgr instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new UIMainPlayerMgr();
            }
            return m_Instance;
        }
    }
	public FRP.IEventStream<int> ModelDataStream {
		get{ return modelUpdate; }
	}
	void Clear()
	{
		cancel = cancel.DoOnceNull ();

	}


	public IEventStream<GameObject> onMainRoleCreated { get { return roleCreationStream; } }

    private GameObject CreateMainRoleModel()
    {
        try
        {
            GameObject mainRoleModel = RoleMgr.PlayerModelNotPool();
			var shaodw = AssetManager.Instance.LoadRes("Assets/Effect/Prefab/Common/shadow.prefab", typeof(GameObject), false) as GameObject;
            //修复缩放角色时，阴影挡住手部特效问题――――――――――――――――――――――――
            GameObject go = shaodw;
          
            // The shadow goes under the bind_root child when FindCom finds it, otherwise under the
            // model root, centred at its local origin.
            Transform trans = (mainRoleModel.FindCom("bind_root") ?? mainRoleModel).transform;
                        
            go.transform.parent = trans;
            go.name = go.name + "_special";
            go.transform.localPosition = Vector3.zero;

            mainRoleModel.name = "MainRoleModel";
            MainCityDebugger.AddDebugger(mainRoleModel);
            roleCreationStream.Fire(mainRoleModel);

            return mainRoleModel;
        }
        catch (Exception ex)
        {
            GameDebug.LogException(ex, "获取首页主角模型报错");
            return null;
        }
    }


	//角色外观数据有更新时调用
	public static void RefreshMainRoleModel()
	{
		// Reads m_Instance directly, so the instance getter must have run before this is called.
		GameObject go = m_Instance.m_playerGo;
		if (go != null) 
		{

			UIEventMgr.Raise (MainViewEvents.DeleteMainRole.ToString (), go);
			Object.Destroy (go);
			GameDebug.LogWithFormat (GameDebug.Color.red , "Destroy m_playerGo");
			m_Instance.m_playerGo = m_Instance.CreateMainRoleModel ();
		}
	}

	public GameObject GetMainRoleModule()
	{
        if(m_playerGo == null)
        {
			GameDebug.LogWithFormat (GameDebug.Color.red , "m_playerGo is null-------");
            m_playerGo = CreateMainRoleModel();
        }
        return m_playerGo;
	}
	public static void SetMainRoleAnimation(eMainHeroState state)
    {
        // Does nothing until a model has been built.
        if (instance.m_playerGo == null)
            return;

		GameUtil.SetMainRoleAnimation(instance.m_playerGo, state);
    }
}
