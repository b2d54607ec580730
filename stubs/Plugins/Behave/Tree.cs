// Stand-in for Behave.Runtime.Tree (Behave behaviour-tree runtime): one instantiated tree of an agent, ticked from its root and resumed at a running node.
namespace Behave.Runtime
{
    public class Tree
    {
        private readonly IAgent m_owner;
        private readonly TreeNode m_root;

        public Tree(IAgent owner, TreeNode root)
        {
            m_owner = owner;
            m_root = root;
        }

        public IAgent Owner
        {
            get { return m_owner; }
        }

        /// <summary>Name of the action being ticked (for the agent's general Tick).</summary>
        public string ActiveName { get; set; }

        public BehaveResult Tick()
        {
            if (m_root == null)
                return BehaveResult.Failure;
            return m_root.Tick(this);
        }

        public void Reset()
        {
            if (m_root != null)
                m_root.Reset();
            if (m_owner != null)
                m_owner.Reset(this);
        }
    }
}
