/*
 * Runs the group preparation scene. It spawns a model for every player in GroupPrepaerDataMgr's
 * playerData, moves the local player's model toward taps on the background layer, and moves, adds
 * or removes other players' models in response to UI events. Awake caches scene objects, builds
 * the initial models, registers the event handlers and hooks the plane's press handler. Start then
 * tells GroupPrepareLogic that entering the scene has finished. Each registration's return value
 * is combined into actionCancel, which OnDestroy passes to DelegateExtension.DoOnceNull. dicModels
 * maps user id to model and is shared by creation, movement and deletion.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SceneGroupPrepare : MonoBehaviour
{
    private bool isIos = false;
    public Transform PlaneCollider;
    private Camera mainCamera;
    private Vector3 touchPos;
    private Transform Models;

    //移动速度
    private float modelMoveSpeed = 6;
    private Action actionCancel;

    //移动边界
    private float pxMin = -0.7f;
    private float pxMax = 11.5f;
    private float pyMin = -6;
    private float pyMax = -1f;

    private List<Rect> listRectLock = new List<Rect>();
    private float lockScaleX = 0.6f;
    private float lockScaleY = 0.2f;

    /// <summary>
    /// Keyed by user id. CreateModel uses Add, so creating a second model for the same id throws;
    /// RefreshNewMember avoids this by skipping existing keys.
    /// </summary>
    public Dictionary<string, GameObject> dicModels = new Dictionary<string, GameObject>();
    public GameObject root;
    private string pathFxEntrance = "Assets/Effect/Prefab/Common/entrance.prefab";
    private string pathFxRoleCircle = "Assets/Effect/Prefab/Common/roleCircle.prefab";
    private bool canClick = true;

    private float lastSendPositionTime;
    /// <summary>
    /// Minimum seconds between position sends to the server; the model itself moves on every tap.
    /// </summary>
    private float sendPositionInterval = 0.5f;
    public bool showingLeftPanel = false;

    void Awake()
    {
        PlaneCollider = GameObject.Find("PlaneCollider").transform;
        Models = GameObject.Find("Models").transform;
        mainCamera = GameObject.Find("MainCamera").GetComponent<Camera>();

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            isIos = true;
        }

        // Stored on the shared manager, where other code can read them.
        GroupPrepaerDataMgr.Instance.cameraUI = GameObject.Find("GameMain").transform.Find("UI Root/Camera").GetComponent<Camera>();
        GroupPrepaerDataMgr.Instance.camera3D = GameObject.Find("BattleCamera").transform.Find("MainCamera").GetComponent<Camera>();

        InitModels();

        DelegateExtension.DoOnceNull(actionCancel);
        actionCancel += UIEventSystem.UIEventMgr.Register(SceneGroupPreparEnum.Move.ToString(), OnGetMove);
        actionCancel += UIEventSystem.UIEventMgr.Register(SceneGroupPreparEnum.DeleteMember.ToString(), DeleteMember);
        actionCancel += UIEventSystem.UIEventMgr.Register(SceneGroupPreparEnum.AddMember.ToString(), AddMember);
        actionCancel += UIEventSystem.UIEventMgr.Register(SceneGroupPreparEnum.RefreshNewMember.ToString(), RefreshNewMember);
        actionCancel += UIEventSystem.UIEventMgr.Register(SceneGroupPreparEnum.GrayCamera.ToString(), GrayCamera);
        actionCancel += UIEventSystem.UIEventMgr.Register(SceneGroupPreparEnum.CanSenceClickMove.ToString(), CanClick);

        //角色移动
        UIEventListener.Get(PlaneCollider.gameObject).onPress = (GameObject obj, bool isPress) =>
        {
            // Acts only on press-down, and only while canClick is true; the CanSenceClickMove
            // event toggles canClick through CanClick.
            if (isPress && canClick)
            {
                bool isPoint = false;
                // On iOS the first touch must be in its Began phase. On other platforms, left
                // mouse button 0 must have been pressed this frame.
                if (isIos)
                {
                    if (Input.touchCount > 0)
                    {
                        Touch touch = Input.GetTouch(0);
                        if (touch.phase == TouchPhase.Began)
                        {
                            isPoint = true;
                            touchPos = Input.GetTouch(0).position;
                        }
                    }
                }
                else if (Input.GetMouseButtonDown(0))
                {
                    isPoint = true;
                    touchPos = Input.mousePosition;
                }

                if (isPoint)
                {
                    Ray ray = mainCamera.ScreenPointToRay(touchPos);
                    RaycastHit hit;
                    // The ray reaches at most 1000 units and hits only the Background layer, so
                    // taps that miss the background do nothing.
                    if (Physics.Raycast(ray, out hit, 1000, 1 << LayerMask.NameToLayer("Background")))
                    {
                        GameObject fxClick = AssetManager.Instance.LoadRes("Assets/Effect/Fx/UI/click.prefab", typeof(GameObject)) as GameObject;
                        fxClick.transform.position = hit.point;
                        fxClick.transform.localScale = Vector3.one;
                        fxClick.transform.localRotation = Quaternion.identity;
                        // The main role's model must already be in dicModels under its UUID;
                        // otherwise the indexer throws.
                        GameObject model = dicModels[NSGameData.GameData.MainRole.UUID];
                        MoveObj(model, hit.point);
                        // lastSendPositionTime starts at 0. Example: taps at 1.0 and 1.3 seconds
                        // send only the first (1.3 - 1.0 = 0.3), and a tap at 1.6 sends again (0.6
                        // > 0.5).
                        if (Time.time - lastSendPositionTime > sendPositionInterval)
                        {
                            lastSendPositionTime = Time.time;
                            // Sends world x and z, matching the px/py pair that CreateModel maps
                            // onto x and z.
                            GroupPrepareLogic.Instance.SendPosition(hit.point.x, hit.point.z);
                        }
                    }

                }
            }
        };
    }

    /// <summary>
    /// Runs after Awake, so models and event handlers already exist when the finish message goes
    /// out.
    /// </summary>
    void Start()
    {
        //发送进入场景成功请求
        GroupPrepareLogic.Instance.SendEnterPrepareAreaFinish();
    }

    void OnDestroy()
    {
        DelegateExtension.DoOnceNull(actionCancel);
    }

    void OnEnable()
    {
    }

    void Disable()
    {

    }

    void InitModels()
    {
        // Players with an entry in playerPosition spawn there; all others get a random point
        // within the bounds above.
        foreach (KeyValuePair<string, groupCompetition.PlayerBaseInfo> keyValuePair in GroupPrepaerDataMgr.Instance.playerData)
        {
            PositionInfo positionInfo = null;
            if (GroupPrepaerDataMgr.Instance.playerPosition.ContainsKey(keyValuePair.Key))
            {
                positionInfo = GroupPrepaerDataMgr.Instance.playerPosition[keyValuePair.Key];
            }
            if (positionInfo != null)
            {
                CreateModel(keyValuePair.Value, positionInfo.px, positionInfo.py);
            }
            else
            {
                float px = UnityEngine.Random.RandomRange(pxMin, pxMax);
                float py = UnityEngine.Random.RandomRange(pyMin, pyMax);
                CreateModel(keyValuePair.Value, px, py);
            }
        }
    }

    private void CreateModel(groupCompetition.PlayerBaseInfo playerBaseInfo, float x, float y)
    {
        GameObject View = null;
        // The local player is matched by UUID and gets the RoleMgr model plus a circle effect.
        // Others are built from their fashion, model, career and sex, plus their magic model.
        if (playerBaseInfo.userId.Equals(NSGameData.GameData.MainRole.UUID))
        {
            View = RoleMgr.PlayerModel(Models.gameObject, ViewID.GCompPrepareView);
            GameObject fx = AssetManager.Instance.LoadRes(pathFxRoleCircle,typeof(GameObject)) as GameObject;
            fx.transform.parent = View.transform;
            fx.transform.localPosition = Vector3.zero;
            fx.transform.localRotation = Quaternion.identity;
            fx.transform.localScale = Vector3.one;
        }
        else
        {
            View = ModelCreater.CreateRoleAndPetModelWithDefault(playerBaseInfo.fashionUsage,playerBaseInfo.modelId , Models.gameObject, (eCareerType)playerBaseInfo.career, (eSex)playerBaseInfo.sex, ViewID.GCompPrepareView);
            ModelCreater.CreateMagicModel(View, playerBaseInfo.magic.modelId);
        }
        // The shadow attaches to the bind_root child when one is found, and to the model root
        // otherwise.
        GameObject bind_root = GameObjectExtension.FindCom(View, "bind_root");
        if (bind_root == null)
            bind_root = View;
        // MoveObj later reads this component to tween the model.
        View.AddComponent<TweenPositionCustom>();
        GameObject shadow = AssetManager.Instance.LoadRes("Assets/Effect/Prefab/Common/shadow.prefab", typeof(GameObject)) as GameObject;
        shadow.transform.parent = bind_root.transform;
        shadow.transform.localPosition = Vector3.zero;
        View.GetComponent<Animator>().Play("idle");

        // Throws if a model for this user id already exists.
        dicModels.Add(playerBaseInfo.userId, View);
        Vector3 pos = Vector3.zero;
        // The second coordinate becomes world z, and world y stays 0.
        pos.x = x;
        pos.z = y;
        View.transform.position = pos;

        GameObject fxEntrance = AssetManager.Instance.LoadRes(pathFxEntrance, typeof(GameObject)) as GameObject;
        fxEntrance.transform.rotation = Quaternion.identity;
        fxEntrance.transform.localScale = Vector3.one;
        fxEntrance.transform.position = pos;
        // Flattening the camera position to the model's height turns the model to face the camera
        // without tilting.
        Vector3 targeePos = mainCamera.transform.position;
        targeePos.y = View.transform.position.y;
        View.transform.LookAt(targeePos);
    }

    private void Update()
    {
    }

    private void MoveObj(GameObject model, Vector3 pos)
    {
        // Restarts the run clip from its start and turns the model to face the target. Tween
        // duration is distance / modelMoveSpeed, and the idle clip plays when the tween completes.
        model.GetComponent<Animator>().Play("run", 0, 0);
        model.transform.LookAt(pos);
        float distance = Vector3.Distance(model.transform.position, pos);
        TweenPositionCustom tween = model.GetComponent<TweenPositionCustom>();
        tween.MoveTo(pos, distance / modelMoveSpeed,
            () =>
            {
                model.GetComponent<Animator>().Play("idle", 0, 0);
            },
            true);
    }

    public void ShowOrHideRoot(bool show)
    {
        root.SetActive(show);
    }

    private void RefreshNewMember(string type, object obj)
    {
        // Only creates models for players that have none yet; existing models are neither moved
        // nor removed here.
        foreach (KeyValuePair<string, groupCompetition.PlayerBaseInfo> keyValuePair in GroupPrepaerDataMgr.Instance.playerData)
        {
            if (dicModels.ContainsKey(keyValuePair.Key))
                continue;
            PositionInfo positionInfo = null;
            if (GroupPrepaerDataMgr.Instance.playerPosition.ContainsKey(keyValuePair.Key))
            {
                positionInfo = GroupPrepaerDataMgr.Instance.playerPosition[keyValuePair.Key];
            }
            if (positionInfo != null)
            {
                CreateModel(keyValuePair.Value, positionInfo.px, positionInfo.py);
            }
            else
            {
                float px = UnityEngine.Random.RandomRange(pxMin, pxMax);
                float py = UnityEngine.Random.RandomRange(pyMin, pyMax);
               CreateModel(keyValuePair.Value, px, py);
            }
            
        }
    }

    private void AddMember(string type, object obj)
    {
        // obj must be a List<string> of user ids, or the cast throws. This only requests their
        // base info and creates no models.
        List<string> list = (List<string>)obj;
        GroupPrepareLogic.Instance.SendGetPlayersBaseInfo(list);
    }

    private void DeleteMember(string type, object obj)
    {
        List<string> list = (List<string>)obj;
        // The full list, including the main role's id, is raised to listeners before any model is
        // removed.
        UIEventSystem.UIEventMgr.Raise(SceneGroupPreparEnum.DeleteModelItem.ToString(), list);
        for (int i = 0; i < list.Count; i++)
        {
            string key = list[i];
            // The local player's model is never destroyed, and ids without a model are skipped.
            if (key.Equals(NSGameData.GameData.MainRole.UUID))
                continue;
            if (!dicModels.ContainsKey(key))
                continue;
            Destroy(dicModels[key]);
            dicModels.Remove(key);
        }
    }

    private void OnGetMove(string type, object obj)
    {
        string uid = (string)obj;
        // Move events for the local player are ignored, because its model already moves directly
        // on tap. For others, uid must be in both dicModels and playerPosition, or the indexer
        // throws.
        if (uid.Equals(NSGameData.GameData.MainRole.UUID))
            return;
        GameObject model = dicModels[uid];
        Vector3 pos = Vector3.zero;
        pos.x = GroupPrepaerDataMgr.Instance.playerPosition[uid].px;
        pos.z = GroupPrepaerDataMgr.Instance.playerPosition[uid].py;
        MoveObj(model, pos);
    }

    private void GrayCamera(string type, object obj)
    {
        CameraEffectManager.Instance.AddCameraGrayEffect(mainCamera.transform, 1);
    }

    private void CanClick(string type, object obj)
    {
        // A null payload leaves canClick unchanged; otherwise the payload must be a bool.
        if (obj == null)
            return;
        canClick = (bool)obj;
    }
   
}
