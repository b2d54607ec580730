using GameFramework;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UIEventSystem;
using MultiTasks;

/// <summary>
/// Plays one scene at a time: steps run in stepId order, each one removed once it has run, until
/// none are left or the scene is ended.
/// </summary>
public class PlotPlayMgr
{
    /// <summary>
    /// Progress value that marks a scene as finished, both when loading from the server and when
    /// saving to it.
    /// </summary>
    private const int finishedTag = -1;

    private List<PlotCfg> plotCfgList;

    private string currentPlot;

    private Dictionary<string, PlotModelInfo> modelInfoList;
    
    private GameObject plotCamera;

    private bool isFirst;

    private bool isSkip;

    private bool isRecoveryBattleCamera;

    private Camera battleCamera;

    private bool initCameraParam;

    private Vector3 battleCameraPos;

    private Vector3 battleCameraRolation;

    private Vector3 battleCameraScale;

    private List<Action> cancelList;

    private List<Action> acList;

    private float lastTime;

    private int delayTime;

    private Action cancelTimmer;

    public PlotPlayMgr()
    {
        this.modelInfoList = new Dictionary<string, PlotModelInfo>();
        this.isFirst = true;
        // Skip shows by default; a None_Skip event during the scene turns it off.
        this.isSkip = true;
        this.isRecoveryBattleCamera = true;
        this.cancelList = new List<Action>();
        this.acList = new List<Action>();
    }

    /// <summary>
    /// Runs at the start of every scene, so the per-scene opt-outs of earlier scenes do not carry
    /// over.
    /// </summary>
    private void InitData()
    {
        this.isFirst = true;
        this.isSkip = true;
        this.isRecoveryBattleCamera = true;
    }

    private Dictionary<int, PlotCfg> LoadPlotCfgData()
    {
        if (!PlotCfgHelper.Instance.LoadPlotConfig(this.currentPlot))
        {
            return null;
        }
        
        Dictionary<int, PlotCfg> plotMap = PlotCfgHelper.Instance.GetPlotList();
        if (plotMap == null || plotMap.Count <= 0)
        {
            return null;
        }
        
        return plotMap;
    }

    private void InitPlotList(Dictionary<int, PlotCfg> plotMap)
    {
        this.plotCfgList = new List<PlotCfg>(plotMap.Count);
        foreach (KeyValuePair<int, PlotCfg> keyValuePair in plotMap)
        {
            this.plotCfgList.Add(keyValuePair.Value);
        }
        this.SortPlotList();
    }

    /// <summary>
    /// Every registration goes into cancelList so that EndPlot can remove them all; if that were
    /// left out, each scene would add another set of handlers.
    /// </summary>
    private void InitListenerActList()
    {
        Action action = UIEventMgr.Register(Main.GameMainEvent.OnLogout.ToString(), delegate(string typ, object arg)
        {
            if (typ.Equals(Main.GameMainEvent.OnLogout.ToString()))
            {
                ClearPlotRecd();
            }
        });
        Action action2 = UIEventMgr.Register(PlotEditorEvent.None_Skip.ToString(), delegate(string typ, object obj)
        {
            isSkip = false;
        });
        Action action3 = UIEventMgr.Register(PlotEditorEvent.None_Recovery_Battle_Camera.ToString(),
            delegate(string typ, object obj)
            {
                isRecoveryBattleCamera = false;
            });

        // When the battle is interrupted, the scene ends and is saved as finished.
        Action action4 = UIEventMgr.Register(
            battle.BattleEvent.INTERRUPT_BATTLE.ToString(), delegate(string typ, object obj) { EndPlot(); });
        
        this.cancelList.Add(action);
        this.cancelList.Add(action2);
        this.cancelList.Add(action3);
        this.cancelList.Add(action4);
    }

    private void DeleteAllListenerActList()
    {
        for (int i = 0; i < this.cancelList.Count; i++)
        {
            this.cancelList[i].DoOnceNull();
        }
        this.cancelList.Clear();
        for (int i = 0; i < this.acList.Count; i++)
        {
            this.acList[i].DoOnceNull();
        }
        this.acList.Clear();
        this.cancelTimmer.DoOnceNull();
    }

