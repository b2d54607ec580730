/*
 * Splits the input into tokens one at a time for the generated parser. yylex skips white space,
 * records where the token starts, picks a sub-scanner by the first character, stores the token's
 * value in yylval and sets yylloc to its span. Characters come through a 1024-char buffer that
 * Peek refills from the reader and that allows look-ahead of a few characters, while Next advances
 * and counts lines and columns. Errors go to yyerror and come back as the error token.
 */
using System;
using System.IO;
using System.Text;
using QUT.Gppg;

namespace GuideExp
{
    /// <summary>
    /// Scanner of the guide expression language, feeding GuideExp.Parser the tokens of Tokens:
    /// symbols  \  (  )  -&gt;  |  &amp;  =  !=  &lt;  &lt;=  &gt;  &gt;=  +  -  *  /  %  !  &lt;-  ,  .
    /// (also == and =&gt; for = and -&gt;), true/false literals, enumeration values (# and a name),
    /// "strings" with \" \\ \n \t escapes, integers, doubles (digits.digits[e[-]digits]) and
    /// identifiers (a letter or _, then letters, digits, _ and '). The input comes as bytes through
    /// a BlockReader; string literals are decoded from UTF-8.
    /// </summary>
    public sealed class Scanner : ScanBase
    {
        private readonly BlockReader reader;
        private readonly char[] block = new char[1024];
        private int blockLength;
        private int blockPos;
        /// <summary>
        /// Set once the reader returns 0; from then on Peek answers -1 for any position past the
        /// buffered characters.
        /// </summary>
        private bool inputDone;

        /// <summary>
        /// line starts at 1 and column at 0; a newline adds one to line and resets column to 0.
        /// </summary>
        private int line = 1;
        private int column;
        private int startLine;
        private int startColumn;

        private Scanner(BlockReader reader)
        {
            this.reader = reader;
        }

        public static Scanner CreateScanner(Stream stream)
        {
            return new Scanner(BlockReaderFactory.Raw(stream));
        }

        public override int yylex()
        {
            // A fresh value object per token, so values held by earlier tokens are never
            // overwritten.
            yylval = new ValueType();
            SkipWhiteSpace();
            startLine = line;
            startColumn = column;

            int c = Peek(0);
            int token;
            if (c < 0)
            {
                // When yywrap returns false, scanning continues with another call; when it returns
                // true, the scanner returns EOF.
                if (!yywrap())
                    return yylex();
                token = (int)Tokens.EOF;
            }
            else if (IsLetter(c))
                token = ScanWord();
            else if (IsDigit(c))
                token = ScanNumber();
            else if (c == '"')
                token = ScanString();
            else if (c == '#' && IsLetter(Peek(1)))
            {
                Next();
                string name = "#" + ReadName();
                yylval.enumvalue_ = new Absyn.EnumValue(name);
                token = (int)Tokens.SYMB_21;
            }
            else
                token = ScanSymbol();

            // The span ends where Next left line and column, just after the token's last
            // character.
            yylloc = new LexLocation(startLine, startColumn, line, column);
            return token;
        }

