namespace GameFramework
{
    /// <summary>
    /// A repeating timer of TimerManager: calls target.TimerUpdate each time passTime reaches
    /// interval, while stop is false.
    /// </summary>
    public class TimerInfo
    {
        public ITimerBehaviour target;
        public float interval;
        public float passTime;
        public bool stop;

        public TimerInfo(ITimerBehaviour target, float interval, float passTime = 0f, bool stop = false)
        {
            this.target = target;
            this.interval = interval;
            this.passTime = passTime;
            this.stop = stop;
        }
    }
}
