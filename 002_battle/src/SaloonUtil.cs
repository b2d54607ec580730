/*
 * Runs a shared room scene in which players walk around and chat. SaloonMgr holds one static
 * instance created by NewSaloon. That instance sends an Enter request with a spawn point, wires
 * scene cameras and event handlers in InitAfterSceneLoad, and is dropped by Leave. Floor presses
 * go from SaloonMono through SaloonPressHelper's raycast to MoveByClick, which moves the local
 * role at once and sends throttled position reports. Server-driven Add, Move and Remove events
 * reach SaloonBox through Raise, and chat bubbles and name labels follow each model's "upper"
 * child on screen. While no instance exists, the static entry points do nothing or return null.
 */
using GameFramework;
using saloonService;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 酒馆出生点
/// </summary>
public class SaloonEnterPoint
{
    /// <summary>
    /// Bounds of the spawn rectangle in world x and z. NewPoint picks a random float in each range,
    /// for example x between 38 and 45 and z between -10 and 8, and sets only Px and Pz.
    /// </summary>
    static float pxMin = 38;
    static float pxMax = 45;

    static float pzMin = -10;
    static float pzMax = 8;

    public static SaloonPosition NewPoint()
    {
        float x = UnityEngine.Random.RandomRange(pxMin, pxMax);
        float z = UnityEngine.Random.RandomRange(pzMin, pzMax);
        SaloonPosition position = new SaloonPosition();
        position.Px = x;
        position.Pz = z;
        return position;
    }
}

public class SaloonMgr
{
    /// <summary>
    /// The single live room. NewSaloon replaces it and Leave clears it, so handlers, cameras and
    /// SaloonBox state from an earlier room are not carried over.
    /// </summary>
    static SaloonMgr instance;
    /// <summary>
    /// Handlers keyed by event type. register overwrites, so each type has at most one handler, and
    /// events raised before init finds no entry and are dropped.
    /// </summary>
    private Dictionary<SaloonEventEnum, Action<object>> eventMap = new Dictionary<SaloonEventEnum, Action<object>>();
    private Camera cameraUI;
    private Camera camera3D;

    private saloonService.SaloonType saloonType;
    private SaloonBox saloonBox;
    /// <summary>
    /// Minimum number of seconds between Click reports to the server. The local role still moves on
    /// every click.
    /// </summary>
    private float sendPositionInterval = 0.5f;//发送点击的时间间隔
    private float lastSendPositionTime;

    /// <summary>
    /// Replaces any existing instance, and the new instance gets a fresh SaloonBox.
    /// </summary>
    public static void NewSaloon(saloonService.SaloonType saloonType)
    {
        SaloonMgr newInstance = new SaloonMgr();
        newInstance.saloonType = saloonType;
        newInstance.saloonBox = SaloonBox.newInstance();
        instance = newInstance;
    }

    /// <summary>
    /// Sends an Enter request carrying the spawn point from GetEnterPoint. The callback runs only
    /// when the response reports success.
    /// </summary>
    public static void Enter(Action successCallBack)
    {
        if (instance != null)
        {
            CommonReqMsg reqMsg = NetMsg_Saloon.getCommonReqMsg(RequestType.Enter, instance.saloonType);
            Position position = instance.GetEnterPoint();
            reqMsg.position = position;
            NetMsg_Saloon.Send(reqMsg, (CommonRspMsg rspMsg) =>
            {
                if (rspMsg.success && successCallBack != null)
                {
                    successCallBack();
                }
            });
        }
    }

    public static void InitAfterSceneLoad(GameObject unitUIParentNode)
    {
        if (instance != null)
        {
            instance.init(unitUIParentNode);
        }
    }

    /// <summary>
    /// The response is ignored and the instance is cleared right after sending, so later static
    /// calls do nothing even before the server answers.
    /// </summary>
    public static void Leave()
    {
        if (instance != null)
        {
            CommonReqMsg reqMsg = NetMsg_Saloon.getCommonReqMsg(RequestType.Leave, instance.saloonType);
            NetMsg_Saloon.Send(reqMsg, (CommonRspMsg rspMsg) =>
            {

            });
            instance = null;
        }
    }

