/*
 * Pop-up view without a collider that serves as the parent for effect prefabs loaded by path.
 */
using System;
using UIEventSystem;
using UnityEngine;
using GameFramework;

class PlayEffectView : UIBaseView
{
    private Action onHideAction;
    public PlayEffectView() { }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        Mix3DUIMode = true;
        ColliderMode = GameFramework.UIViewColliderMode.None;
        ShowMode = GameFramework.UIViewShowMode.ExtenalStandalone;
        ViewType = GameFramework.UIViewType.PopUp;
    }

    /// <summary>
    /// Returns false and adds nothing when the prefab fails to load; otherwise adds it under this
    /// view, sets its local position and Euler rotation, then passes the new object to action if
    /// one is given.
    /// </summary>
    public bool AddEffectFromPath(string path, Vector3 pos, Vector3 rotation, Action<GameObject> action)
    {
        GameObject root = AssetManager.Instance.LoadRes(path, typeof(GameObject)) as GameObject;
        if (root == null)
        {
            return false;
        }
        var go = GameFramework.UIUtility.AddChildToTarget(gameObject, root);
        go.transform.localPosition = pos;
        go.transform.localEulerAngles = rotation;
        if (action != null)
            action(go);
        return true;
    } 
}
