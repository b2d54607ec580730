/*
 * Handles a plot step that moves the battle camera to a configured position and rotates the plot
 * camera over the same duration. All seven values are parsed from config strings with float.Parse,
 * which throws on non-numeric text. The step counts as finished at once when camera setup fails or
 * either camera is missing.
 */
using battle;
using UnityEngine;

internal class PlotTweenCameraHandler : PlotEventHandler
{
    public PlotTweenCameraHandler(PlotEventContainer container)
        : base(container)
    {
    }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        PlotPlayMgr mgr = PlotPlayMgr.instance;
        if (!mgr.InitSetCamera())
        {
            return true;
        }

        float cameraPX = float.Parse(cfg.cameraPX);
        float cameraPY = float.Parse(cfg.cameraPY);
        float cameraPZ = float.Parse(cfg.cameraPZ);
        float cameraRX = float.Parse(cfg.cameraRX);
        float cameraRY = float.Parse(cfg.cameraRY);
        float cameraRZ = float.Parse(cfg.cameraRZ);

        float tweenTime = float.Parse(cfg.cameraTweenTime);

        if (mgr.PlotCamera != null)
        {
            var battleCam = mgr.BattleCamera;

            if (battleCam != null)
            {
                battleCam.transform.position = battleCam.transform.position;
                battleCam.transform.localEulerAngles = battleCam.transform.localEulerAngles;

                TweenPosition.Begin(
                    battleCam.gameObject,
                    tweenTime,
                    new Vector3(cameraPX, cameraPY, cameraPZ)
                ).SetOnFinished(() =>
                {
                    if (cfg.isInstant)
                        return;
                    mgr.ExecutePlot();
                });

                // Setting eulerAngles replaces all four components, so the target is exactly the
                // configured Euler angles in degrees.
                var quaternionTagRotation = new Quaternion(cameraRX, cameraRY, cameraRZ, battleCam.transform.localRotation.w);
                quaternionTagRotation.eulerAngles = new Vector3(cameraRX, cameraRY, cameraRZ);

                TweenRotation.Begin(
                    mgr.PlotCamera,
                    tweenTime,
                    quaternionTagRotation
                );
            }
            else
            {
                return true;
            }
        }
        else
        {
            return true;
        }

        // Pairs with the onFinished callback. An instant step returns true and the callback does
        // nothing; otherwise false is returned and the callback calls mgr.ExecutePlot once the
        // move ends.
        return cfg.isInstant;
    }

    public override int GetActionType()
    {
        return (int)eActionType.TweenCamera;
    }
}
