/*
 * Holds one shared set of camera references for plot playback: Init records the main camera as the
 * origin and, outside play mode, the plot UI camera, while camera events swap currentCammera and
 * lastCammera.
 */
using UnityEngine;

public class PlotAnimationCameraManager
{
    private static PlotAnimationCameraManager m_Instance;
    public Camera uiCamera;

    public Transform orginCamera;
    public Transform currentCammera;
    public Transform lastCammera;
    public static PlotAnimationCameraManager Instance
    {
        get
        {
            if (m_Instance == null)
                m_Instance = new PlotAnimationCameraManager();

            return m_Instance;
        }
    }

    public void Init()
    {
        if (!PlotAnimationManager.Instance.isPlayMode)
        {
            uiCamera = GameObject.Find("CameraPlotAnimation").GetComponent<Camera>();
        }
        orginCamera = Camera.main.transform;
    }
}
