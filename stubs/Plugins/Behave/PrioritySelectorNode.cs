// Stand-in for a Behave priority selector (Behave behaviour-tree runtime): every tick starts again at its first child and returns the first child that succeeds or runs.
namespace Behave.Runtime
{
    public class PrioritySelectorNode : TreeNode
    {
        private readonly TreeNode[] m_children;
        private int m_running = -1;

        public PrioritySelectorNode(params TreeNode[] children)
        {
            m_children = children;
        }

        public override BehaveResult Tick(Tree tree)
        {
            for (int i = 0; i < m_children.Length; i++)
            {
                BehaveResult result = m_children[i].Tick(tree);
                if (result == BehaveResult.Failure)
                    continue;
                // A higher child took over: the one that was running is interrupted.
                if (m_running >= 0 && m_running != i)
                    m_children[m_running].Reset();
                m_running = result == BehaveResult.Running ? i : -1;
                return result;
            }
            if (m_running >= 0)
                m_children[m_running].Reset();
            m_running = -1;
            return BehaveResult.Failure;
        }

        public override void Reset()
        {
            m_running = -1;
            for (int i = 0; i < m_children.Length; i++)
                m_children[i].Reset();
        }
    }
}