    public static void Raise(SaloonEventEnum saloonEnum, object param)
    {
        if (instance != null)
        {
            instance.raise(saloonEnum, param);
        }
    }

    public static void MoveByClick(VectorWraper target)
    {
        if (instance != null)
        {
            instance.moveByClick(target);
        }
    }

    public static void DoGray(bool beGray)
    {
        if (instance != null)
        {
            instance.gray(beGray);
        }
    }

    public static void PopSay(string id, ChatService.ChatMessageData msgData)
    {
        if (instance != null)
        {
            instance.popSay(id, msgData);
        }
    }

    public static Camera GetCameraUI()
    {
        if (instance != null)
        {
            return instance.cameraUI;
        }
        return null;
    }

    public static Camera GetCamera3D()
    {
        if (instance != null)
        {
            return instance.camera3D;
        }
        return null;
    }

    /// <summary>
    /// A null target is ignored. SaloonPressHelper returns null when no press began this frame or
    /// when the ray missed the Background layer.
    /// </summary>
    private void moveByClick(VectorWraper target)
    {
        if (target != null)
        {
            Vector3 vect3 = target.getVect();
            // Spawns a click effect at the hit point on every accepted click, whether or not a
            // report is sent.
            GameObject go = UnityEngine.Object.Instantiate(AssetManager.Instance.LoadRes("Assets/Effect/Fx/UI/click.prefab", typeof(GameObject))) as GameObject;
            go.transform.position = target.getVect();
            go.transform.localScale = Vector3.one;
            go.transform.localRotation = Quaternion.identity;
            Vector3 vect3_2 = target.getVect();
            // The local role moves immediately by its UUID, while the server only hears about it
            // through the throttled Click message below.
            saloonBox.Move(NSGameData.GameData.MainRole.UUID, vect3_2);
            // With the last send at 10.0 s, a click at 10.3 s gives 0.3, which is not over 0.5, so
            // nothing is sent. A click at 10.6 s gives 0.6, so it is sent and becomes the new last
            // send. If the final click of a burst falls inside the interval, the server keeps the
            // earlier target.
            if (Time.time - lastSendPositionTime > sendPositionInterval)
            {
                lastSendPositionTime = Time.time;
                CommonReqMsg reqMsg = NetMsg_Saloon.getCommonReqMsg(RequestType.Click, instance.saloonType);
                Position position = new Position();
                position.x = vect3_2.x;
                // Position.y carries world z, matching GetEnterPoint. World y is not sent.
                position.y = vect3_2.z;
                reqMsg.position = position;
                NetMsg_Saloon.Send(reqMsg, null);
            }

        }
    }

    /// <summary>
    /// Must run after the scene has loaded, because it finds MainCamera, Units, GameMain/UI
    /// Root/Camera and BattleCamera/MainCamera by name. It registers the handlers before loadAll so
    /// that later Raise calls have targets.
    /// </summary>
    private void init(GameObject unitUIParentNode)
    {
        register(SaloonEventEnum.Move, moveEvent);
        register(SaloonEventEnum.Remove, removeEvent);
        register(SaloonEventEnum.Add, addEvent);
        Camera mainCamera = GameObject.Find("MainCamera").GetComponent<Camera>();
        GameObject go = GameObject.Find("Units");
        cameraUI = GameObject.Find("GameMain").transform.Find("UI Root/Camera").GetComponent<Camera>();
        camera3D = GameObject.Find("BattleCamera").transform.Find("MainCamera").GetComponent<Camera>();
        saloonBox.InitAfterSceceLoad(mainCamera, go, unitUIParentNode);
        // Adds every player already held in SaloonPositionHolder, so players known before the
        // scene loaded also appear.
        loadAll();
    }

    private void register(SaloonEventEnum eventType, Action<object> action)
    {
        eventMap[eventType] = action;
    }

    private void raise(SaloonEventEnum eventType, object param)
    {
        if (eventMap.ContainsKey(eventType))
        {
            eventMap[eventType](param);
        }
    }

    /// <summary>
    /// param must be a player id string, and the position is read from SaloonPositionHolder. The
    /// local role is skipped because clicks already move it, and world y is fixed at 0.
    /// </summary>
    private void moveEvent(object param)
    {
        string id = (string)param;
        SaloonPosition position = SaloonPositionHolder.Instance.Get(id);
        if (position != null && !NSGameData.GameData.MainRole.UUID.Equals(position.Id))
        {
            Vector3 vect3 = new Vector3(position.Px, 0, position.Pz);
            saloonBox.Move(position.Id, vect3);
        }
    }

