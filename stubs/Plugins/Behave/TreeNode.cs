// Stand-in for the node of a Behave behaviour tree (Behave behaviour-tree runtime): the base of actions and composites.
namespace Behave.Runtime
{
    public abstract class TreeNode
    {
        /// <summary>Ticks the node once for the tree.</summary>
        public abstract BehaveResult Tick(Tree tree);

        /// <summary>Forgets a running child, so the next tick starts at the top of the node.</summary>
        public virtual void Reset()
        {
        }
    }
}
