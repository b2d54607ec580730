/*
 * File panel built on UIPlotEditData. It forwards Awake, Start and Update to the base hooks and
 * wires six buttons by child path. The buttons toggle _Content, create a new plot, resume the
 * battle UI and play plotCfgDictionary through PlotPlayMgr, or pause the battle UI.
 */
using UnityEngine;
using LitJson;

using ICSharpCode.SharpZipLib.Zip;
using battle;


public class UIPlotEditFile : UIPlotEditData
{
    public UIPlotEditFile() {
    }

    void Awake()
    {

        // The base OnAwake runs before the button listeners are registered.
        OnAwake();       

        // Each Find path must exist under this transform; the listener for each button replaces
        // any earlier onClick.
        UIEventListener.Get(this.transform.Find("HideButton").gameObject).onClick = OnHideButton;
        UIEventListener.Get(this.transform.Find("Content/CreateButton").gameObject).onClick = OnCreateButton;
        UIEventListener.Get(this.transform.Find("Content/LoadButton").gameObject).onClick = OnLoadButton;
        UIEventListener.Get(this.transform.Find("Content/SaveButton").gameObject).onClick = OnSaveButton;
        UIEventListener.Get(this.transform.Find("Content/PlayButton").gameObject).onClick = OnPlayButton;
        UIEventListener.Get(this.transform.Find("Content/PauseButton").gameObject).onClick = OnPauseButton;
    }

    void Start()
    {
        OnStart();
    }

    void Update()
    {
        OnUpdate();
    }

    private void OnHideButton(GameObject go)
    {
        this._Content.SetActive(!this._Content.activeSelf);
    }

    private void OnCreateButton(GameObject go)
    {
       NewPlot();
    }

    


    private void OnLoadButton(GameObject go)
    {
    }

    private void OnSaveButton(GameObject go)
    {
    }

    private void OnPlayButton(GameObject go)
    {
        // Resumes the battle UI first, then hands the current plotCfgDictionary to PlotPlayMgr.
        battle.UIBattleMgr.instance.RecoverGame();
        PlotPlayMgr.instance.Play(plotCfgDictionary);
        
    }

    private void OnPauseButton(GameObject go)
    {
        battle.UIBattleMgr.instance.PauseGame();
    }
    
    public JsonData LoadConfig(string strPath)
    {
        return null;
    }
}
