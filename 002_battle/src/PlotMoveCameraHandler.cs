/*
 * Resets the camera manager's position, then sets the battle camera's local position and rotation
 * from the step's six camera fields. It returns true whether or not the camera was moved.
 */
using battle;
using UnityEngine;

class PlotMoveCameraHandler : PlotEventHandler
{
    public PlotMoveCameraHandler(PlotEventContainer container) : base(container) { }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        if (CameraMgr.Instance != null)
        {
            CameraMgr.Instance.ResetCameraPos();
        }

        // All six values are parsed before InitSetCamera is checked, so a bad value throws even
        // when no camera would be set.
        float cameraPX = float.Parse(cfg.cameraPX);
        float cameraPY = float.Parse(cfg.cameraPY);
        float cameraPZ = float.Parse(cfg.cameraPZ);
        float cameraRX = float.Parse(cfg.cameraRX);
        float cameraRY = float.Parse(cfg.cameraRY);
        float cameraRZ = float.Parse(cfg.cameraRZ);
        PlotPlayMgr mgr = PlotPlayMgr.instance;
        // If camera setup fails, the step ends without moving anything.
        if (!mgr.InitSetCamera()) return true;

        GameObject battleCameraObj = mgr.BattleCamera.gameObject;
        if (battleCameraObj != null)
        {
            battleCameraObj.transform.localPosition = new Vector3(cameraPX, cameraPY, cameraPZ);
            battleCameraObj.transform.localEulerAngles = new Vector3(cameraRX, cameraRY, cameraRZ);
        }
        return true;
    }

    public override int GetActionType()
    {
        return (int)eActionType.MoveCamera;
    }
}
