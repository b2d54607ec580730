/*
 * Pool objects hash and compare by RenderQueue, so two objects with the same queue count as equal.
 */
using UnityEngine;

public partial class PoolObject
{
    public bool IsChecked = false;

    public override int GetHashCode()
    {
        return RenderQueue;
    }

    public bool Equals(PoolObject other)
    {
        return this.RenderQueue.Equals(other.RenderQueue);
    }
}
