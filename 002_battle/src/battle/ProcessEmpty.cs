/*
 * Process step with the empty priority and no behaviour beyond its base class.
 */
namespace battle
{
    public class ProcessEmpty : PorcessBase
    {
        public ProcessEmpty()
        {
            m_ProcessPriority = ProcessPriority.empty;
        }
    }
}
