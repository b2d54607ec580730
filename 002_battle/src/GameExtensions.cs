/*
 * Extension helpers for Unity GameObjects and Transforms built on NGUI: child searches, camera
 * lookup, hit tests, simulated clicks and presses, reusing and removing components, visibility
 * toggles, cloning and tween-driven animations. Hit tests and simulated clicks resolve a camera
 * (the layer camera, then UICamera.mainCamera or Camera.main) and raycast from it. They then
 * either walk up parents with isAncestor or choose among the hits with is2DObj and
 * CanReceiveOnClickEvent. Simulated clicks try a UIEventListener onClick before a UIButton onClick
 * list. SetVisible and the click setters tell the AllPlayData singleton about each show or hide,
 * while FastVisible only toggles activeSelf.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GameFramework;

/// <summary>
/// the PosExtension , to make pos operation easily.
/// </summary>
public static class PosExtension {
    /// <summary>
    /// Inclusive range test on x that accepts the bounds in either order; for example pos.x = 3
    /// with one.x = 5 and two.x = 1 fails the first test but passes the second.
    /// </summary>
    public static bool BetweenX(this Vector3 pos, Vector3 one, Vector3 two) {
        float x = pos.x;
        float oneX = one.x;
        float twoX = two.x;
        if (oneX <= x && x <= twoX) {
            return true;
        }

        if (twoX <= x && x <= oneX) {
            return true;
        }
        return false;
    }
}

/// <summary>
/// the main Extension std::~ ~
/// </summary>
public static class GameObjectExtension {

    /// <returns> if forEach breaks ,return true , orelse false !</returns>
    public static bool Tranverse<T>(this Transform tran, Func<Transform, T, bool> forEach)
        where T : Component {
        // Walks only the direct children, in index order, and stops at the first callback that
        // returns true; t is null for a child without a T component, so the callback must handle
        // that.
        if (tran == null) {
            return false;
        }

        for (int i = 0, count = tran.childCount; i < count; ++i) {
            Transform eachChild = tran.GetChild(i);
            T t = eachChild.GetComponent<T>();
            if (forEach(eachChild, t)) {
                return true;
            }
        }
        return false;
    }

    public static bool Tranverse(this Transform tran, Func<Transform, bool> forEach) {
        if (tran == null) {
            return false;
        }

        // Same early-exit walk over direct children as the generic overload, without a component
        // lookup.
        for (int i = 0, count = tran.childCount; i < count; ++i) {
            Transform eachChild = tran.GetChild(i);
            if (forEach(eachChild)) {
                return true;
            }
        }
        return false;
    }

    public static bool IsTruelyActive(this GameObject go) {
        return go != null && go.activeSelf && go.activeInHierarchy;
    }

    public static bool IsTruelyActive(this Transform tran) {
        return tran != null && tran.gameObject != null && tran.gameObject.activeSelf && tran.gameObject.activeInHierarchy;
    }

    /// <summary>
    /// Tries a direct Find first, then goes depth-first through each child in order. With isVisible
    /// set, a match only counts if it is active in the hierarchy.
    /// </summary>
    public static Transform FindChildRecursive(this Transform tran, string childName, bool isVisible = true) {
        Transform childFirstFind = null;
        if (tran != null) {
            childFirstFind = tran.Find(childName);
            // Recursion is entered when nothing was found or the direct match is inactive and
            // visibility is required. When no child yields an acceptable match, the value left by
            // the last recursive call is returned, which may be an inactive match or null.
            if (childFirstFind == null || (isVisible && !childFirstFind.IsTruelyActive())) {
                for (int i = 0; i < tran.childCount; ++i) {
                    Transform child = tran.GetChild(i);
                    childFirstFind = child.FindChildRecursive(childName, isVisible);
                    if (childFirstFind != null && (!isVisible || childFirstFind.IsTruelyActive())) {
                        return childFirstFind;
                    }
                }
            }
        }
        return childFirstFind;
    }


    /// <summary>
    /// Wraps the Transform search, returning null for a null object or for no match.
    /// </summary>
    public static GameObject FindChildRecursive(this GameObject go, string childName, bool isVisible = true) {
        GameObject target = null;
        if (go != null) {
            Transform transFind = go.transform.FindChildRecursive(childName, isVisible);
            target = transFind == null ? null : transFind.gameObject;
        }
        return target;
    }
    /// <returns>the inst uicamera</returns>
    public static UICamera AddUICamera(this Camera cam) {
        // Reuses an existing UICamera on the camera's object and only adds one when none is
        // present, so repeated calls never stack components.
        if (cam != null) {
            UICamera c = cam.gameObject.GetComponent<UICamera>();
            if (c == null) {
                c = cam.gameObject.AddComponent<UICamera>();
                GameDebug.Assert(c != null, "add UICamera failed");
            }
            return c;
        }

        return null;
    }

    public static UIWidget ReuseOrNGUIAddWidget(this GameObject go) {
        if (go == null) {
            return null;
        }

        var widget = go.GetComponent<UIWidget>();
        if (widget == null) {
            // When no widget exists, NGUITools.AddWidget creates one, with int.MaxValue passed as
            // its depth argument.
            widget = NGUITools.AddWidget<UIWidget>(go, int.MaxValue);
        }
        GameDebug.Assert(widget != null, "can not add UIWidget");
        return widget;
    }

    /// <returns>inst</returns>
    public static T ReuseOrAdd<T>(this GameObject go)
        where T : Component {
        // Uses Unity's boolean conversion, so destroyed objects and components count as missing
        // here, just as null does.
        if (go) {
            var com = go.GetComponent<T>();
            if (!com) {
                // Before adding the component, the object is activated through FastVisible, which
                // does not notify AllPlayData.
                FastVisible(go, true);
                com = go.AddComponent<T>();
                GameDebug.Assert(com != null, "Add Component failed:{0}", typeof(T));
            }
            return com;
        }

        return null;
    }

    public static Camera getLayerCam(this GameObject go) {
        // Resolves the camera through NGUITools.FindCameraForLayer, based only on the object's
        // layer.
        return NGUITools.FindCameraForLayer(go.layer);
    }

    public static Camera getLayerCam(this Transform tran) {
        return NGUITools.FindCameraForLayer(tran.gameObject.layer);
    }

    /// <returns>return the layerCam Found by Layer ,If no layer cam avaliable  ,return null;</returns>
    public static Camera getLayerCam(this UIBaseView view) {
        return view.gameObject.getLayerCam();
    }

    /// <returns> return the layerCam Found byLayer, if no layerCam Found return 2d or 3d commonCam avaliable </returns>
    public static Camera findCam(this UIBaseView view, bool is2D) {
        return view.gameObject.findCam(is2D);
    }

    public static Camera findCam(this GameObject go, bool is2D) {
        // Falls back, with a warning, to UICamera.mainCamera for 2D lookups or Camera.main
        // otherwise; the result can still be null if those are unset.
        Camera ret = go.getLayerCam();
        if (ret == null) {
            GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING, "can not find layer camera for target:{0},layer={1}", go, go.layer);
            if (is2D) {
                ret = UICamera.mainCamera;
            }
            else {
                ret = Camera.main;
            }
        }
        return ret;
    }

    public static bool isAncestor(this GameObject org, GameObject testChild) {
        return isAncestor(org, testChild, null);
    }

    /// <summary>
    /// Recursive upward walk: testChild is replaced by its parent at each step until it equals org.
    /// </summary>
    public static bool isAncestor(this GameObject org, GameObject testChild, Action<GameObject> traverseAct) {
        // The action runs on each object on the way up from testChild, org included once it is
        // met; the recursive call passes it on.
        if (testChild == org) {
            if (traverseAct != null)
                traverseAct(testChild);
            return true;
        }
        var tmpParent = testChild.parent();
        // parent() returns null at a root, so the walk goes one step past the root. There,
        // testChild is null, parent() of null is also null, and this comparison ends the walk with
        // false.
        if (tmpParent == testChild) {
            return false;
        }
        if (traverseAct != null)
            traverseAct(testChild);
        return isAncestor(org, testChild.parent(), traverseAct);
    }

    /// <summary>
    /// only 2dsprite is used, like UISprite,dragPanel3d
    /// </summary>
    public static bool isHit(this GameObject target, Vector3 pos, bool is2D) {

        // Reports whether any collider within 1000 units along the screen ray at pos belongs to
        // target or one of its descendants.
        if (target == null) {
            return false;
        }

        var uiCam = target.findCam(is2D);
        if (uiCam == null) {
            Debug.LogError("Can not find camera for target:{0},force isHit return true to continue");
            return false;
        }

        // RaycastAll returns every collider on the ray rather than only the nearest, so a covering
        // collider does not hide target's own collider.
        Ray ray = uiCam.ScreenPointToRay(pos);
        RaycastHit[] titleHits = Physics.RaycastAll(ray, 1000);
        for (int i = 0; i < titleHits.Length; ++i) {
            Collider c = titleHits[i].collider;
            // The argument order matters: this asks whether the hit collider's object is target or
            // a descendant of target.
            if (target.isAncestor(c.gameObject)) {
                return true;
            }
        }

        return false;
    }

    public static bool HasGeneralClick(this GameObject go) {
        if (go == null) {
            return false;
        }

        // Counts only a non-null UIEventListener onClick delegate; a UIButton is checked
        // separately by HasButtonLegacyClick.
        var gClick = go.GetComponent<UIEventListener>();
        if (gClick != null) {
            if (gClick.onClick != null) {
                return true;
            }
        }
        return false;
    }

    public static bool HasButtonLegacyClick(this GameObject go) {
        if (go == null) {
            return false;
        }

        var btnClick = go.GetComponent<UIButton>();
        // A UIButton counts only when its onClick list holds at least one EventDelegate, not just
        // when the list exists.
        if (btnClick != null
            && btnClick.onClick != null && btnClick.onClick.Count > 0) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns true after passing one object to whenHit. A clickable 2D object under
    /// UICamera.mainCamera is preferred; otherwise the nearest collider seen by Camera.main is
    /// used.
    /// </summary>
    public static bool simulateHit(this GameObject target, Vector3 pos, Action<GameObject> whenHit, bool is2D) {
        bool anyObjHit = false;

        // The do-while(false) block only scopes the 2D search, and the return inside it skips the
        // 3D fallback.
        do {
            Camera uiCam = UICamera.mainCamera;
            if (uiCam != null) {
                Ray ray = uiCam.ScreenPointToRay(pos);
                GameObject deepestHitWhileHasClicks = null;
                int curMaxDepth = int.MinValue;
                float curCloserTo = float.MaxValue;
                foreach (var hit in Physics.RaycastAll(ray, 1000)) {
                    GameObject go = hit.collider.gameObject;
                    int depth = 0;
                    if (go.is2DObj(out depth) && go.CanReceiveOnClickEvent()) {
                        // The nearest hit wins, and ties within 0.01 go to the greater depth. For
                        // example, a hit at 5.000 with depth 2 followed by one at 5.005 with depth
                        // 7 switches to the second, because 0.005 < 0.01 and 7 > 2.
                        if (hit.distance < curCloserTo
                            || (Math.Abs(hit.distance - curCloserTo) < 0.01f && depth > curMaxDepth)) {
                            curCloserTo = hit.distance;
                            deepestHitWhileHasClicks = go;
                            curMaxDepth = depth;
                        }
                    }
                }

                int mdepth = 0;
                if (deepestHitWhileHasClicks != null && deepestHitWhileHasClicks.is2DObj(out mdepth)) {
                    whenHit(deepestHitWhileHasClicks);
                    return true;
                }
            }
        } while (false);

        // 3D fallback: a single Physics.Raycast with no distance limit takes the nearest collider,
        // with no clickability check.
        Camera mcam = Camera.main;
        if (mcam != null) {
            Ray ray = mcam.ScreenPointToRay(pos);
            RaycastHit mHit;
            if (Physics.Raycast(ray, out mHit)) {
                GameObject hit = mHit.collider.gameObject;

                whenHit(mHit.collider.gameObject);
                anyObjHit = true;
            }
        }

        return anyObjHit;
    }

    public static bool is2DObj(this GameObject test, out int depth) {
        // Both 2D and 3D classification are delegated to the GuideSupporter singleton; depth is
        // filled by its is2D.
        return GuideSupporter.Instance.is2D(test, out depth);
    }

    public static bool is3DObj(this GameObject test) {
        return GuideSupporter.Instance.isManaged3D(test);
    }

    /// <summary>
    /// Converts the world position to viewport space, where 0 to 1 on each axis covers the screen,
    /// and accepts points up to 0.001 outside an edge. For example, x = -0.0005 counts as inside,
    /// while x = -0.01 does not.
    /// </summary>
    public static bool isInsideScreen(this Transform tran) {
        if (tran == null) {
            return false;
        }

        // Prefers the camera that renders this object's layer, then UICamera.mainCamera.
        Camera cam = tran.getLayerCam();
        if (cam == null) {
            cam = UICamera.mainCamera;
        }

        if (cam == null) {
            GameDebug.LogWithFormat(GameDebug.Color.red, "NO Sensible Camera Found!");
            return false;
        }

        Vector3 pointOnScreen = cam.WorldToViewportPoint(tran.position);
        bool inLeftLineVer =
             Mathf.Abs(pointOnScreen.x) < 0.001 ||
             0 < pointOnScreen.x;

        bool inRightLineVer =
            Mathf.Abs(1 - pointOnScreen.x) < 0.001 ||
            1 > pointOnScreen.x;

        bool inTopLineVer =
            Mathf.Abs(pointOnScreen.y) < 0.001 ||
            0 < pointOnScreen.y;

        bool inBottomLineVer =
            Mathf.Abs(1 - pointOnScreen.y) < 0.001 ||
            1 > pointOnScreen.y;

        bool inScreen =
            inLeftLineVer && inRightLineVer && inTopLineVer && inBottomLineVer;
        return inScreen;
    }

    /// <summary>
    /// DestroyImmediate removes each object at once instead of at the end of the frame, so later
    /// code in the same frame no longer sees them.
    /// </summary>
    public static void DestroyComs(ICollection<UnityEngine.Object> coms) {
        if (coms != null) {
            foreach (UnityEngine.Object each in coms) {
                GameObject.DestroyImmediate(each);
            }
        }
    }

    /// <summary>
    /// destory all component but the last
    /// </summary>
    public static void DestroyComsLeaveOne(ICollection<UnityEngine.Object> coms) {
        // Destroys items in enumeration order and keeps the final one; with three items, the first
        // two are destroyed. An empty or single-item collection is left as it is.
        if (coms != null) {
            int cur = 0;
            int count = coms.Count;
            foreach (UnityEngine.Object each in coms) {
                if (cur >= count - 1) {
                    break;
                }
                GameObject.DestroyImmediate(each);
                ++cur;
            }
        }

    }

    public static void DestroyComsLeaveOne<T>(this GameObject go) where T : Component {
        if (go == null) {
            return;
        }
        // GetComponents returns the components in their order on the object, so the last one in
        // that array survives.
        T[] coms = go.GetComponents<T>();
        DestroyComsLeaveOne(coms);
    }

    public static void DestroyComs<T>(this GameObject go) where T : Component {
        if (go == null) {
            return;
        }
        T[] coms = go.GetComponents<T>();
        DestroyComs(coms);
    }

    public static void DestroyComs<T>(this Transform tf) where T : Component {
        if (tf == null) {
            return;
        }
        T[] coms = tf.GetComponents<T>();
        DestroyComs(coms);
    }

    /// <summary>
    /// Collects only direct children, in transform order, into a new list; a null target gives an
    /// empty list rather than null.
    /// </summary>
    public static ICollection<GameObject> GetAllChild(this GameObject _target) {
        LinkedList<GameObject> childList = new LinkedList<GameObject>();
        if (_target != null) {
            foreach (Transform _Item in _target.transform) {
                childList.AddLast(_Item.gameObject);
            }
        }
        return childList;
    }

    /// <summary>
    /// Shows the button's object, then replaces any previous onClick on its UIEventListener;
    /// passing null clears the handler.
    /// </summary>
    public static void SetClickEvent(this MonoBehaviour btn, Action cb) {
        if (btn != null) {
            (btn.gameObject).SetVisible(true);
            // GetEvtListener goes through UIEventListener.Get, which adds a listener when none
            // exists, so utl is not null here.
            UIEventListener utl = (btn.gameObject).GetEvtListener();
            if (cb != null) {
                // The wrapper ignores the clicked GameObject and passes cb to DoOnceNull.
                utl.onClick = (a) => cb.DoOnceNull();
            }
            else {
                utl.onClick = null;
            }
        }
    }
    //===============================================================
    public static void SetOnClick(this GameObject go, Action<GameObject> click) {
        if (go) {
            // UIEventListener.Get creates the listener if needed, and plain assignment replaces
            // any earlier onClick handler.
            UIEventListener.Get(go).onClick = click;
            go.SetVisible(true);
        }
        else {
            GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING, "SetOnClick failed, gameobject is null");
        }
    }

    public static void SetOnDrag(this GameObject go, UIEventListener.VectorDelegate click) {
        if (go) {
            // Like SetOnClick, this replaces any existing onDrag handler and makes the object
            // visible.
            UIEventListener.Get(go).onDrag = click;
            go.SetVisible(true);
        }
        else {
            GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING, "SetOnDrag failed, gameobject is null");
        }
    }

    /// <summary>
    /// Simulates a press: onPress(target, true) runs at once, then after time seconds an AsynUITask
    /// sends onPress(target, false) and completes. OnComplete is passed to DoOnceNull on both
    /// paths, so the caller is told even when no press handler exists.
    /// </summary>
    public static bool CallOnPress(this GameObject target, Action OnComplete , float time = 0.03f) {
        bool onPressFound = false;
        if (target != null) {
            var lis = target.GetComponent<UIEventListener>();
            if (lis != null && lis.onPress != null) {
                onPressFound = true;
                lis.onPress(target, true);
                MultiTasks.AsynUITask.Run(time, () => {
                    lis.onPress(target, false);
                    OnComplete.DoOnceNull();
                });
            }
        }

        if (!onPressFound) {
            GameDebug.LogWithFormat(GameDebug.Color.red, "no onPress event found for target {0}", target);
            OnComplete.DoOnceNull();
        }
        return onPressFound;
    }

    public static bool CallOnClick(this GameObject target) {
        if (target == null) {
            return false;
        }

        // The click sound plays before any handler, and it plays even if no handler is found.
        target.PlayLegacySound();

        bool hasClickCall = false;

        // The UIEventListener handler takes priority; the UIButton list is only tried when no
        // listener onClick exists.
        hasClickCall = target.CallEventListenerClick();
        if (!hasClickCall) {
            hasClickCall = target.CallBtnLegacyClick();
        }

        if (!hasClickCall) {
            GameDebug.LogWithFormat(GameDebug.Color.red, "failed to call target {0} onclick event", target);
        }
        return hasClickCall;
    }

    public static bool CallEventListenerClick(this GameObject target) {
        bool hasClickCall = false;
        if (target != null) {
            var lis = target.GetComponent<UIEventListener>();
            if (lis != null) {
                if (lis.onClick != null) {
                    hasClickCall = true;
                    lis.onClick(target);
                }
            }
        }

        return hasClickCall;
    }

    /// <summary>
    /// Returns true whenever delegates exist, even if they are not run: they are skipped when the
    /// button is disabled or when UIButton.current is already set.
    /// </summary>
    public static bool CallBtnLegacyClick(this GameObject target) {
        if (target == null) {
            return false;
        }
        var lis = target.GetComponent<UIButton>();
        bool hasClickCall = false;
        if (lis != null) {
            if (lis.onClick != null && lis.onClick.Count > 0) {
                hasClickCall = true;
                if (UIButton.current == null) {
                    if (lis.isEnabled) {
                        // UIButton.current is set for the duration of the delegates so they can
                        // read the current button, then cleared afterwards.
                        UIButton.current = lis;
                        EventDelegate.Execute(lis.onClick);
                        UIButton.current = null;
                    }
                }
            }
        }
        return hasClickCall;
    }

    public static bool PlayLegacySound(this GameObject target) {
        bool hasSoud = false;
        // Plays a MyUIPlaySound on the object itself, if one is there.
        var uSound = target.GetComponent<MyUIPlaySound>();
        if (uSound != null) {
            hasSoud = true;
            uSound.Play();
        }
        return hasSoud;
    }

    /// <summary>
    /// True for either click mechanism that CallOnClick can trigger.
    /// </summary>
    public static bool CanReceiveOnClickEvent(this GameObject target) {
        return target.HasGeneralClick() || target.HasButtonLegacyClick();
    }

    public static UIEventListener GetEvtListener(this GameObject UIcomponent, string childComponentName = null) {
        // A given name is resolved as a direct Find under the object; a failed lookup gives null
        // instead of adding a listener.
        var target = childComponentName == null ? UIcomponent : FindCom(UIcomponent, childComponentName);
        return target == null ? null : UIEventListener.Get(target);
    }

    public static GameObject parent(this GameObject UIcomponent) {
        // Returns null for a null object or a root, which isAncestor relies on to end its walk.
        if (UIcomponent == null || UIcomponent.transform == null || UIcomponent.transform.parent == null) {
            return null;
        }

        return UIcomponent.transform.parent.gameObject;
    }

    public static GameObject FastVisible(this GameObject UIcomponent, bool isVisible) {
        if (UIcomponent == null) {
            return null;
        }

        // The XOR is true only when the current activeSelf differs from the requested state, so
        // SetActive is called only on a real change.
        if (UIcomponent.activeSelf ^ isVisible) {
            UIcomponent.SetActive(isVisible);
        }

        return UIcomponent;
    }
    /// <returns>return go</returns>
    public static GameObject SetVisible(this GameObject UIcomponent, bool isVisible) {

        if (UIcomponent == null) {
            return null;
        }

        if (UIcomponent.activeSelf ^ isVisible) {
            UIcomponent.SetActive(isVisible);
        }

        // Unlike FastVisible, this notifies AllPlayData on every call, even when the active state
        // did not change: Update on show, HidingObject on hide.
        if (isVisible) {
            AllPlayData.instance.Update();
        }
        else {
            AllPlayData.instance.HidingObject(UIcomponent);
        }

        return UIcomponent;
    }

    public static GameObject FindCom(this GameObject UIcomponent, string childComponentName) {
        if (UIcomponent == null) {
            return null;
        }

        Transform childTrans = UIcomponent.transform.Find(childComponentName);
        return childTrans != null ? childTrans.gameObject : null;
    }

    public static T FindThenScript<T>(this GameObject UIcomponent, string childComponentName = "") where T : Component {
        if (UIcomponent == null) {
            return null;
        }

        // Transform.Find also accepts slash-separated paths, so nested children can be reached by
        // name path.
        Transform childTrans = UIcomponent.transform.Find(childComponentName);
        return childTrans != null ? childTrans.GetComponent<T>() : null;
    }

    public static GameObject FindCom(this Transform tran, string childName) {
        if (tran == null) {
            return null;
        }

        var _tran = tran.Find(childName);
        return _tran != null ? _tran.gameObject : null;
    }

    public static T FindThenScript<T>(this Transform tran, string childName) where T : Component {
        return tran != null ? tran.gameObject.FindThenScript<T>(childName) : null;
    }

    /// <summary>
    /// clone GO and restore default transform components;
    /// </summary>
    public static GameObject CloneGO(this GameObject origin, bool reset = true) {
        // Clones under the original's parent, so a root object, which has no parent, gives null.
        if (origin == null) {
            return null;
        }
        return origin.CloneGO(origin.parent(), reset);
    }

    public static GameObject CloneGO(this GameObject origin, GameObject parent, bool reset = true) {
        if (origin == null || parent == null) {
            return null;
        }
        // Copies the layer, then sets tf.parent, which keeps the world position; with reset, the
        // local position, rotation and scale are then set to identity under the new parent.
        GameObject instance = MonoBehaviour.Instantiate(origin) as GameObject;
        if (instance != null) {
            var tf = instance.transform;
            instance.layer = origin.layer;
            tf.parent = parent.transform;
            if (reset) {
                tf.localPosition = Vector3.zero;
                tf.localRotation = Quaternion.identity;
                tf.localScale = Vector3.one;
            }
        }
        return instance;
    }
    //=============================================animation==============

    public static void InitTransformByGO(this GameObject go, GameObject copyTransform) {
        if (copyTransform == null) {
            return;
        }

        go.InitTransform(copyTransform.transform);
    }

    /// <summary>
    ///  initState 's position ,rotation , localscale will not change
    /// </summary>
    public static void InitTransform(this GameObject go, Transform initState) {
        // Copies world position and rotation but local scale, so the result matches visually only
        // when both parents have the same scale.
        if (go == null || initState == null) {
            return;
        }

        var tran = go.transform;
        tran.position = initState.position;
        tran.rotation = initState.rotation;
        tran.localScale = initState.localScale;
    }

    /// <summary>
    ///  from current to , in duration
    /// </summary>

    public static void StartTweenAlpha(this GameObject go, float duration, float alpha, System.Action onFinished) {
        if (go == null) {
            return;
        }

        // UITweener.Begin restarts the tween from the current alpha. A duration of zero or less
        // jumps straight to the end value and disables the tweener.
        TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
        comp.from = comp.value;
        comp.to = alpha;

        if (duration <= 0) {
            comp.Sample(1, true);
            comp.enabled = false;
        }

        if (onFinished != null) {
            // The lambda captures the variable tmp, not its first value. tmp is reassigned to the
            // registered delegate before the tween can finish, so RemoveOnFinished removes that
            // delegate.
            EventDelegate tmp = new EventDelegate();
            var del = new EventDelegate.Callback(() => {
                onFinished();
                comp.RemoveOnFinished(tmp);
            });
            tmp = new EventDelegate(del);
            tmp.oneShot = true;
            comp.AddOnFinished(tmp);
        }
    }

    /// <summary>
    /// duration must bigger than 0;
    /// </summary>
    public static void AniRotateDeltaY(this GameObject go, float angle, float duration, System.Action onfinished) {
        if (go == null) {
            return;
        }

        // Uses the world euler y; for example y = 350 with angle 30 targets 380, which
        // TweenRotation turns through as a 30 degree turn.
        Vector3 eulerAngles = go.transform.eulerAngles;
        AniRotateToY(go, eulerAngles.y + angle, duration, onfinished);
    }

    public static void AniRotateToY(this GameObject go, float angle, float duration, System.Action onfinished) {
        if (go == null) {
            return;
        }
        var tweenRotation = go.GetComponent<TweenRotation>();
        // A tweener added here is marked for destruction on finish, while an existing one is left
        // on the object.
        bool needDispose = tweenRotation == null;
        if (tweenRotation == null) {
            tweenRotation = go.AddComponent<TweenRotation>();
        }

        // from and to differ only in y, so x and z stay as they were during the rotation.
        tweenRotation.from = go.transform.eulerAngles;
        Vector3 targetAngles = go.transform.eulerAngles;
        targetAngles.y = angle;
        tweenRotation.to = targetAngles;
        tweenRotation.duration = duration;
        if (onfinished != null) {
            tweenRotation.AddOnFinished(() => {
                // The finish list is replaced before the caller's callback runs, so the callback
                // fires once and is not repeated by later plays of the same tweener.
                tweenRotation.onFinished = new List<EventDelegate>();
                onfinished();
            });
        }

        if (needDispose) {
            tweenRotation.AddOnFinished(() => {
                GameObject.Destroy(tweenRotation);
            });
        }
        tweenRotation.Play();
    }

    /// <summary>
    /// Builds a decaying bounce: each peak height and each time step is the previous one times
    /// damping. The count is how many peaks stay at or above threshold, capped at DropingCount.
    /// </summary>
    public static TweenPosition BeginDropingEffect(this GameObject go, float damping, float threshold, uint DropingCount, float yDelta, float deltaTime, System.Action onFinishedAll = null) {
        if (go == null) {
            return null;
        }

        if (DropingCount <= 0) {
            throw new System.Exception("illegal DropingCount value: it must satisfy 0 < DropingCount");
        }

        if (deltaTime <= 0) {
            throw new System.Exception("illegal deltaTime value: it must satisfy 0 < deltaTime");
        }

        if (yDelta <= 0 || threshold <= 0 || yDelta < threshold) {
            throw new System.Exception("illegal yDelta or threshold value: it must satisfy 0 < threshold < yDelta");
        }

        if (damping <= 0 || damping >= 1) {
            throw new System.Exception("illegal damping value: it must between zero and one, and it must not very near one");
        }


        // The log is the divisor below, so a value near zero, meaning damping very close to one,
        // is rejected.
        double log = Math.Log(damping);
        if (Math.Abs(log) < 0.000000000099999994396249292) {
            throw new System.Exception("illegal damping value: it must between zero and one, and it must not very near one");
        }

        //y = Yo * c^x  ==>     x = ln ( y/Yo ) / ln (c)
        uint iptCount = (uint)(Math.Floor(Math.Log(threshold / yDelta) / log) + 1);
        iptCount = Math.Min(iptCount, DropingCount);

        Vector3[] dpeaks = new Vector3[iptCount];
        dpeaks[0] = new Vector3(0, yDelta, 0);

        float[] tds = new float[iptCount];
        tds[0] = deltaTime;
        // Continuing the example with deltaTime 0.4: the peaks are 10, 5, 2.5 and 1.25, and the
        // durations are 0.4, 0.2, 0.1 and 0.05.
        for (uint i = 1; i < iptCount; ++i) {
            dpeaks[i].y = dpeaks[i - 1].y * damping;
            tds[i] = tds[i - 1] * damping;
        }


        return go.BeginDropingEffect(dpeaks, tds, onFinishedAll);
    }

    /// <param name="tracePosDelta">a array that presents Position delta at every Droped Point,the first value should be set to the highest </param>
    /// <param name="traceTimed">a array that presents Time duration at every Drop ,this value can not be zero</param>
    public static TweenPosition BeginDropingEffect(this GameObject go, Vector3[] tracePosDelta, float[] traceTimed, System.Action onFinishedAll = null) {
        // Plays each bounce as two tweens: up to the resting position plus the delta, then back
        // down. Both legs of bounce k use traceTimed[k], so traceTimed needs at least as many
        // entries as tracePosDelta.
        if (go == null) {
            return null;
        }

        if (tracePosDelta == null || traceTimed == null || tracePosDelta.Length > traceTimed.Length) {
            throw new System.Exception("illegal arguments: tracePosDelta or traceTimed array is not correctly set");
        }

        bool upDirection = true;

        uint validCount = 0;
        // destination is the resting local position, captured once; every downward leg returns
        // there.
        Vector3 destination = go.transform.localPosition;
        TweenPosition tp = TweenPosition.Begin(go, traceTimed[validCount], destination + tracePosDelta[validCount]);
        // One callback drives all legs, and validCount and upDirection are shared with the lambda.
        // For two deltas, the legs run up 0, down 0, up 1, down 1, then the list is cleared and
        // onFinishedAll runs.
        var callback = new EventDelegate.Callback(() => {
            GameDebug.LogWithFormat(GameDebug.LogLevel.NONE, "Count={0},upDirection={1}", validCount, upDirection);
            upDirection = !upDirection;
            if (!upDirection) {
                tp = TweenPosition.Begin(go, traceTimed[validCount], destination);
            }
            else {
                ++validCount;
                if (validCount < tracePosDelta.Length) {
                    tp = TweenPosition.Begin(go, traceTimed[validCount], destination + tracePosDelta[validCount]);
                }
                else {
                    tp.onFinished = new List<EventDelegate>();
                    if (onFinishedAll != null) {
                        onFinishedAll();
                    }
                }
            }
        });
        // The finish list is cleared before the callback is added, so this callback is the only
        // finish handler for the sequence.
        tp.onFinished = new List<EventDelegate>();
        tp.AddOnFinished(callback);

        return tp;
    }

    //play an ani with from to and callavck when it over
    public static TweenPosition playWithPos(this GameObject go, Vector3 from, Vector3 to, float time, Action callback = null) {
        // The callback is passed to DoOnceNull even when there is no object, so the caller's
        // completion path still runs.
        if (go == null) {
            callback.DoOnceNull();
            return null;
        }

        // Every existing TweenPosition is destroyed immediately, so the new one is the only
        // position tween on the object.
        go.DestroyComs<TweenPosition>();
        var myTP = go.AddComponent<TweenPosition>();
        myTP.from = from;
        myTP.to = to;
        myTP.duration = time;

        myTP.SetOnFinished(() => callback.DoOnceNull());
        myTP.Play();

        return myTP;
    }

    /// <summary>
    /// Fills existing children in order, one per data item. Each child is activated and given a
    /// reused or added CELL component. It is renamed to the CELL type name, an underscore and its
    /// index, and then passed to updateCallback. Items beyond childCount are ignored.
    /// </summary>
    public static void UpdateContainer<DATA, CELL>(this Transform trans, IEnumerable<DATA> dataset, int dataCnt, Action<DATA, CELL> updateCallback) where CELL : MonoBehaviour {
        if (trans == null) {
            return;
        }
        int childCount = trans.childCount;
        if (childCount <= 0) {
            return;
        }
        int cur = 0;
        if (dataset != null) {
            foreach (var d in dataset) {
                if (cur >= childCount) {
                    break;
                }
                GameObject localGo = trans.GetChild(cur).gameObject;
                localGo.SetActive(true);
                CELL td = localGo.ReuseOrAdd<CELL>();
                localGo.name = typeof(CELL).ToString() + "_" + cur;
                updateCallback(d, td);
                ++cur;
            }
        }

        // Hiding the leftover children depends on dataCnt, not on how many items were enumerated.
        // For example, with 5 children, 3 items and dataCnt 3, children 3 and 4 are deactivated.
        if (dataCnt < trans.childCount) {
            for (int end = trans.childCount; cur < end; ++cur) {
                GameObject localGo = trans.GetChild(cur).gameObject;
                localGo.SetActive(false);
            }
        }
    }
}
