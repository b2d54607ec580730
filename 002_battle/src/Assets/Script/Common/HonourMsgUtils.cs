namespace Assets.Script.Common
{
    /// <summary>
    /// The honour score the player had before the last honour fight was reported, so the result
    /// screens can show what the fight gained (current score minus this).
    /// </summary>
    public static class HonourMsgUtils
    {
        public static int currHonourScore;
    }
}