    /// <summary>
    /// Keys are model id joined with its mark, as built by GetPlotInfoKey.
    /// </summary>
    public bool RoleInCreateList(string key)
    {
        return this.modelInfoList.ContainsKey(key);
    }

    public void AddCreateRole2Scene(string key, PlotModelInfo modelInfo)
    {
        // A second role under the same key replaces the stored info, and the older object is not
        // returned to the pool here.
        this.modelInfoList.Replace(key, modelInfo);
    }

    public void RemoveRoleInScene(string key)
    {
        if (this.modelInfoList.ContainsKey(key))
        {
            Pools.DeleteFromModelPool(this.modelInfoList[key].modelObject);
            this.modelInfoList.Remove(key);
        }
    }

    public PlotModelInfo GetPlotModelInfo(string key)
    {
        if (this.modelInfoList.ContainsKey(key))
        {
            return this.modelInfoList[key];
        }
        return null;
    }

    public static PlotPlayMgr instance
    {
        get
        {
            return SingletonPool.Get<PlotPlayMgr>();
        }
    }

    public GameObject PlotCamera
    {
        get
        {
            return this.plotCamera;
        }
    }

    public Camera BattleCamera
    {
        get
        {
            return this.battleCamera;
        }
    }

    public string CurrentPlot
    {
        get
        {
            return this.currentPlot;
        }
    }

    /// <summary>
    /// These are static, so they are shared by every instance and only cleared on logout.
    /// </summary>
    private static HashSet<string> finishedSet = new HashSet<string>();

    private static HashSet<string> changedSet = new HashSet<string>();

    private static Dictionary<string, int> plotTriggers = new Dictionary<string, int>();

    /// <summary>
    /// True only when the trigger stored for this scene is exactly this step index.
    /// </summary>
    public bool IsPlotTriggers(string plotID, int index)
    {
        int storedIndex;
        return plotTriggers.TryGetValue(plotID, out storedIndex) && storedIndex == index;
    }

    public void UpdateGuideTrigger(string plotID, int stepId)
    {
        plotTriggers.Replace(plotID, stepId);
    }

    public bool IsPlotComplete(string plotID)
    {
        if (plotID == null)
        {
            return false;
        }
        return finishedSet.Contains(plotID);
    }

    /// <summary>
    /// Marks the scene finished and queues it for the next server save. Clearing currentPlot makes
    /// a second call do nothing.
    /// </summary>
    private void SavePlot()
    {
        if (this.currentPlot != null)
        {
            finishedSet.Add(currentPlot);
            changedSet.Add(currentPlot);
            AllPlayData.instance.Update();
            this.currentPlot = null;
        }
    }

    private void ClearPlotRecd()
    {
        finishedSet.Clear();
        changedSet.Clear();
        plotTriggers.Clear();
        battle.PlotStatusMgr.Instance.ClearAllTrigger();
        // A logout also ends any scene that is still playing.
        this.ForceEndPlot(true);
    }

    /// <summary>
    /// Only entries whose progress is the finished tag are loaded; other progress values are
    /// ignored.
    /// </summary>
    public void LoadPlotFromServer(List<PlotView.PlotProgress> saved)
    {
        for (int i = 0; i < saved.Count; i++)
        {
            if (saved[i].Progress == -1)
            {
                finishedSet.Add(saved[i].PlotID);
            }
        }
    }

    /// <summary>
    /// Writes every changed scene as finished, then empties the queue, so each change is sent only
    /// once. Returns false when there was nothing new.
    /// </summary>
    public bool SetPlotRecord(List<PlotView.PlotProgress> writer)
    {
        bool result = changedSet.Count > 0;
        StringBuilder debug = new StringBuilder();
        debug.AppendFormat("Saving PlotRecord [{0}]:\t", changedSet.Count);
        foreach (string plotID in changedSet)
        {
            PlotView.PlotProgress plotProgress = new PlotView.PlotProgress();
            plotProgress.PlotID = plotID;
            plotProgress.Progress = -1;
            writer.Add(plotProgress);
            debug.AppendFormat("plotID:{0}\t", plotID);
        }
        changedSet.Clear();
        return result;
    }

