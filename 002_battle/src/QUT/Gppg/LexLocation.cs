namespace QUT.Gppg
{
    /// <summary>
    /// Source span of a token or of a reduced phrase: first line and column to last line and column.
    /// </summary>
    public class LexLocation : IMerge<LexLocation>
    {
        private int startLine;
        private int startColumn;
        private int endLine;
        private int endColumn;

        public int StartLine { get { return startLine; } }
        public int StartColumn { get { return startColumn; } }
        public int EndLine { get { return endLine; } }
        public int EndColumn { get { return endColumn; } }

        public LexLocation() { }

        public LexLocation(int sl, int sc, int el, int ec)
        {
            startLine = sl; startColumn = sc; endLine = el; endColumn = ec;
        }

        /// <summary>
        /// The span from the start of this one to the end of last.
        /// </summary>
        public LexLocation Merge(LexLocation last)
        {
            return new LexLocation(startLine, startColumn, last.endLine, last.endColumn);
        }

        public override string ToString()
        {
            return string.Format("({0},{1})-({2},{3})", startLine, startColumn, endLine, endColumn);
        }
    }
}
