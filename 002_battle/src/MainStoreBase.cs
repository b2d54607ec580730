/*
 * Base class for a main-city store NPC that appears after a trigger event. AddNotification
 * subscribes to the back-to-main-city notification and to the trigger and close store events. A
 * matching trigger marks the store as present; in the main scene the prefab is loaded, placed by
 * SetNpcPosition and walked in by SetNpcWalk. When the walk ends, a title is added, the store's
 * CityData is written to the static cityDic, the static store stream fires and StoreAniFinished is
 * raised. A close event destroys the NPC and removes its title. Subclasses set storeType,
 * animationName and npcPath in their constructors.
 */
using UnityEngine;
using System;
using FRP;
using System.Collections.Generic;
using MultiTasks;



public class MainStoreBase
{
    public MainStoreBase()
    {

    }
    /// <summary>
    /// 第一次显示标志
    /// </summary>
    private bool isInit = true;
    /// <summary>
    /// 商店模型最终位置(规定于设计,请勿更改)
    /// </summary>
    protected Vector3 finalPosition;
    /// <summary>
    /// 商店模型最终缩放大小(规定于设计,请勿更改)
    /// </summary>
    protected float finalLocalScale;
    /// <summary>
    /// 商店模型最终方向(规定于设计,请勿更改)
    /// </summary>
    protected Vector3 finalEulerAngles;

    /// <summary>
    /// 3D资源路径
    /// </summary>
    private string ModlePath;
    protected eCityType _cityType;
    /// <summary>
    /// 待机状态
    /// </summary>
    protected string ani_Idle;
    /// <summary>
    /// 转身状态
    /// </summary>
    protected string ani_Rotation;
    /// <summary>
    /// 行走状态
    /// </summary>
    protected string ani_Walk;

    //--------------------------------------以下应用于NPC人物行走以及移动方式------------------------------------------
    /// <summary>
    /// 动画资源路径
    /// </summary>
    private string AniPath;

    /// <summary>
    /// 行走速率
    /// </summary>
    private float walkRate;

    
    /// <summary>
    /// Static and shared by all stores; it is fired with null as a change signal after every title
    /// is added or removed.
    /// </summary>
    private static EventStreamPower<object> storeUpdator = EventStream<object>.Create();
    public static IEventStream<object> StoreStream { get { return storeUpdator; } }

    protected eStoreType storeType;
    /// <summary>
    /// 储存NPC上是否有商店模型
    /// </summary>
    bool hasStoreNpc;
    protected GameObject storeNpcGo;
    protected Animator m_animator;
    private Action cancel;
    private Action cancelAni;
    /// <summary>
    /// Shows the NPC straight away, without a walk, only when hasStoreNpc is already true.
    /// </summary>
    public void Init()
    {
        AddNotification();

        if (hasStoreNpc)
        {
            if(ShowStoreNpc())
                InitTitle();
        }
    }

    public void AddNotification()
    {
        NotificationCenter.AddObserver(eNotification.BackToMainCity, MainSceneSwitch);

        cancel.DoOnceNull();
        // Both registrations are combined into one cancel action. The trigger argument must be a
        // boxed eStoreType, while the close argument is unboxed as an int.
        cancel = UIEventSystem.UIEventMgr.Register(Store.StoreEvents.TriggerStore.ToString(), (t, p) => TriggerStore((eStoreType)p))
            + UIEventSystem.UIEventMgr.Register(Store.StoreEvents.CloseStore.ToString(), (t, p) => HideStore((eStoreType)(int)p));
    }

    private void Rotation(Vector3 rotation)
    {
        if(storeNpcGo == null)
            return;

        float rotaitonRate = 10;
        storeNpcGo.transform.rotation = Quaternion.Slerp(storeNpcGo.transform.rotation, Quaternion.Euler(rotation), rotaitonRate);
        
        cancelAni = cancelAni.DoOnceNull();
        cancelAni = AsynUITask.Run(rotaitonRate, delegate()
        {
            UIEventSystem.UIEventMgr.Raise(Store.StoreEvents.StoreAniFinished.ToString(), storeType);
            InitTitle();
        });
    }

    private void MainSceneSwitch()
    {
        // A false isInit means a trigger arrived but the NPC has not yet walked in. StartInitStore
        // sets it back to true, so each trigger leads to at most one walk.
        if (UIMainView.MainViewDataMgr.Instance.isMainScene && !isInit)
        {
            StartInitStore();
        }
    }

  
    void TriggerStore(eStoreType type)
    {
        // A store that is already present ignores further triggers until HideStore clears
        // hasStoreNpc.
        if (hasStoreNpc) return;
        if (type == storeType)
        {
            isInit = false;
            hasStoreNpc = true;
            MainSceneSwitch();
        }
    }