    public bool StartPlay(string plotId)
    {
        if (string.IsNullOrEmpty(plotId))
        {
            return false;
        }
        this.currentPlot = plotId;
        
        // currentPlot is already set here, so a failed load leaves the id set while nothing plays.
        Dictionary<int, PlotCfg> plotMap = this.LoadPlotCfgData();
        if (plotMap == null || plotMap.Count <= 0)
        {
            return false;
        }
        
        this.Play(plotMap);

        return true;
    }

    public void Play( Dictionary<int,PlotCfg> plotMap)
    {
        this.InitData();
        this.InitPlotList(plotMap);
        this.InitListenerActList();
        this.ExecutePlot();
    }

    private void SortPlotList()
    {
        // The comparer never returns 0, so steps with equal stepId come out in no set order.
        this.plotCfgList.Sort((PlotCfg left, PlotCfg right) => (left.stepId > right.stepId) ? 1 : -1);
    }

    public void AddAction(Action action)
    {
        if (action == null)
        {
            return;
        }
        this.acList.Add(action);
    }

    /// <summary>
    /// Runs the first step still left, after waiting its delayTime in milliseconds; for example,
    /// 1500 is a 1.5 s wait.
    /// </summary>
    public void ExecutePlot()
    {
        if (this.plotCfgList == null || this.plotCfgList.Count == 0)
        {
            return;
        }
        PlotCfg cfg = this.plotCfgList[0];
        // Any step other than PopupSay closes a popup still showing from earlier.
        if (cfg.actionType != eActionType.PopupSay)
        {
            UIPlotPopupSayLogic.instance.Hide();
        }
        float delay = (float)cfg.delayTime / 1000f;
        if (cfg.actionType == eActionType.TriggleGuide)
        {
            // A guide step is masked for its delay plus 0.1 s, so input is blocked until the guide
            // shows.
            GuideView.GuidanceView.ShowMask(0.1f + delay, null);
        }
        if (delay > 0f)
        {
            // Only the newest delay timer is kept, and that is the one EndPlot cancels.
            this.cancelTimmer = AsynUITask.Run(delay, delegate {
                this.NextAction(cfg);
            }, null);
        }
        else
        {
            this.NextAction(cfg);
        }
    }

    private void NextAction(PlotCfg cfg)
    {
        bool processNext = PlotEventContainer.Instance.ExecuteCommond(cfg);
        AsynUITask.Run(delegate
        {
            UIPlotSkipLogic.Instance.CheckCameraLayer();
        });
        // A step is removed only after it runs, so ExecutePlot always reads the next step at the
        // front of the list.
        if (this.plotCfgList != null && this.plotCfgList.Contains(cfg))
        {
            this.plotCfgList.Remove(cfg);
        }
        this.CheckShowSkip();
        if (processNext)
        {
            this.ExecutePlot();
        }
    }

    private void CheckShowSkip()
    {
        // The skip button shows once per scene, after its first step, unless skipping was turned
        // off.
        if (this.isFirst && this.isSkip)
        {
            this.isFirst = false;
            UIPlotSkipLogic.Instance.Show();
        }
    }

    private void ClearPlot()
    {
        foreach (KeyValuePair<string, PlotModelInfo> keyValuePair in this.modelInfoList)
        {
            Pools.DeleteFromModelPool(keyValuePair.Value.modelObject);
        }
        // A new dictionary is assigned rather than cleared, because its entries are still being
        // iterated just above.
        this.modelInfoList = new Dictionary<string, PlotModelInfo>();
    }

    /// <summary>
    /// Order matters: saving needs currentPlot, and the listeners are removed before EndPlot is
    /// raised.
    /// </summary>
    private void EndPlot()
    {
        this.SavePlot();
        this.ClearPlot();
        if (this.plotCamera != null)
        {
            UnityEngine.Object.Destroy(this.plotCamera);
            this.plotCamera = null;
        }
        this.plotCfgList = null;
        this.ResetBattleCamera();
        UIPlotPopupSayLogic.instance.Hide();
        UIPlotSkipLogic.Instance.Hide();
        DynamicTextLogic.HideView(delegate
        {
        });
        battle.PlotStatusMgr.Instance.TurnBattle();
        PlotSupport.HideHero();
        this.DeleteAllListenerActList();
        UIEventMgr.Raise(PlotPlayMgrEnum.EndPlot.ToString(), null);
    }

