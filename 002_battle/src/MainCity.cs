/*
 * Controls the main city scene root. Awake builds the building manager and the camera controller,
 * adds a ClickMonitor whose swipes step the camera left or right, and subscribes to store updates
 * that add or remove store buildings. Other members forward to the camera, the building manager or
 * the sound manager. AddCityObject reparents a store building into the scene before registering
 * it, and OnDestroy clears the camera and releases the store subscription.
 */
using System;
using GuidanceImpl;
using NSGameData;
using UIEventSystem;
using UnityEngine;
using GameFramework;
using FP;
using MultiTasks;

public class MainCity : MonoBehaviour {
	private MainCityCamera m_MainCityCamera;
    private ClickMonitor m_ClickMonitor;
	private MainCityBuildingMgr m_MainCityClick;
    private MainStatueMgr statueMgr;
	/// <summary>
	/// A field initializer, so Screen.width is read once when the component is created; for
	/// example, 1920 / 22 gives 87 pixels.
	/// </summary>
	private int m_SkipScreenVal = Screen.width / 22;//22:切到下一个建筑(海假定的)所必须滑动的距离, 下一个建筑移动到屏幕正中间
	public void ResetCameraToMiddle()
	{
		MainCityCamera.SpecialResetCamera(m_MainCityCamera);
	}
    public void DisableClick(){
        m_ClickMonitor.Disable();
    }
    public void EnableClick(){
        m_ClickMonitor.Enable();
    }

    // 护符商人检查
    public void CheckStoreNPC()
    {
        FP.Tuple<eCityType, CityData> naNpc = MainSecretStore.instance.CheckAddCityData();

        // Each store may return null, which AddNpcIntoCity ignores.
        AddNpcIntoCity(naNpc);

        naNpc = MainBlackmarkStore.instance.CheckAddCityData();

        AddNpcIntoCity(naNpc);
    }

    private void AddNpcIntoCity(FP.Tuple<eCityType, CityData> tuple)
    {
        if (tuple == null)
        {
            return;
        }
        AddCityObject(tuple.p1, tuple.p2);
    }

    Action cancelTitleUpdate;
	void Awake()
	{
		Camera cam = gameObject.findCam(false);
		cam.AddUICamera();
		m_MainCityClick = new MainCityBuildingMgr(gameObject);
		Transform cameraTransform = gameObject.transform.Find("Main Camera").transform;
		// If no camera transform is found, the rest of setup is skipped, leaving no camera
		// controller or click monitor.
		if (cameraTransform == null)
			return;
		m_MainCityCamera = new MainCityCamera(cameraTransform);
		m_ClickMonitor = gameObject.AddComponent<ClickMonitor>();
		
		m_ClickMonitor.setAction((float move) =>
		{
			// Repeats ClickMonitor's threshold test; with 87, a move of 120 selects Left and a
			// move of -120 selects Right.
			if (Mathf.Abs(move) < m_SkipScreenVal)   // 移动距离少于规定的值, 则不移动到下一个建筑
                return;

			var state = CamMoveDirection.None;
			if (move > m_SkipScreenVal){
				state = CamMoveDirection.Left;
			}
			if (move < -m_SkipScreenVal)
			{
				state = CamMoveDirection.Right;
			}
			m_MainCityCamera.UpdateCamState(state);
		});

        cancelTitleUpdate.DoOnceNull();
        cancelTitleUpdate = MainStoreBase.StoreStream.SubscribeAndFire((obj, isClosed) => {
            if (isClosed) return;
            var cityDic = MainStoreBase.CityDic;
            // Cities with data are added and cities mapped to null are removed; AddCityObject
            // skips types already registered, so repeated updates never add a building twice.
            foreach (var item in cityDic) {
                if (item.Value != null) 
                    AddCityObject(item.Key, item.Value);
                else
                    DelCityObject(item.Key);
            }
        });
	}

    void OnDestroy() {
        m_MainCityCamera.Clear();
        m_MainCityCamera = null;
        cancelTitleUpdate = cancelTitleUpdate.DoOnceNull();
    }
    public void playSound() {
        GameFramework.SoundManager.Instance.PlayBgSound("Assets/Sounds/Scene/bg_Login.mp3", true);
    }
    public void stopSound() {
        GameFramework.SoundManager.Instance.StopBgSound();
    }
    public void Show() {
        if (this.gameObject != null) {
            this.gameObject.SetActive(true);
        }
        GameFramework.SoundManager.Instance.PlayBgSound("Assets/Sounds/Scene/bg_Login.mp3", true);
    }
    public void Destroy() {
        if (this.gameObject != null) {
            // Only deactivates the object; Show reactivates it and restarts the background music.
            this.gameObject.SetActive(false);
        }
    }

    public GameObject GetGameObjectByCityType(eCityType cityType)
    {
        return m_MainCityClick.GetGameObjectByCityType(cityType);
    }

    public void SetClickGuideCallBack(Action<GameObject> callBack)
    {
        m_MainCityClick.setClickGuideCallBack(callBack);
    }

    // 清除自定义物体
    public void DeleteModel(GameObject go, eCityType type)
    {
        var cityGameObject = m_MainCityClick.GetGameObjectByCityType(type);
        // Removes the registration only when this exact object is the one registered for the type,
        // so a stale object cannot remove a newer one.
        if (cityGameObject != null && cityGameObject == go)
        {
            m_MainCityClick.DelCityObject(type);
        }
    }

    public void AddCityObject(eCityType cityType, CityData cityData)
    {
        var isHasObject = m_MainCityClick.IsHasCityObject(cityType);
        if (isHasObject) return;
        if (cityData == null || cityData.go == null) {
            GameDebug.LogError("cityData == null || cityData.go == null  cityType  " + cityType);
            return;
        }




        // The world position is read before reparenting and written back afterward, so the
        // building keeps its place in the scene under the new parent.
        var originalPos = cityData.go.transform.position;

        var sceneGo = gameObject.FindCom("ScenesBuilding/main city/scene");
        GameUtil.AddChild(sceneGo, cityData.go);
        cityData.go.transform.position = originalPos;

        m_MainCityClick.AddCityObject(cityType, cityData);
    }
    public void DelCityObject(eCityType cityType)
    {
        m_MainCityClick.DelCityObject(cityType);
    }
    public void MoveToLeft() {
        m_MainCityCamera.UpdateCamState(CamMoveDirection.Left);
    }
    public void MoveToRight() {
        m_MainCityCamera.UpdateCamState(CamMoveDirection.Right);
    }

    // 销毁主城动画
    public void DestroyAnimation(Vector3 pos) {
        m_MainCityCamera.DestroyTweenAndReset(pos);
    }
}
