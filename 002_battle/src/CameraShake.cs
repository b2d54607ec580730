/*
 * Shakes the camera once each time the component becomes active. OnResume clears the flag; the
 * first OnUpdate after that sets it and passes the inspector values to a CameraShakeHandler on the
 * camera, adding that handler if it is missing.
 */
using CONFIG_battle;
using UnityEngine;
using battle;

[ExecuteInEditMode]
public class CameraShake : PrefabEvent
{
    public float delay = 0;
    private bool haveEffect;

    public int shakeCount = 4;
    public Vector3 shakeRotation = new Vector3(0.8f, 0, 0);
    public Vector3 shakePosition = new Vector3(0, 0, 0);
    /// <summary>
    /// The default curve stays at 1 from time 0 to 1, so the shake keeps full strength throughout.
    /// </summary>
    public AnimationCurve shakeCurve = new AnimationCurve(new Keyframe(0, 1f), new Keyframe(1.0f, 1f));

    protected override void OnResume()
    {
        haveEffect = false;
    }
    protected override void OnPause()
    {

    }

    void shakeExecutor()
    {
        var handler = GetHandler();
        if (handler == null)
        {
            return;
        }
        handler.Shake(delay, shakeCount, shakeRotation, shakePosition, shakeCurve);
    }

    private CameraShakeHandler GetHandler()
    {
        // Falls back from Camera.main to CameraMgr's camera, then to Camera.current. If none is
        // found, no shake happens.
        Camera camera = Camera.main;
        if (camera == null && CameraMgr.Instance != null)
            camera = CameraMgr.Instance.GetMainCamera();
        if (camera == null)
            camera = Camera.current;

        if (camera == null)
        {
            return null;
        }

        CameraShakeHandler handler = camera.GetComponent<CameraShakeHandler>();
        if (handler == null)
        {
            handler = camera.gameObject.AddComponent<CameraShakeHandler>();
        }
        return handler;
    }

    protected override void OnUpdate()
    {
        if (haveEffect == true)
            return;

        haveEffect = true;

        shakeExecutor();
    }
}
