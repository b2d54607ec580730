/*
 * Base for UI pieces built from a prefab: a subclass names the resource in PATH, and Init loads
 * it, parents it under the given object and caches go and tf.
 */
using UnityEngine;
using GameFramework;
public abstract class BasePart
{
    public Transform tf;
    public GameObject go;
    protected abstract string PATH { get; }
    protected int depth = 0;
    protected BasePart() { }
    public virtual void Init(GameObject parent)
    {
        this.go = AssetManager.Instance.LoadRes(PATH, typeof(GameObject), false) as GameObject;
        UIUtility.AddChildToTarget(parent, go);
        this.tf = go.transform;
    }

    /// <summary>
    /// tf and go are null until Init runs. Assigning a Vector2 sets z to 0 through Unity's implicit
    /// conversion.
    /// </summary>
    public Vector2 Position { get { return tf.localPosition; } set { tf.localPosition = value; } }
    public void SetActive(bool isShow)
    {
        go.SetActive(isShow);
    }
}
