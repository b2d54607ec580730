namespace Assets.Script.Common
{
    /// <summary>
    /// Honour state kept between messages: the honour score held before the current honour
    /// battle, which the result screens subtract from the new score to show the gain.
    /// </summary>
    public static class HonourMsgUtils
    {
        public static int currHonourScore;
    }
}
