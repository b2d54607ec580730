// Stand-in for a Behave parallel (Behave behaviour-tree runtime): ticks every child each tick; fails when one fails, succeeds when all have succeeded.
namespace Behave.Runtime
{
    /// <summary>
    /// This parallel always fails on the first failing child and succeeds only once all children
    /// have succeeded, whereas Behave lets a parallel be set to succeed or fail on one child or on
    /// all.
    /// </summary>
    public class ParallelNode : TreeNode
    {
        private readonly TreeNode[] m_children;
        private readonly BehaveResult[] m_done;

        public ParallelNode(params TreeNode[] children)
        {
            m_children = children;
            m_done = new BehaveResult[children.Length];
            Reset();
        }

        public override BehaveResult Tick(Tree tree)
        {
            bool running = false;
            for (int i = 0; i < m_children.Length; i++)
            {
                if (m_done[i] == BehaveResult.Success)
                    continue;
                BehaveResult result = m_children[i].Tick(tree);
                if (result == BehaveResult.Failure)
                {
                    Reset();
                    return result;
                }
                m_done[i] = result;
                if (result == BehaveResult.Running)
                    running = true;
            }
            if (running)
                return BehaveResult.Running;
            Reset();
            return BehaveResult.Success;
        }

        public override void Reset()
        {
            for (int i = 0; i < m_children.Length; i++)
            {
                m_done[i] = BehaveResult.Running;
                m_children[i].Reset();
            }
        }
    }
}
