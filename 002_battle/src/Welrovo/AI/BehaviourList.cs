using System.Collections.Generic;

namespace Welrovo.AI
{
    /// <summary>
    /// The ordered actions registered for one actor.
    /// </summary>
    public class BehaviourList
    {
        public List<Action> GetList { private set; get; }

        public BehaviourList()
        {
            GetList = new List<Action>();
        }
    }
}
