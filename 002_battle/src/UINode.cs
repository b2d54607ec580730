/// <summary>
/// A UI element that is put on and taken off the stage. Subclasses set themselves up when added,
/// let go when removed, and free what they hold when disposed; each hook runs once per change.
/// </summary>
public abstract class UINode
{
    private bool mOnStage = false;
    private bool mDisposed = false;

    public bool OnStage
    {
        get { return mOnStage; }
    }

    public void AddToStage()
    {
        if (mOnStage || mDisposed) return;
        mOnStage = true;
        OnAddToStage();
    }

    public void RemoveFromStage()
    {
        if (!mOnStage) return;
        mOnStage = false;
        OnRemoveFromStage();
    }

    /// <summary>
    /// A node still on the stage is removed first.
    /// </summary>
    public void Dispose()
    {
        if (mDisposed) return;
        RemoveFromStage();
        mDisposed = true;
        OnDispose();
    }

    protected virtual void OnAddToStage()
    {
    }

    protected virtual void OnRemoveFromStage()
    {
    }

    protected virtual void OnDispose()
    {
    }
}
