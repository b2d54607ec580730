// Stand-in for a Behave action leaf (Behave behaviour-tree runtime): calls one of the agent's Tick...Action methods, or the agent's general Tick.
using System;

namespace Behave.Runtime
{
    public class ActionNode : TreeNode
    {
        private readonly string m_name;
        private readonly Func<Tree, BehaveResult> m_tick;
        private bool m_running;

        /// <summary>An action handled by the agent's own method (for example agent.TickIsNormalAction).</summary>
        public ActionNode(string name, Func<Tree, BehaveResult> tick)
        {
            m_name = name;
            m_tick = tick;
        }

        /// <summary>An action handled by the agent's general IAgent.Tick.</summary>
        public ActionNode(string name)
            : this(name, null)
        {
        }

        public string Name
        {
            get { return m_name; }
        }

        public override BehaveResult Tick(Tree tree)
        {
            bool init = !m_running;
            tree.ActiveName = m_name;
            BehaveResult result = m_tick != null ? m_tick(tree) : tree.Owner.Tick(tree, init);
            m_running = result == BehaveResult.Running;
            return result;
        }

        public override void Reset()
        {
            m_running = false;
        }
    }
}
