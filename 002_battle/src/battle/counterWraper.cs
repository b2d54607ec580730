/*
 * Pairs a target with an integer count that starts at 0; AddCount increments it and returns the
 * new value, so the first call returns 1.
 */
namespace battle
{
    public class CounterWraper<T>
    {
        private T m_target;
        private int count;

        public CounterWraper(T target)
        {
            this.m_target = target;
        }

        public int AddCount()
        {
            count++;
            return count;
        }

        public int GetCount()
        {
            return count;
        }

        public T GetTarget()
        {
            return m_target;
        }
    }
}
