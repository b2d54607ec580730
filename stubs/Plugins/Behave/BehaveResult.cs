// Stand-in for Behave.Runtime.BehaveResult (Behave behaviour-tree runtime): the outcome of ticking a node.
namespace Behave.Runtime
{
    public enum BehaveResult
    {
        Running,
        Success,
        Failure,
    }
}