    private void removeEvent(object param)
    {
        string id = (string)param;
        saloonBox.Remove(id);
    }

    /// <summary>
    /// Add expects a SaloonPosition object, while Move and Remove expect an id string. A value of
    /// the wrong type throws InvalidCastException on the cast.
    /// </summary>
    private void addEvent(object param)
    {
        SaloonPosition position = (SaloonPosition)param;
        saloonBox.Add(position);
    }

    private void loadAll()
    {
        List<SaloonPosition> positionList = SaloonPositionHolder.Instance.GetAll();
        foreach (var item in positionList)
        {
            saloonBox.Add(item);
        }
    }

    public void gray(bool beGray)
    {
        saloonBox.DoGray(beGray);
    }

    public void popSay(string id, ChatService.ChatMessageData msgData)
    {
        saloonBox.PopSay(id, msgData);
    }

    /// <summary>
    /// Converts SaloonBox's spawn point into the network Position, with world z placed in y.
    /// </summary>
    public Position GetEnterPoint()
    {
        SaloonPosition sp = saloonBox.GetEnterPoint();
        Position position = new Position();
        position.x = sp.Px;
        position.y = sp.Pz;
        return position;
    }
}


/// <summary>
/// Scene component that hooks presses on the PlaneCollider object to click-to-move. Destroying it
/// is what sends the leave request and clears SaloonMgr.
/// </summary>
public class SaloonMono : MonoBehaviour
{
    public SaloonType saloonType = SaloonType.SaloonTeaHouse;

    private float intervalTime = 10;
    private float excuteTime;

    void Awake()
    {
        // On iOS the press position comes from the first touch, and elsewhere from the mouse.
        bool isIos = Application.platform == RuntimePlatform.IPhonePlayer;
        Transform floorTransform = GameObject.Find("PlaneCollider").transform;
        Camera mainCamera = GameObject.Find("MainCamera").GetComponent<Camera>();
        UIEventListener.Get(floorTransform.gameObject).onPress = delegate(GameObject obj, bool isPress)
        {
            if (isPress)
            {
                VectorWraper target = SaloonPressHelper.GetPos(mainCamera, isIos);
                SaloonMgr.MoveByClick(target);
            }
        };
    }

    void Start()
    {
    }

    void OnDestroy()
    {
        SaloonMgr.Leave();
    }

    // Update is called once per frame
    public void Update()
    {

    }
}

/// <summary>
/// Chat bubble shown over a player model. Show sets the text and a display time and starts
/// following the model. Update keeps the bubble pinned to the model and deactivates it when the
/// time runs out or the model is gone, which frees it for SaloonPopSayItemPool.
/// </summary>
public class SaloonPopSayItem : MonoBehaviour
{
    string m_IDFocus;
    public string IDFocus { get { return m_IDFocus; } }
    Camera m_cameraUI;
    Camera m_camera3D;
    UISprite bg;
    UILabel LabelSay;
    EmojiExtension emojiExtObj;
    GameObject m_objFocus;
    /// <summary>
    /// Seconds the current message stays visible, never less than showMinTime.
    /// </summary>
    float showLong = 0;    
    float showMinTime = 2f;
	bool showing = false;
	float timeCal = 0;
    Vector3 initLabelPos;
    float initLabelHeight;