    /// <summary>
    /// Skipping runs only the steps that restore combat state: battle order, guide, showing the
    /// battle and its UI, and roles that belong in battle. All other steps are dropped.
    /// </summary>
    public void ForceEndPlot(bool showBattle = true)
    {
        if (this.plotCfgList != null && this.plotCfgList.Count > 0)
        {
            for (int i = 0; i < this.plotCfgList.Count; i++)
            {
                PlotCfg cfg = this.plotCfgList[i];
                eActionType actionType = cfg.actionType;
                if (actionType == eActionType.BattleOrder || actionType == eActionType.TriggleGuide ||
                    actionType == eActionType.ShowBattleUI || actionType == eActionType.ShowBattle ||
                    (actionType == eActionType.CreateRole && cfg.roleModelIsInBattle))
                {
                    PlotEventContainer.Instance.ExecuteCommond(cfg);
                }
            }
            this.plotCfgList.Clear();
        }
        this.EndPlot();
    }

    /// <summary>
    /// With no main camera, the scene ends at once. The camera's start transform is captured once
    /// per scene, so that it can be put back later.
    /// </summary>
    public bool InitSetCamera()
    {
        if (battle.CameraMgr.Instance == null || (battleCamera = battle.CameraMgr.Instance.GetMainCamera()) == null)
        {
            GameDebug.LogError(new object[] { "未找到摄相机，直接结束剧情" });
            this.ForceEndPlot(true);
            return false;
        }
        if (!this.initCameraParam)
        {
            Transform cameraTransform = this.battleCamera.transform;
            this.battleCameraPos = cameraTransform.localPosition;
            this.battleCameraRolation = cameraTransform.localEulerAngles;
            this.battleCameraScale = cameraTransform.localScale;
            this.initCameraParam = true;
        }
        return true;
    }

    private void ResetBattleCamera()
    {
        // The camera is put back only if it was captured, still exists and no
        // None_Recovery_Battle_Camera event turned this off; the capture flag is cleared either
        // way.
        if (this.isRecoveryBattleCamera && this.initCameraParam && this.battleCamera)
        {
            Transform cameraTransform = this.battleCamera.transform;
            cameraTransform.localPosition = this.battleCameraPos;
            cameraTransform.localEulerAngles = this.battleCameraRolation;
            cameraTransform.localScale = this.battleCameraScale;
            this.ResetCameraParam();
        }
        this.initCameraParam = false;
    }

    private void ResetCameraParam()
    {
        this.battleCameraPos = Vector3.zero;
        this.battleCameraRolation = Vector3.zero;
        this.battleCameraScale = Vector3.zero;
    }

    /// <summary>
    /// Example: model id "1001" with mark "A" gives the key "1001A".
    /// </summary>
    public string GetPlotInfoKey(string modelId, string modelMark)
    {
        return modelId + modelMark;
    }

    //旋转人物
    public void RotateRoleFace(GameObject go, float roleAngle)
    {
        // The existing tween is reused, so each call turns on the Y axis only, over 0.2 s,
        // starting from the current angles.
        TweenRotation tweenRotation = go.GetComponent<TweenRotation>();
        if (tweenRotation == null)
        {
            tweenRotation = go.AddComponent<TweenRotation>();
        }
        tweenRotation.from = go.transform.eulerAngles;
        Vector3 toAngles = go.transform.eulerAngles;
        toAngles.y = roleAngle;
        tweenRotation.to = toAngles;
        tweenRotation.duration = 0.2f;
        tweenRotation.PlayForward();
    }

    public void PlayAnimation(PlotModelInfo plotPlayerInfo, string actionName)
    {
        Animator animator = plotPlayerInfo.modelObject.GetComponent<Animator>();
        if (animator != null)
        {
            animator.CrossFade(actionName, 0.2f);
            return;
        }
        Debug.LogError("Animator is null");
    }
}
