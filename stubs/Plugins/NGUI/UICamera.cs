// Stand-in for NGUI's UICamera (the NGUI plug-in is not on this machine): NGUI's input dispatcher. A click, made
// by a test or the player through UICamera.Click, reaches a game object as NGUI delivers one: OnPress(true),
// OnPress(false), then OnClick, sent to every behaviour of the object (UIEventListener, UIButton, the game's scripts),
// with currentTouch, currentCamera and lastHit set while it runs.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    /// <summary>One touch (or the mouse) and the objects it is over and pressing.</summary>
    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 delta;
        public GameObject current;
        public GameObject pressed;
    }

    public static List<UICamera> list = new List<UICamera>();

    public static MouseOrTouch currentTouch = null;
    internal static int currentTouchID = -100;
    public static Camera currentCamera = null;
    public static UICamera current = null;
    public static RaycastHit lastHit;

    internal Camera cachedCamera { get { return GetComponent<Camera>(); } }

    /// <summary>The camera of the first active UICamera.</summary>
    public static Camera mainCamera
    {
        get
        {
            foreach (UICamera uc in list) if (uc != null && uc.enabled && uc.gameObject.activeInHierarchy) return uc.cachedCamera;
            return null;
        }
    }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }

    /// <summary>The UICamera that draws the object's layer, else the first one.</summary>
    static UICamera FindCameraFor(GameObject go)
    {
        int layerMask = 1 << go.layer;
        foreach (UICamera uc in list)
        {
            Camera cam = uc != null ? uc.cachedCamera : null;
            if (cam != null && (cam.cullingMask & layerMask) != 0) return uc;
        }
        return list.Count > 0 ? list[0] : null;
    }

    /// <summary>Sends an NGUI event (OnClick, OnPress, ...) to every behaviour of an active game object.</summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy) return;
        go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Clicks the game object as a touch on it would: press, release and click, each sent to all its behaviours.
    /// Returns false, sending nothing, when the object is missing or not active (a touch cannot reach it then).
    /// </summary>
    public static bool Click(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return false;

        UICamera uc = FindCameraFor(go);
        Camera cam = uc != null ? uc.cachedCamera : null;
        Vector3 world = go.transform.position;
        Vector2 screen = cam != null ? (Vector2)cam.WorldToScreenPoint(world) : Vector2.zero;

        MouseOrTouch touch = new MouseOrTouch();
        touch.pos = screen;
        touch.current = go;
        touch.pressed = go;

        RaycastHit hit = new RaycastHit();
        hit.point = world;

        MouseOrTouch prevTouch = currentTouch;
        int prevID = currentTouchID;
        Camera prevCam = currentCamera;
        UICamera prevCurrent = current;
        currentTouch = touch;
        currentTouchID = -1;
        currentCamera = cam;
        current = uc;
        lastHit = hit;
        try
        {
            Notify(go, "OnPress", true);
            Notify(go, "OnPress", false);
            if (touch.pressed == go) Notify(go, "OnClick", null);
        }
        finally
        {
            currentTouch = prevTouch;
            currentTouchID = prevID;
            currentCamera = prevCam;
            current = prevCurrent;
        }
        return true;
    }
}