    //作用：将UI绑定到3D世界中的某个物体上（比如说血条要绑定到怪物上或者怪物上顶的气泡什么的）
    void UIFocusTransformIn3DWorld(Camera cameraUI, Camera camera3D, Transform ui, Transform focus, float offset)
    {
        //计算摄像机和被控物体的距离，可以以此距离代替offset以保证UI与任何距离的像素一致,
        //注：offset可以使提示窗口更偏离物体离远一些，只有使用z轴上的偏差才能消除线性变换（乘以距离等）产生的遮挡效果
        float cameradistanceZ = (camera3D.transform.position - focus.position).z;
        //计算被控物体位置在屏幕上的投影
        Vector3 screenPos = camera3D.WorldToScreenPoint(focus.position);

        //计算该投影对应的窗口坐标
        Vector3 uiPos = cameraUI.GetComponent<Camera>().ScreenToWorldPoint(screenPos);
        // Sets the world position first so that the localPosition read next is expressed relative
        // to the parent.
        ui.position = uiPos;

        //由于UI组件的position相对于其parent组件来说是localPosition,所以需要转换一下，上面算出来的是全局坐标，赋值给ui的时候会把ui的local加上全局当前值，把ui弄到远处，故而需要此转换。
        Vector3 lpos = ui.localPosition;
        // The lift scales with the z distance between camera and focus. With the camera at z -10
        // and the focus at z 0, the distance is -10, and times the offset of -2 this adds 20 to
        // local y.
        lpos.y += cameradistanceZ * offset;
        // Zeroes local z so the item lies on its parent's plane, whatever depth the projection
        // returned.
        lpos.z = 0;
        ui.localPosition = lpos;
    }

    /// <summary>
    /// The cameras come from SaloonMgr, so the item must be created after InitAfterSceneLoad. The
    /// initial label position and height are saved as the baseline for resizing in Show.
    /// </summary>
    void Awake()
    {
		m_cameraUI = SaloonMgr.GetCameraUI();
        m_camera3D = SaloonMgr.GetCamera3D();
        LabelSay = transform.Find("LabelSay").GetComponent<UILabel>();
        emojiExtObj = transform.Find("LabelSay").GetComponent<EmojiExtension>();
        bg = transform.Find("SpriteBG").GetComponent<UISprite>();
        initLabelPos = LabelSay.transform.localPosition;
        initLabelHeight = LabelSay.height;
    }

    void Update()
    {
        if (showing)
        {
			// If the followed model is destroyed, the bubble is hidden at once, as at the end of
			// its time, so the pool can reuse it.
			if(m_objFocus == null)
			{
				this.gameObject.SetActive(false);
				showing =false;
				return;
			}
            UIFocusTransformIn3DWorld(m_cameraUI, m_camera3D, this.transform, m_objFocus.transform, -2);
            this.timeCal += Time.deltaTime;
            // timeCal is reset by Show, and once it exceeds showLong the item turns inactive.
            if (this.timeCal > this.showLong)
            {
                this.gameObject.SetActive(false);
				showing = false;
            }
        }
    }

    /// <summary>
    /// Adds one second for every five characters using integer division. A 23-character message
    /// gives 23/5 = 4, so 2 + 4 = 6 seconds.
    /// </summary>
    void SetMessageTime(string str)
    {
        int length = str.Length / 5;
        this.showLong = this.showMinTime + length;
    }

    public void Show(ChatService.ChatMessageData msgData, GameObject targetModel, string idFocus)
    {
		this.SetMessageTime(msgData.message);
        this.gameObject.SetActive(true);
        m_IDFocus = idFocus;
        showing = true;
        timeCal = 0f;
        Vector2 labelSize;
        // AddAttach returns the message with its attachments applied and outputs the rendered
        // size. The background is made 45 units taller than the label.
        string emojiText = emojiExtObj.AddAttach(string.Empty, msgData.message, msgData.attachItem, out labelSize);
        LabelSay.text = emojiText;
        bg.height = (int)labelSize.y + 45;
        // Raises the label by how much it grew over its initial height. For example, growing from
        // 30 to 60 moves it up by 30.
        float offset = labelSize.y - initLabelHeight;
        LabelSay.height = (int)labelSize.y;
        LabelSay.transform.localPosition = new Vector3(initLabelPos.x, initLabelPos.y + offset ,initLabelPos.z);
        m_objFocus = targetModel;
        // Places the bubble right away instead of waiting for the next Update.
        UIFocusTransformIn3DWorld(m_cameraUI, m_camera3D, this.transform, m_objFocus.transform, -2);
    }
}


public class SaloonPopSayItemPool
{
    GameObject popSayParent;
    List<SaloonPopSayItem> listPopSayItem = new List<SaloonPopSayItem>();
    private string path_Part_PopSayUIItem = "Assets/UIPrefab/MainCity/GroupCompetition/Part_PopSayUIItem.prefab";

