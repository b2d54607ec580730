/*
 * Abstract compound task holding a name and a list of decomposition delegates, each mapping a
 * WorldState to a list of Method; subclasses must override Success.
 */
using Welrovo.Util;
using System.Collections.Generic;

namespace Welrovo.AI
{
    public abstract class CompoundTask
    {
        public delegate List<Method> Decomposition(WorldState state);

        public string Name { set; get; }

        public List<Decomposition> DecompositionFuncList { private set; get; }

        protected CompoundTask()
        {
            DecompositionFuncList = new List<Decomposition>();
        }

        public void AddDecomposition(Decomposition decompFunc)
        {
            DecompositionFuncList.Add(decompFunc);
        }

        public virtual bool Success(WorldState state, out object item)
        {
            // The base version logs an error when logging is on and reports failure with a null
            // item.
            Debugger.Error("CompoundTask.Success must be override.");
            item = null;
            return false;
        }

        public virtual void Failed(WorldState state)
        {
        }
    }
}
