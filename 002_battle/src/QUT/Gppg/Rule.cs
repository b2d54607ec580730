namespace QUT.Gppg
{
    /// <summary>
    /// One production of the grammar: a non-terminal (negative number) and the symbols it derives
    /// (terminals positive, non-terminals negative), as the generated parser's tables give them.
    /// </summary>
    public class Rule
    {
        internal int LeftHandSide;
        internal int[] RightHandSide;

        public Rule(int left, int[] right)
        {
            LeftHandSide = left;
            RightHandSide = right;
        }
    }
}
