// Stand-in for a Behave selector (Behave behaviour-tree runtime): ticks its children in order until one succeeds or runs.
namespace Behave.Runtime
{
    public class SelectorNode : TreeNode
    {
        private readonly TreeNode[] m_children;
        private int m_current;

        public SelectorNode(params TreeNode[] children)
        {
            m_children = children;
        }

        public override BehaveResult Tick(Tree tree)
        {
            while (m_current < m_children.Length)
            {
                BehaveResult result = m_children[m_current].Tick(tree);
                if (result == BehaveResult.Running)
                    return result;
                if (result == BehaveResult.Success)
                {
                    Reset();
                    return result;
                }
                m_current++;
            }
            Reset();
            return BehaveResult.Failure;
        }

        public override void Reset()
        {
            m_current = 0;
            for (int i = 0; i < m_children.Length; i++)
                m_children[i].Reset();
        }
    }
}