        public override void yyerror(string format, params object[] args)
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "guide expression {0}: {1}", yylloc, string.Format(format, args));
        }

        private int ScanWord()
        {
            string word = ReadName();
            // Only these three spellings are booleans; for example, tRUE scans as an identifier.
            switch (word)
            {
                case "true":
                case "True":
                case "TRUE":
                    yylval.truevalue_ = new Absyn.TrueValue(word);
                    return (int)Tokens.SYMB_22;
                case "false":
                case "False":
                case "FALSE":
                    yylval.falsevalue_ = new Absyn.FalseValue(word);
                    return (int)Tokens.SYMB_23;
                default:
                    yylval.string_ = word;
                    return (int)Tokens.IDENT_;
            }
        }

        private string ReadName()
        {
            var sb = new StringBuilder();
            // Digits and ' are accepted after the first character; the callers have already
            // checked for a letter or _, or consumed the # of an enumeration value.
            while (IsLetter(Peek(0)) || IsDigit(Peek(0)) || Peek(0) == '\'')
                sb.Append((char)Next());
            return sb.ToString();
        }

        private int ScanNumber()
        {
            var sb = new StringBuilder();
            while (IsDigit(Peek(0)))
                sb.Append((char)Next());

            // A fraction needs a digit after the dot, so "12." gives INTEGER 12 followed by the .
            // symbol, and "1e5" gives INTEGER 1 followed by the identifier e5. An exponent is
            // taken only after a fraction and only when digits follow it, as in 2.5e-3.
            if (Peek(0) == '.' && IsDigit(Peek(1)))
            {
                sb.Append((char)Next());
                while (IsDigit(Peek(0)))
                    sb.Append((char)Next());
                if ((Peek(0) == 'e' || Peek(0) == 'E')
                    && (IsDigit(Peek(1)) || (Peek(1) == '-' && IsDigit(Peek(2)))))
                {
                    sb.Append((char)Next());
                    if (Peek(0) == '-')
                        sb.Append((char)Next());
                    while (IsDigit(Peek(0)))
                        sb.Append((char)Next());
                }
                double d;
                if (!double.TryParse(sb.ToString(), System.Globalization.NumberStyles.Float,
                        System.Globalization.CultureInfo.InvariantCulture, out d))
                    return Error("bad number {0}", sb);
                yylval.double_ = d;
                return (int)Tokens.DOUBLE_;
            }

            int n;
            // NumberStyles.None accepts digits only, so the one failure left is overflow:
            // 2147483647 scans, while 2147483648 is an error.
            if (!int.TryParse(sb.ToString(), System.Globalization.NumberStyles.None,
                    System.Globalization.CultureInfo.InvariantCulture, out n))
                return Error("integer out of range {0}", sb);
            yylval.int_ = n;
            return (int)Tokens.INTEGER_;
        }

        private int ScanString()
        {
            Next();
            var bytes = new System.Collections.Generic.List<byte>();
            while (true)
            {
                int c = Next();
                // A string may not span lines: a raw newline or the end of input reports an error,
                // and the characters read so far stay consumed.
                if (c < 0 || c == '\n')
                    return Error("unterminated string");
                if (c == '"')
                    break;
                if (c == '\\')
                {
                    int e = Next();
                    switch (e)
                    {
                        case '"': c = '"'; break;
                        case '\\': c = '\\'; break;
                        case 'n': c = '\n'; break;
                        case 't': c = '\t'; break;
                        default: return Error("bad escape in string");
                    }
                }
                // Each char is kept as one byte and the bytes are decoded as UTF-8 at the end, so
                // a multi-byte character read as separate chars is joined before decoding.
                bytes.Add((byte)c);
            }
            yylval.string_ = Encoding.UTF8.GetString(bytes.ToArray());
            return (int)Tokens.STRING_;
        }

        private int ScanSymbol()
        {
            int c = Next();
            // d is only peeked, and it is consumed just when it completes a two-character symbol:
            // "<=" takes both characters, while "<" followed by a space takes one.
            int d = Peek(0);
            switch (c)
            {
                case '\\': return (int)Tokens.SYMB_0;
                case '(': return (int)Tokens.SYMB_1;
                case ')': return (int)Tokens.SYMB_2;
                case '|': return (int)Tokens.SYMB_4;
                case '&': return (int)Tokens.SYMB_5;
                case '=':
                    if (d == '>') { Next(); return (int)Tokens.SYMB_3; }
                    if (d == '=') Next();
                    return (int)Tokens.SYMB_6;
                case '!':
                    if (d == '=') { Next(); return (int)Tokens.SYMB_7; }
                    return (int)Tokens.SYMB_17;
                case '<':
                    if (d == '=') { Next(); return (int)Tokens.SYMB_9; }
                    if (d == '-') { Next(); return (int)Tokens.SYMB_18; }
                    return (int)Tokens.SYMB_8;
                case '>':
                    if (d == '=') { Next(); return (int)Tokens.SYMB_11; }
                    return (int)Tokens.SYMB_10;
                case '+': return (int)Tokens.SYMB_12;
                case '-':
                    if (d == '>') { Next(); return (int)Tokens.SYMB_3; }
                    return (int)Tokens.SYMB_13;
                case '*': return (int)Tokens.SYMB_14;
                case '/': return (int)Tokens.SYMB_15;
                case '%': return (int)Tokens.SYMB_16;
                case ',': return (int)Tokens.SYMB_19;
                case '.': return (int)Tokens.SYMB_20;
                default: return Error("unexpected character '{0}'", (char)c);
            }
        }

        private int Error(string format, params object[] args)
        {
            // Set here because yylex sets yylloc only after a token returns, and yyerror prints
            // yylloc; the span covers what has been consumed so far.
            yylloc = new LexLocation(startLine, startColumn, line, column);
            yyerror(format, args);
            return (int)Tokens.error;
        }

        private void SkipWhiteSpace()
        {
            while (true)
            {
                int c = Peek(0);
                if (c == ' ' || c == '\t' || c == '\r' || c == '\n')
                    Next();
                else
                    return;
            }
        }

        private static bool IsLetter(int c)
        {
            return (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || c == '_';
        }

        private static bool IsDigit(int c)
        {
            return c >= '0' && c <= '9';
        }

        /// <summary>
        /// The character ahead characters on, or -1 past the end of the input.
        /// </summary>
        private int Peek(int ahead)
        {
            // Loops until the requested position is buffered or the reader is exhausted, since one
            // read may fill less than asked. Example: with blockPos at 1020 of 1024, Peek(5) moves
            // the 4 unread chars to positions 0 to 3 and asks for up to 1020 more.
            while (blockPos + ahead >= blockLength && !inputDone)
            {
                // Keeps the unread tail at the front, then fills the rest of the block.
                int rest = blockLength - blockPos;
                Array.Copy(block, blockPos, block, 0, rest);
                blockPos = 0;
                int n = reader(block, rest, block.Length - rest);
                blockLength = rest + n;
                if (n == 0)
                    inputDone = true;
            }
            return blockPos + ahead < blockLength ? block[blockPos + ahead] : -1;
        }

        private int Next()
        {
            int c = Peek(0);
            if (c < 0)
                return c;
            blockPos++;
            // Only \n counts as a line break, so \r\n advances one line and a lone \r adds a
            // column.
            if (c == '\n')
            {
                line++;
                column = 0;
            }
            else
                column++;
            return c;
        }
    }
}
