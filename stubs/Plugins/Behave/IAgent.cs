// Stand-in for Behave.Runtime.IAgent (Behave behaviour-tree runtime): the object whose actions a tree ticks.
namespace Behave.Runtime
{
    public interface IAgent
    {
        /// <summary>Ticks an action that has no handler of its own; init is true on its first tick after it last ended.</summary>
        BehaveResult Tick(Tree sender, bool init);

        /// <summary>Called when the tree is reset.</summary>
        void Reset(Tree sender);

        /// <summary>Picks which of the priority selector's children (by id) runs first.</summary>
        int SelectTopPriority(Tree sender, params int[] IDs);
    }
}
