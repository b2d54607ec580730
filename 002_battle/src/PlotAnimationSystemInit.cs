/*
 * Sets up the editor scene in Awake: it registers the asset and sound managers, gives the UIRoot
 * and UITop children to PlotAnimationManager, opens the editor view under UIRoot and opens the
 * test slider, hidden, under UITop.
 */
using UnityEngine;
using GameFramework;

public class PlotAnimationSystemInit : MonoBehaviour {


    void Awake()
    {
        AppFacade.Instance.AddManager<AssetManager>("AssetManager");
        AppFacade.Instance.AddManager<GameFramework.SoundManager>("SoundManager");

        // These must be set before the ShowUI calls below, which use them as parents.
        PlotAnimationManager.Instance.UIRoot = transform.FindChild("UIRoot");
        PlotAnimationManager.Instance.UITop = transform.FindChild("UITop");


        UIViewPlotAnimation plotAimationEditor = UIBaseUGUIManager.Instance.ShowUI("UIPlotAnimationEditor", PlotAnimationManager.Instance.UIRoot) as UIViewPlotAnimation;

        UISliderForTest sft = UIBaseUGUIManager.Instance.ShowUI("UISliderForTest", PlotAnimationManager.Instance.UITop) as UISliderForTest;
        sft.gameObject.SetActive(false);

        PlotAnimationManager.Instance.uiSliderForTest = sft;



    }
}
