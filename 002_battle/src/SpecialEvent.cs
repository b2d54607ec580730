/*
 * A singleton component for app-level events. Init creates it on a GameObject kept across scene
 * loads. When system memory is under 512 MB, Init marks the device low-memory and turns on the
 * battle's low setting. Init also registers a login listener that stores a per-user GameFx value:
 * 0 on low memory, 1 otherwise. ReceiveMemoryWarning forces a garbage collection. EnterForeground
 * fires the OnEnterForeGround stream.
 */
using System;

using UnityEngine;
using battle;
using FRP;



public class SpecialEvent : MonoBehaviour  
{
    public const int LowMemThreshHold = 512;
    private static SpecialEvent SpecialEventHandler;
    static long memSize;
    static bool lowMem = false;
    public static bool LowMem { get { return lowMem; } }

    private FRP.EventStreamPower<System.Object> WillEnterForegroundEventStream;

    private SpecialEvent()
    {
        WillEnterForegroundEventStream = FRP.EventStream.Create<System.Object>(1);
    }

	public static void Init(){
        SpecialEventHandler = new GameObject(typeof(SpecialEvent).Name).gameObject.AddComponent<SpecialEvent>();
        GameObject.DontDestroyOnLoad(SpecialEventHandler);
        int nMem = SystemInfo.systemMemorySize;
        // systemMemorySize is in megabytes; the long factors avoid int overflow, so 4096 gives
        // 4,294,967,296 bytes.
        memSize = nMem * 1024L * 1024L;
        if (nMem < LowMemThreshHold) {
            lowMem = true;
            BattleInfo.Instance.LowSetting = true;
        } 
        UIEventSystem.UIEventMgr.Register(Main.GameMainEvent.OnLogin.ToString(), (arg1, arg2) =>
        {
            if (arg1.Equals(Main.GameMainEvent.OnLogin.ToString()))
            {
                string uid = NSGameData.GameData.MainRole.UserId;
                // The key is the user id followed by "GameFx", and it is overwritten on every
                // login.
                string key = uid + "GameFx";
                int val = lowMem ? 0 : 1;
                LocalDataMgr.SetInt(key, val);


            }
        });
    }
    public void ReceiveMemoryWarning(string message)
    {
        GameDebug.LogWithFormat(GameDebug.Color.yellow, "ReceiveMemoryWarning  System.GC.Collect");
        // Forces a full managed collection on every warning.
        System.GC.Collect();
    }

    public void EnterBackground(string message)
    {
        GameDebug.LogWithFormat(GameDebug.Color.yellow, "DidEnterBackground");
    }

    public static SpecialEvent Instance
    {
        get
        {
            return SpecialEventHandler;
        }
    }

    public FRP.IEventStream<System.Object> OnEnterForeGround
    {
        get { return WillEnterForegroundEventStream; }
    }

    public void EnterForeground(string message)
    {
        GameDebug.LogWithFormat(GameDebug.Color.yellow, "EnterForeground");
        WillEnterForegroundEventStream.FireNonNull();
    }


    void OnDestroy()
    {
        // Closes the stream on destroy and stores the returned value back into the field.
        WillEnterForegroundEventStream = WillEnterForegroundEventStream.CloseOnceNull();
    }



}
