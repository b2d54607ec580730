/*
 * Token kinds and a character block reader for an expression grammar, plus a span merge contract.
 */
namespace GuideExp
{
    public delegate int BlockReader(char[] block, int index, int number);

    public enum Tokens
    {
        /// <summary>
        /// Numbering starts at 2: error is 2 and EOF is 3. SYMB_0 to SYMB_23 hold 4 to 27 (SYMB_n
        /// is n + 4). STRING_, INTEGER_, DOUBLE_ and IDENT_ then hold 28 to 31.
        /// </summary>
        error = 2,
        EOF = 3,
        SYMB_0 = 4,
        SYMB_1 = 5,
        SYMB_2 = 6,
        SYMB_3 = 7,
        SYMB_4 = 8,
        SYMB_5 = 9,
        SYMB_6 = 10,
        SYMB_7 = 11,
        SYMB_8 = 12,
        SYMB_9 = 13,
        SYMB_10 = 14,
        SYMB_11 = 15,
        SYMB_12 = 16,
        SYMB_13 = 17,
        SYMB_14 = 18,
        SYMB_15 = 19,
        SYMB_16 = 20,
        SYMB_17 = 21,
        SYMB_18 = 22,
        SYMB_19 = 23,
        SYMB_20 = 24,
        SYMB_21 = 25,
        SYMB_22 = 26,
        SYMB_23 = 27,
        STRING_ = 28,
        INTEGER_ = 29,
        DOUBLE_ = 30,
        IDENT_ = 31,
    }
}

namespace QUT.Gppg
{
    public interface IMerge<TSpan>
    {
        TSpan Merge(TSpan last);
    }
}
