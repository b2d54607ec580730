// Stand-in for UIFollowTarget of NGUI's HUD Text add-on (not on this machine): each frame places this UI object
// over the screen position of a 3D target, seen through the world camera and drawn by the UI camera.
using UnityEngine;

public class UIFollowTarget : MonoBehaviour
{
    public Transform target;

    public Camera gameCamera;

    public Camera uiCamera;

    void Start()
    {
        if (target != null)
        {
            if (gameCamera == null) gameCamera = NGUITools.FindCameraForLayer(target.gameObject.layer);
            if (uiCamera == null) uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
        }
    }

    void LateUpdate()
    {
        if (target == null || gameCamera == null || uiCamera == null) return;
        Vector3 pos = gameCamera.WorldToViewportPoint(target.position);
        pos = uiCamera.ViewportToWorldPoint(pos);
        pos.z = 0f;
        transform.position = pos;
    }
}
