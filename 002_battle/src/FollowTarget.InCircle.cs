using UnityEngine;

public partial class FollowTarget
{
    /// <summary>
    /// delta.x is how far the target stands ahead of the pet along x, delta.y how far the pet is off its
    /// depth (the target's z plus VerDelta). The pet is inside while it keeps within HorDelta of the target on x.
    /// </summary>
    private bool InCircle(out Vector2 delta)
    {
        Vector3 targetPos = target.transform.position;
        Vector3 sourcePos = source.transform.position;
        delta = new Vector2(targetPos.x - sourcePos.x, targetPos.z + VerDelta - sourcePos.z);
        return Mathf.Abs(delta.x) <= HorDelta;
    }
}
