/*
 * Hands out the given targets one at a time in list order; after the last one, GetNext returns
 * null on every call.
 */
using System.Collections.Generic;

namespace battle
{
    public class LinkTargetFinder
    {
        /// <summary>
        /// Position of the next entry to return.
        /// </summary>
        private int index;
        private List<Character> m_targetList = new List<Character>();

        public LinkTargetFinder(List<Character> targetList)
        {
            this.m_targetList = targetList;
        }

        public Character GetNext()
        {
            Character target = null;
            if (index < m_targetList.Count)
            {
                target = m_targetList[index];
                index++;
            }

            return target;
        }
    }
}