    public SaloonPopSayItemPool(GameObject uiParent)
    {
        popSayParent = uiParent;
    }

    /// <summary>
    /// Picks a bubble in this order: one already bound to this id, so a new message replaces that
    /// player's bubble; otherwise any inactive one; otherwise a new one under popSayParent. Items
    /// are never removed from the list.
    /// </summary>
    public void AddPopSayItem(string id, GameObject targetModel, ChatService.ChatMessageData msgData)
    {
        SaloonPopSayItem item = null;
        for (int i = 0; i < listPopSayItem.Count; i++)
        {
            if (listPopSayItem[i].IDFocus.Equals(id))
            {
                item = listPopSayItem[i];
                break;
            }
        }
        if (item == null)
        {
            for (int i = 0; i < listPopSayItem.Count; i++)
            {
                if (!listPopSayItem[i].gameObject.activeSelf)
                {
                    item = listPopSayItem[i];
                    break;
                }
            }
        }

        if (item == null)
        {
            GameObject bubbleTipPrefab = AssetManager.Instance.LoadRes(path_Part_PopSayUIItem, typeof(GameObject)) as GameObject;
            bubbleTipPrefab.SetActive(true);
            bubbleTipPrefab.transform.SetParent(popSayParent.transform);
            bubbleTipPrefab.transform.localPosition = Vector3.zero;
            bubbleTipPrefab.transform.localScale = Vector3.one;
            bubbleTipPrefab.transform.transform.localRotation = Quaternion.identity;
            item = bubbleTipPrefab.AddComponent<SaloonPopSayItem>();
            listPopSayItem.Add(item);
        }
        // The target model must have a child named "upper", and the bubble follows that child
        // rather than the model root.
        item.Show(msgData, targetModel.transform.Find("upper").gameObject, id);
    }
}
/// <summary>
/// Reference holder for a Vector3, so that "no hit" can be returned as null.
/// </summary>
public class VectorWraper
{
    Vector3 vector;
    public VectorWraper()
    {

    }
    public VectorWraper(Vector3 value)
    {
        vector = value;
    }

    public Vector3 getVect()
    {
        return vector;
    }

    public void setVect(Vector3 value)
    {
        vector = value;
    }
}

public class SaloonPressHelper
{
    /// <summary>
    /// Returns a world point only on the frame a press begins, meaning the first touch in Began on
    /// iOS or a left mouse press elsewhere. The point also requires a ray from mainCamera to hit
    /// the Background layer within 1000 units; otherwise the method returns null.
    /// </summary>
    public static VectorWraper GetPos(Camera mainCamera, bool isIos)
    {
        VectorWraper pos = null;
        VectorWraper mousePos = new VectorWraper();
        bool b = false;
        if (isIos)
        {
            if (Input.touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Began)
                {
                    b = true;
                    mousePos.setVect(Input.GetTouch(0).position);
                }
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0) && Input.GetMouseButtonDown(0))
            {
                b = true;
                mousePos.setVect(Input.mousePosition);
            }
        }
        if (b)
        {
            Ray ray = mainCamera.ScreenPointToRay(mousePos.getVect());
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 1000, 1 << LayerMask.NameToLayer("Background")))
            {
                pos = new VectorWraper(hit.point);
            }
        }
        return pos;
    }
}

/// <summary>
/// Name and star label shown over a player, following its "upper" node every frame with the same
/// projection as the chat bubble.
/// </summary>
public class SaloonUnitUIItem : UIBaseModel
{
    private string starPath = "Assets/UIPrefab/MainCity/Common/Star/PART_Star_L.prefab";
    string m_IDFocus;
    public string IDFocus { get { return m_IDFocus; } }
    Camera m_cameraUI;
    Camera m_camera3D;
    GameObject m_objFocus;
    UILabel Name;
    UITable StarTable;
    Transform Top;

    protected override void AwakeBase()
    {
        base.AwakeBase();
        m_cameraUI = SaloonMgr.GetCameraUI();
        m_camera3D = SaloonMgr.GetCamera3D();
        Top = FindTransform("Top");
        Name = FindTransform("Name").GetComponent<UILabel>();
        StarTable = FindTransform("StarTable").GetComponent<UITable>();
    }

