/// <summary>
/// The render queue of the pooled object, its identity in PoolObject's hash and equality.
/// </summary>
public partial class PoolObject
{
    public int RenderQueue;
}
