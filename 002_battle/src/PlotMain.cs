/*
 * A Unity component that prepares the runtime for plots. Awake keeps the screen awake. Start
 * registers the framework managers with the app facade under string keys and binds the UI-thread
 * event and unscaled timer helpers to this component and its GameObject. It then reloads all
 * configs with an empty completion callback.
 */
using GameFramework;
using MultiTasks;
using UnityEngine;

public class PlotMain : MonoBehaviour
{
    private static PlotMain _instance;

    public PlotMain instance
    {
        get
        {
            if (PlotMain._instance == null)
            {
                PlotMain._instance = new PlotMain();
            }
            return PlotMain._instance;
        }
    }

    public PlotMain()
    {
    }

    private void Awake()
    {
        // A value of -1 is Unity's SleepTimeout.NeverSleep, so the device screen does not dim
        // during playback.
        Screen.sleepTimeout = -1;
    }

    private void Start()
    {
        AppFacade.Instance.AddManager<AssetManager>("AssetManager");
        AppFacade.Instance.AddManager<UIManager>("ViewManager");
        AppFacade.Instance.AddManager<SoundManager>("SoundManager");
        AppFacade.Instance.AddManager<ThreadManager>("ThreadManager");
        AppFacade.Instance.AddManager<UIPoolManager>("UIPoolManager");
        AppFacade.Instance.AddManager<TimerManager>("TimeManager");
        AppFacade.Instance.AddManager<ResourceManager>("ResourceManager");
        UIThreadEventMgr.InitInUIThread(() => this);
        UnScaleUIThreadTimer.Init(base.gameObject);
        ConfigMgr.instance.ReLoadAll(delegate { });
    }
}
