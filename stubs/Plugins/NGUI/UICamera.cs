// Stand-in for NGUI's UICamera (the NGUI plug-in is not on this machine): NGUI's input dispatcher. A click on a game
// object (UICamera.Click) reaches that object; a touch at a screen position (UICamera.Tap) reaches the topmost
// collider there, as NGUI's raycast finds it (a view's overlay drawn above takes it). OnPress(true), OnPress(false),
// then OnClick are sent to every behaviour of the object (UIEventListener, UIButton, the game's scripts), with
// Input.mousePosition at the touch and currentTouch, currentCamera and lastHit set while they run.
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
    /// The depth of the view an object lies in: its outermost panel's (the view's own; a blank object's panel, made
    /// by a lookup, says nothing of where it is drawn), else 0.
    /// </summary>
    static int ViewDepth(GameObject go)
    {
        int depth = 0;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            UIPanel[] panels = t.GetComponents<UIPanel>();
            if (panels.Length > 0) depth = panels[0].depth;
        }
        return depth;
    }

    /// <summary>The depth of the object's own widget within its view (NGUI's widget depth), else 0.</summary>
    static int WidgetDepth(GameObject go)
    {
        UIWidget[] own = go.GetComponents<UIWidget>();
        return own.Length > 0 ? own[0].depth : 0;
    }

    /// <summary>
    /// Clicks the game object as a touch on it would: press, release and click, each sent to all its behaviours, the
    /// pointer (Input.mousePosition) at the object's screen position. Returns false, sending nothing, when the object
    /// is missing or not active (a touch cannot reach it then).
    /// </summary>
    public static bool Click(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return false;

        UICamera uc = FindCameraFor(go);
        Camera cam = uc != null ? uc.cachedCamera : null;
        Vector3 world = go.transform.position;
        Vector3 screen = cam != null ? cam.WorldToScreenPoint(world) : Vector3.zero;
        RaycastHit hit = new RaycastHit();
        hit.point = world;
        Deliver(go, uc, screen, hit);
        return true;
    }

    /// <summary>
    /// A touch at a screen position, as NGUI takes one: the topmost collider under it (the highest view depth, then
    /// widget depth) gets press, release and click, the pointer (Input.mousePosition) there. Returns the object
    /// touched, or null when no collider lies there.
    /// </summary>
    public static GameObject Tap(Vector3 screen)
    {
        foreach (UICamera uc in list)
        {
            Camera cam = uc != null ? uc.cachedCamera : null;
            if (cam == null || !uc.enabled || !uc.gameObject.activeInHierarchy) continue;
            GameObject target = null;
            RaycastHit top = new RaycastHit();
            int topView = int.MinValue, topWidget = int.MinValue;
            foreach (RaycastHit h in Physics.RaycastAll(cam.ScreenPointToRay(screen), float.PositiveInfinity))
            {
                GameObject other = h.collider.gameObject;
                if ((cam.cullingMask & (1 << other.layer)) == 0) continue;
                int view = ViewDepth(other), widget = WidgetDepth(other);
                if (view > topView || (view == topView && widget > topWidget))
                {
                    topView = view; topWidget = widget; target = other; top = h;
                }
            }
            if (target == null) continue;
            Deliver(target, uc, screen, top);
            return target;
        }
        return null;
    }

    /// <summary>Press, release and click sent to the object's behaviours, with the touch's state set while they run.</summary>
    static void Deliver(GameObject target, UICamera uc, Vector3 screen, RaycastHit hit)
    {
        Input.PressAt(screen);
        MouseOrTouch touch = new MouseOrTouch();
        touch.pos = screen;
        touch.current = target;
        touch.pressed = target;

        MouseOrTouch prevTouch = currentTouch;
        int prevID = currentTouchID;
        Camera prevCam = currentCamera;
        UICamera prevCurrent = current;
        currentTouch = touch;
        currentTouchID = -1;
        currentCamera = uc != null ? uc.cachedCamera : null;
        current = uc;
        lastHit = hit;
        try
        {
            Notify(target, "OnPress", true);
            Notify(target, "OnPress", false);
            if (touch.pressed == target) Notify(target, "OnClick", null);
        }
        finally
        {
            currentTouch = prevTouch;
            currentTouchID = prevID;
            currentCamera = prevCam;
            current = prevCurrent;
        }
    }
}