    void StartInitStore(object[] args = null)
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        TriggerWalk();
    }

    void TriggerWalk()
    {
        if (ShowStoreNpc())
            SetNpcWalk();
    }

    //NPC行走至位置
    protected void SetNpcWalk(float offsetX, Vector3 toPos, Vector3 toRotation)
    {
        // The NPC keeps its y and z, starts at the middle camera x plus the offset, faces the
        // target and walks there over 3 seconds.
        Vector3 pos = storeNpcGo.transform.position;
        pos.x = CamRoleTransCfgHelper.mCameraPos.x + offsetX;
        storeNpcGo.transform.position = pos;
        storeNpcGo.transform.LookAt(toPos);

        TweenPosition tp = storeNpcGo.playWithPos(pos, toPos, 3f, delegate()
        {
            // The title and StoreAniFinished only appear once the walk tween completes.
            InitTitle();
            UIEventSystem.UIEventMgr.Raise(Store.StoreEvents.StoreAniFinished.ToString(), storeType);
        });
    }

    private bool ShowStoreNpc()
    {
        // A second show while the NPC exists returns false, so there is no second walk or title.
        if (storeNpcGo != null)
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING, "ShowStoreNpc detect npc has shown {0}", storeType);
            return false;
        }
        GameObject createGo = AssetManager.Instance.LoadRes(npcPath, typeof(GameObject)) as GameObject;
        // A failed load returns false and leaves storeNpcGo null.
        if (createGo == null)
        {
            return false;
        }
        GameDebug.LogWarning("ShowStoreNpc run");
        storeNpcGo = createGo;
        SetNpcPosition();
        return true;
    }


    protected string animationName;
    protected string npcPath;


    protected virtual void SetNpcWalk() { }

    protected virtual void SetNpcPosition() { }




    private void InitTitle()
    {
        CityData cityData = new CityData(storeNpcGo, true, cityType, this.openLevelType);
        MainTitleData titleData = new MainTitleData(cityType);
        UIMainTitleRule.instance.AddTitle(cityType, titleData);

        // Each city type has at most one entry; a repeat replaces the old one.
        if (!cityDic.ContainsKey(cityType))
        {
            cityDic.Add(cityType, cityData);
        }
        else
        {
            cityDic[cityType] = cityData;
        }

        storeUpdator.Fire(null);
    }
    /// <summary>
    /// Capacity 2, one entry per city type derived from storeType.
    /// </summary>
    private static Dictionary<eCityType, CityData> cityDic = new Dictionary<eCityType, CityData>(2);

    public static IDictionary<eCityType, CityData> CityDic { get { return cityDic; } }

    /// <summary>
    /// Returns null unless the store is marked present and its NPC object exists.
    /// </summary>
    public FP.Tuple<eCityType, CityData> CheckAddCityData()
    {
        if (hasStoreNpc && storeNpcGo != null)
        {
            CityData cityData = new CityData(storeNpcGo, true, cityType, this.openLevelType);
            return new FP.Tuple<eCityType, CityData>(cityType, cityData);
        }
        else
            return null;
    }
    private void RemoveTitle()
    {
        UIMainTitleRule.instance.RemoveTitle(cityType);
        // The entry is set to null rather than removed, so readers of CityDic can find a key whose
        // value is null.
        cityDic[cityType] = null;
        storeUpdator.Fire(null);
    }


    eCityType cityType
    {
        get
        {
            // Every store type other than Secret maps to BlackmarkStore.
            if (storeType == eStoreType.Secret)
            {
                return eCityType.SecretStore;
            }
            return eCityType.BlackmarkStore;
        }

    }
    eOpenLevelType openLevelType
    {
        get
        {
            if (storeType == eStoreType.Secret)
            {
                return eOpenLevelType.SECRET_SHOP;
            }
            return eOpenLevelType.Blackmark_SHOP;
        }
    }
    private void HideStore(eStoreType type)
    {
        if (type == storeType)
        {
            if (storeNpcGo != null)
                GameObject.Destroy(storeNpcGo);
            // Clearing the flag lets a later trigger show this store again.
            hasStoreNpc = false;
            RemoveTitle();
        }
    }

    

}