    public void SetUI(SaloonPlayer splayer, GameObject objFocus)
    {
        m_objFocus = objFocus;
        m_IDFocus = splayer.Id;
        // Builds "Lv." plus the level, a space and the name decorated by RoleCfgHelper. For
        // example, level 12 gives "Lv.12 " followed by that name.
        Name.text = "Lv." + splayer.Level + " " + ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetNameAddQuality(splayer.UserName, splayer.QualityId);
        SetStar(splayer.StarLevel);
    }
    /// <summary>
    /// Adds num star prefabs from the UI pool under StarTable, then Reposition lays the table out.
    /// A num of zero or less adds nothing.
    /// </summary>
    public void SetStar(int num)
    {
        for (int i = 0; i < num; i++)
        {
            GameObject go = GameFramework.UIPoolManager.Instance.GetUIPrefab(starPath, ViewID.WB_BattleView);
            go.gameObject.SetActive(true);
            go.transform.parent = StarTable.transform;
            go.transform.localScale = UnityEngine.Vector3.one;
        }
        StarTable.Reposition();
    }
    void UIFocusTransformIn3DWorld(Camera cameraUI, Camera camera3D, Transform ui, Transform focus, float offset)
    {
        //计算摄像机和被控物体的距离，可以以此距离代替offset以保证UI与任何距离的像素一致,
        //注：offset可以使提示窗口更偏离物体离远一些，只有使用z轴上的偏差才能消除线性变换（乘以距离等）产生的遮挡效果
        float cameradistanceZ = (camera3D.transform.position - focus.position).z;
        //计算被控物体位置在屏幕上的投影
        Vector3 screenPos = camera3D.WorldToScreenPoint(focus.position);
        //计算该投影对应的窗口坐标
        Vector3 uiPos = cameraUI.GetComponent<Camera>().ScreenToWorldPoint(screenPos);
        ui.position = uiPos;
        //由于UI组件的position相对于其parent组件来说是localPosition,所以需要转换一下，上面算出来的是全局坐标，赋值给ui的时候会把ui的local加上全局当前值，把ui弄到远处，故而需要此转换。
        Vector3 lpos = ui.localPosition;
        lpos.y += cameradistanceZ * offset;
        lpos.z = 0;
        ui.localPosition = lpos;
    }

    /// <summary>
    /// Dereferences m_objFocus every frame, so it relies on SetUI, which SaloonUnitUIPool.Add calls
    /// right after AddComponent.
    /// </summary>
    void Update()
    {
        UIFocusTransformIn3DWorld(m_cameraUI, m_camera3D, this.transform, m_objFocus.transform, -2);
    }
}

public class SaloonUnitUIPool
{
    GameObject uiParent;
    List<SaloonUnitUIItem> uiList = new List<SaloonUnitUIItem>();
    private string path_GroupPrepareRoleModel = "Assets/UIPrefab/MainCity/GroupCompetition/GroupPrepareRoleModel.prefab";
    public SaloonUnitUIPool(GameObject uiParent)
    {
        this.uiParent = uiParent;
    }
    /// <summary>
    /// An id that already has a label is ignored, so each player gets one label even if Add runs
    /// twice.
    /// </summary>
    public void Add(SaloonPlayer splayer, GameObject targetModel)
    {
        SaloonUnitUIItem item = uiList.Find(a => { return a.IDFocus.Equals(splayer.Id); });
        if (item != null)
        {
            return;
        }

        GameObject go = GameFramework.UIPoolManager.Instance.GetUIPrefab(path_GroupPrepareRoleModel, ViewID.WB_BattleView);
        go.SetActive(true);
        go.transform.SetParent(uiParent.transform);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.transform.transform.localRotation = Quaternion.identity;
        item = go.AddComponent<SaloonUnitUIItem>();
        item.SetUI(splayer, targetModel.transform.Find("upper").gameObject);
        uiList.Add(item);
    }

    /// <summary>
    /// Removes and destroys the label for the given id. An unknown id does nothing.
    /// </summary>
    public void Delete(string id)
    {
        SaloonUnitUIItem item = uiList.Find(a => { return a.IDFocus.Equals(id); });
        if (item != null)
        {
            uiList.Remove(item);
            GameObject.Destroy(item.gameObject);
        }
    }

}
