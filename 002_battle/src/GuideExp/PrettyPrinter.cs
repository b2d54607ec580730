/*
 * Turns a GuideExp syntax tree into text in two styles. Print gives infix, source-like text with
 * only the parentheses that operator levels need. Show gives a fully bracketed prefix dump that
 * names each node type. Both walk the tree with overloaded recursive helpers that choose a branch
 * by runtime type tests and hand each token to Render, which alone decides spacing, escaping and
 * line breaks. All text goes into one static StringBuilder plus a static indent counter, so each
 * public call runs a whole walk and then GetAndReset, which trims the edge spaces, returns the
 * text and empties the buffer before the next walk.
 */
using System;
using System.Text;
using System.Globalization;
using GuideExp.Absyn;

namespace GuideExp
{
	public class PrettyPrinter
	{
		/// <summary>
		/// Formats every number with the invariant culture, so a double such as 2.5 is written
		/// "2.5" even where the machine culture uses a comma as decimal separator.
		/// </summary>
		private static System.Globalization.NumberFormatInfo InvariantFormatInfo = System.Globalization.NumberFormatInfo.InvariantInfo;
		/// <summary>
		/// Only the starting size; the StringBuilder grows past it as needed.
		/// </summary>
		private const int BUFFER_INITIAL_CAPACITY = 2000;
		private const int INDENT_WIDTH = 2;
		/// <summary>
		/// Current indentation in spaces; only the "{" and "}" tokens in Render change it, and
		/// Indent reads it after each line break.
		/// </summary>
		private static int _n_ = 0;
		private const string LEFT_PARENTHESIS = "(";
		private const string RIGHT_PARENTHESIS = ")";
		/// <summary>
		/// Shared by every call; it holds the text of the walk in progress until GetAndReset copies
		/// it out and clears it.
		/// </summary>
		private static StringBuilder buffer = new StringBuilder(BUFFER_INITIAL_CAPACITY);

		/// <summary>
		/// Appends one token and sets the whitespace around it: most tokens get a trailing space,
		/// opening brackets get none, and closing brackets, commas and semicolons first drop the
		/// previous trailing space so they sit against the token before them. For example the
		/// tokens "(", "b", "-", "c", ")" give "(b - c) ".
		/// </summary>
		private static void Render(String s)
		{
			// An opening brace starts a new indented line, writes the brace, raises the indent by
			// INDENT_WIDTH and begins the next line at the new depth.
			if (s == "{")
			{
				buffer.Append("\n");
				Indent();
				buffer.Append(s);
				_n_ = _n_ + INDENT_WIDTH;
				buffer.Append("\n");
				Indent();
			}
			else if (s == LEFT_PARENTHESIS || s == "[")
			{
				// No trailing space, so the next token sits right after the bracket.
				buffer.Append(s);
			}
			else if (s == RIGHT_PARENTHESIS)
			{
				// Dropping the space first gives "x)" rather than "x )"; the space appended
				// afterwards separates the following token.
				Backup();
				buffer.Append(s);
				buffer.Append(" ");
			}
			else if (s == "]")
			{
				Backup();
				buffer.Append(s);
				buffer.Append(" ");
			}
			else if (s == "}")
			{
				// Lowers the indent first, then removes up to INDENT_WIDTH trailing spaces left by
				// the last Indent, so the closing brace lines up with the depth of its opening
				// one.
				_n_ = _n_ - INDENT_WIDTH;
                for (int i = 0; i < INDENT_WIDTH; i++) {
					Backup();
				}
				buffer.Append(s);
				buffer.Append("\n");
				Indent();
			}
			else if (s == ",")
			{
				// Same rule for commas: the element before it loses its trailing space, giving "a,
				// b".
				Backup();
				buffer.Append(s);
				buffer.Append(" ");
			}
			else if (s == ";")
			{
				// A semicolon ends the line, and the next token starts on a fresh line indented to
				// the current depth.
				Backup();
				buffer.Append(s);
				buffer.Append("\n");
				Indent();
			}
			else if (s == String.Empty)
			{
				// An empty token writes nothing at all, not even a space.
				return;
			}
			else if (s.StartsWith("\"") && s.EndsWith("\""))
			{
				// A token wrapped in double quotes is taken as a string literal: the outer quotes
				// are stripped, the body is escaped and fresh quotes are put back. Backslashes are
				// doubled first so the backslashes added for newline, tab and quote are not
				// doubled again; a body of a, newline, b comes out as "a\nb" with a literal
				// backslash and n.
				buffer.Append('\"');
				StringBuilder b = new StringBuilder(s);
				b.Remove(0, 1);
				b.Remove(b.Length-1, 1);
				b.Replace("\\", "\\\\");
				b.Replace("\n", "\\n");
				b.Replace("\t", "\\t");
				b.Replace("\"", "\\\"");
				buffer.Append(b.ToString());
				buffer.Append('\"');
				buffer.Append(" ");
			}
			else
			{
				buffer.Append(s);
				buffer.Append(" ");
			}
		}

		/// <summary>
		/// Integers are appended directly with a trailing space rather than passed through Render,
		/// so no token matching applies to them.
		/// </summary>
		private static void PrintInternal(int n, int _i) 
		{ 
			buffer.Append(n.ToString((System.IFormatProvider)InvariantFormatInfo));
			buffer.Append(' ');
		}

		private static void PrintInternal(double d, int _i) 
		{ 
			buffer.Append(d.ToString((System.IFormatProvider)InvariantFormatInfo));
			buffer.Append(' ');
		}

		/// <summary>
		/// Plain strings go through Render unquoted; only a value that already starts and ends with
		/// a double quote is treated as a literal there.
		/// </summary>
		private static void PrintInternal( String s, int _i) 
		{ 
			Render(s); 
		}

		private static void PrintInternal(char c, int _i) 
		{ 
			PrintQuoted(c); 
		}

		/// <summary>
		/// Writes the token's text inside double quotes and, unlike the number and string
		/// overloads, adds no trailing space after it.
		/// </summary>
		private static void PrintInternal(GuideExp.Absyn.EnumValue token, int _i_)
		{
			buffer.Append('"');
			buffer.Append(token.ToString());
			buffer.Append('"');
		}

		private static void PrintInternal(GuideExp.Absyn.TrueValue token, int _i_)
		{
			buffer.Append('"');
			buffer.Append(token.ToString());
			buffer.Append('"');
		}

		private static void PrintInternal(GuideExp.Absyn.FalseValue token, int _i_)
		{
			buffer.Append('"');
			buffer.Append(token.ToString());
			buffer.Append('"');
		}

		/// <summary>
		/// The Show overloads route numbers through Render, which adds the same trailing space the
		/// Print ones append by hand.
		/// </summary>
		private static void ShowInternal(int n) 
		{ 
			Render(n.ToString((System.IFormatProvider)InvariantFormatInfo));
		}

		private static void ShowInternal(double d) 
		{ 
			Render(d.ToString((System.IFormatProvider)InvariantFormatInfo));
		}

		/// <summary>
		/// Characters are shown quoted just as Print writes them.
		/// </summary>
		private static void ShowInternal(char c) 
		{ 
			PrintQuoted(c);
		}

		/// <summary>
		/// Show always quotes and escapes strings, through PrintQuoted and the literal branch of
		/// Render.
		/// </summary>
		private static void ShowInternal(string s) 
		{ 
			PrintQuoted(s);
		}

		/// <summary>
		/// In Show these tokens are written bare, without the quotes Print puts around them.
		/// </summary>
		private static void ShowInternal(GuideExp.Absyn.EnumValue token)
		{
			Render(token.ToString());
    	}

		private static void ShowInternal(GuideExp.Absyn.TrueValue token)
		{
			Render(token.ToString());
    	}

		private static void ShowInternal(GuideExp.Absyn.FalseValue token)
		{
			Render(token.ToString());
    	}

		/// <summary>
		/// Wrapping the value in quotes makes Render take its literal branch, which strips these
		/// quotes again and escapes the body; a value such as say "hi" comes out as "say \"hi\"".
		/// </summary>
		private static void PrintQuoted(string s)
		{
			Render("\"" + s + "\"");
		}

        /// <summary>
        /// Only newline and tab become escapes; any other character, a quote mark included, is
        /// written as is between single quotes. The result starts with a single quote, so Render
        /// treats it as an ordinary token with a trailing space.
        /// </summary>
        private static void PrintQuoted(char c) {
            string s = c.ToString();

            if (c == '\n') {
                s = "\\n";
            }

            if (c == '\t') {
                s = "\\t";
            }

            Render("'" + s + "'");
        }

		/// <summary>
		/// Writes _n_ spaces; a zero or negative depth writes none.
		/// </summary>
		private static void Indent()
		{
			int n = _n_;
			while (n > 0)
			{
				buffer.Append(' ');
				n--;
			}
		}

		/// <summary>
		/// Removes one trailing space if there is one. It reads the last character, so it needs a
		/// non-empty buffer; the StringBuilder indexer throws on an empty one.
		/// </summary>
		private static void Backup()
		{
			if (buffer[buffer.Length-1] == ' ')
			{
				buffer.Length = buffer.Length-1;
			}
		}

		/// <summary>
		/// Strips spaces only, from both ends; newlines and other whitespace stay.
		/// </summary>
		private static void Trim()
		{
			while (buffer.Length > 0 && buffer[0] == ' ')
				buffer.Remove(0,1); 
			while (buffer.Length > 0 && buffer[buffer.Length-1] == ' ')
				buffer.Remove(buffer.Length-1,1); 
		}


		/// <summary>
		/// Ends a walk: trims, copies out the text, then clears the buffer so the next call starts
		/// empty.
		/// </summary>
		private static string GetAndReset()
		{
			Trim(); 
			string result = buffer.ToString();

			Reset();
			
			return result;
		}

		private static void Reset()
		{
			// Clears the text only; _n_ keeps whatever value the walk left it at.
			buffer.Remove(0,buffer.Length); 
		}

		/// <summary>
		/// Starts at level 0, the loosest, so the top node is never wrapped in parentheses.
		/// </summary>
		public static string Print(GuideExp.Absyn.Exp cat)
		{
			PrintInternal(cat, 0);
			return GetAndReset();
		}

		public static string Print(GuideExp.Absyn.IdentList cat)
		{
			PrintInternal(cat, 0);
			return GetAndReset();
		}

		public static string Print(GuideExp.Absyn.NonEmptyIdentList cat)
		{
			PrintInternal(cat, 0);
			return GetAndReset();
		}

		public static string Print(GuideExp.Absyn.SelectorList cat)
		{
			PrintInternal(cat, 0);
			return GetAndReset();
		}

		public static string Print(GuideExp.Absyn.ExpList cat)
		{
			PrintInternal(cat, 0);
			return GetAndReset();
		}

		/// <summary>
		/// Gives a prefix dump; for example EAdd of EInt 1 and EInt 2 shows as "(EAdd (EInt 1)
		/// (EInt 2))" once the final space is trimmed.
		/// </summary>
		public static string Show(GuideExp.Absyn.Exp cat)
		{
			ShowInternal(cat);
			return GetAndReset();
		}

		public static string Show(GuideExp.Absyn.IdentList cat)
		{
			ShowInternal(cat);
			return GetAndReset();
		}

		public static string Show(GuideExp.Absyn.NonEmptyIdentList cat)
		{
			ShowInternal(cat);
			return GetAndReset();
		}

		public static string Show(GuideExp.Absyn.SelectorList cat)
		{
			ShowInternal(cat);
			return GetAndReset();
		}

		public static string Show(GuideExp.Absyn.ExpList cat)
		{
			ShowInternal(cat);
			return GetAndReset();
		}
		/// <summary>
		/// Prints an expression in infix form, where _i_ is the binding level its context needs: a
		/// node adds parentheses only when _i_ exceeds its own level. Levels run from lambda at 0
		/// through or 1, and 2, equality 3, comparisons 4, additive 5 and multiplicative 6, to the
		/// unary forms at 8 and atoms at 9. Each branch is a separate type test, so a null or
		/// unmatched node writes nothing.
		/// </summary>
		private static void PrintInternal(GuideExp.Absyn.Exp p, int _i_)
		{
			if (p is GuideExp.Absyn.ELambda)
			{
				GuideExp.Absyn.ELambda _elambda = (GuideExp.Absyn.ELambda) p;
				// The body is printed at level 1, so a lambda nested as another lambda's body, or
				// used as any operand, gets its own parentheses.
				if (_i_ > 0) Render(LEFT_PARENTHESIS);
					Render("\\");
					Render("(");
					PrintInternal(_elambda.IdentList_, 0);
					Render(")");
					Render("->");
					PrintInternal(_elambda.Exp_, 1);
				if (_i_ > 0)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.EOr)
			{
				GuideExp.Absyn.EOr _eor = (GuideExp.Absyn.EOr) p;
				if (_i_ > 1) Render(LEFT_PARENTHESIS);
					// The left operand is printed at the node's own level and the right one a
					// level higher, so a right-nested or keeps its parentheses and a left-nested
					// one drops them.
					PrintInternal(_eor.Exp_1, 1);
					Render("|");
					PrintInternal(_eor.Exp_2, 2);
				if (_i_ > 1)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.EAnd)
			{
				GuideExp.Absyn.EAnd _eand = (GuideExp.Absyn.EAnd) p;
				if (_i_ > 2) Render(LEFT_PARENTHESIS);
					PrintInternal(_eand.Exp_1, 2);
					Render("&");
					PrintInternal(_eand.Exp_2, 3);
				if (_i_ > 2)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.EEqual)
			{
				GuideExp.Absyn.EEqual _eequal = (GuideExp.Absyn.EEqual) p;
				if (_i_ > 3) Render(LEFT_PARENTHESIS);
					// Equality and inequality share level 3, so either nested on the right of the
					// other is parenthesized and on the left is not.
					PrintInternal(_eequal.Exp_1, 3);
					Render("=");
					PrintInternal(_eequal.Exp_2, 4);
				if (_i_ > 3)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.EInEqual)
			{
				GuideExp.Absyn.EInEqual _einequal = (GuideExp.Absyn.EInEqual) p;
				if (_i_ > 3) Render(LEFT_PARENTHESIS);
					PrintInternal(_einequal.Exp_1, 3);
					Render("!=");
					PrintInternal(_einequal.Exp_2, 4);
				if (_i_ > 3)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.ELess)
			{
				GuideExp.Absyn.ELess _eless = (GuideExp.Absyn.ELess) p;
				// The four comparisons share level 4 and follow the same left and right rule.
				if (_i_ > 4) Render(LEFT_PARENTHESIS);
					PrintInternal(_eless.Exp_1, 4);
					Render("<");
					PrintInternal(_eless.Exp_2, 5);
				if (_i_ > 4)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.ELessEq)
			{
				GuideExp.Absyn.ELessEq _elesseq = (GuideExp.Absyn.ELessEq) p;
				if (_i_ > 4) Render(LEFT_PARENTHESIS);
					PrintInternal(_elesseq.Exp_1, 4);
					Render("<=");
					PrintInternal(_elesseq.Exp_2, 5);
				if (_i_ > 4)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.EGt)
			{
				GuideExp.Absyn.EGt _egt = (GuideExp.Absyn.EGt) p;
				if (_i_ > 4) Render(LEFT_PARENTHESIS);
					PrintInternal(_egt.Exp_1, 4);
					Render(">");
					PrintInternal(_egt.Exp_2, 5);
				if (_i_ > 4)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.EGtEq)
			{
				GuideExp.Absyn.EGtEq _egteq = (GuideExp.Absyn.EGtEq) p;
				if (_i_ > 4) Render(LEFT_PARENTHESIS);
					PrintInternal(_egteq.Exp_1, 4);
					Render(">=");
					PrintInternal(_egteq.Exp_2, 5);
				if (_i_ > 4)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.EAdd)
			{
				GuideExp.Absyn.EAdd _eadd = (GuideExp.Absyn.EAdd) p;
				if (_i_ > 5) Render(LEFT_PARENTHESIS);
					PrintInternal(_eadd.Exp_1, 5);
					Render("+");
					PrintInternal(_eadd.Exp_2, 6);
				if (_i_ > 5)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.ESub)
			{
				GuideExp.Absyn.ESub _esub = (GuideExp.Absyn.ESub) p;
				if (_i_ > 5) Render(LEFT_PARENTHESIS);
					// Left-associative by the same rule: ESub(ESub(a,b),c) prints as a - b - c,
					// while ESub(a,ESub(b,c)) prints as a - (b - c), because the inner ESub is
					// printed at level 6, which exceeds 5.
					PrintInternal(_esub.Exp_1, 5);
					Render("-");
					PrintInternal(_esub.Exp_2, 6);
				if (_i_ > 5)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.EMul)
			{
				GuideExp.Absyn.EMul _emul = (GuideExp.Absyn.EMul) p;
				if (_i_ > 6) Render(LEFT_PARENTHESIS);
					// Multiplication, division and remainder share level 6; a sum under a product
					// is printed at level 6 or 7 and so always gets parentheses, as in (a + b) *
					// c.
					PrintInternal(_emul.Exp_1, 6);
					Render("*");
					PrintInternal(_emul.Exp_2, 7);
				if (_i_ > 6)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.EDiv)
			{
				GuideExp.Absyn.EDiv _ediv = (GuideExp.Absyn.EDiv) p;
				if (_i_ > 6) Render(LEFT_PARENTHESIS);
					PrintInternal(_ediv.Exp_1, 6);
					Render("/");
					PrintInternal(_ediv.Exp_2, 7);
				if (_i_ > 6)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.ERemainder)
			{
				GuideExp.Absyn.ERemainder _eremainder = (GuideExp.Absyn.ERemainder) p;
				if (_i_ > 6) Render(LEFT_PARENTHESIS);
					PrintInternal(_eremainder.Exp_1, 6);
					Render("%");
					PrintInternal(_eremainder.Exp_2, 7);
				if (_i_ > 6)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.ENot)
			{
				GuideExp.Absyn.ENot _enot = (GuideExp.Absyn.ENot) p;
				// The unary forms wrap themselves only above level 8 and print their operand at
				// level 7, so a product, sum or any lower-level operand is parenthesized while a
				// unary or atomic one is not.
				if (_i_ > 8) Render(LEFT_PARENTHESIS);
					Render("!");
					PrintInternal(_enot.Exp_, 7);
				if (_i_ > 8)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.ENeg)
			{
				GuideExp.Absyn.ENeg _eneg = (GuideExp.Absyn.ENeg) p;
				if (_i_ > 8) Render(LEFT_PARENTHESIS);
					Render("-");
					PrintInternal(_eneg.Exp_, 7);
				if (_i_ > 8)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.EInt)
			{
				GuideExp.Absyn.EInt _eint = (GuideExp.Absyn.EInt) p;
				if (_i_ > 9) Render(LEFT_PARENTHESIS);
					// Atoms sit at level 9, above any level this method passes down, so no context
					// here ever wraps them in parentheses.
					PrintInternal(_eint.Integer_, 0);
				if (_i_ > 9)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.EDouble)
			{
				GuideExp.Absyn.EDouble _edouble = (GuideExp.Absyn.EDouble) p;
				if (_i_ > 9) Render(LEFT_PARENTHESIS);
					PrintInternal(_edouble.Double_, 0);
				if (_i_ > 9)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.EStr)
			{
				GuideExp.Absyn.EStr _estr = (GuideExp.Absyn.EStr) p;
				if (_i_ > 9) Render(LEFT_PARENTHESIS);
					PrintInternal(_estr.String_, 0);
				if (_i_ > 9)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.EAtom)
			{
				GuideExp.Absyn.EAtom _eatom = (GuideExp.Absyn.EAtom) p;
				if (_i_ > 9) Render(LEFT_PARENTHESIS);
					PrintInternal(_eatom.Ident_, 0);
				if (_i_ > 9)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.ECall)
			{
				GuideExp.Absyn.ECall _ecall = (GuideExp.Absyn.ECall) p;
				if (_i_ > 9) Render(LEFT_PARENTHESIS);
					PrintInternal(_ecall.Ident_, 0);
					// The argument list is printed at level 0, so its elements are not wrapped by
					// the list itself, and Render's closing parenthesis drops the space before it.
					Render("(");
					PrintInternal(_ecall.ExpList_, 0);
					Render(")");
				if (_i_ > 9)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.EEnum)
			{
				GuideExp.Absyn.EEnum _eenum = (GuideExp.Absyn.EEnum) p;
				if (_i_ > 9) Render(LEFT_PARENTHESIS);
					PrintInternal(_eenum.EnumValue_, 0);
				if (_i_ > 9)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.ETrueLit)
			{
				GuideExp.Absyn.ETrueLit _etruelit = (GuideExp.Absyn.ETrueLit) p;
				if (_i_ > 9) Render(LEFT_PARENTHESIS);
					PrintInternal(_etruelit.TrueValue_, 0);
				if (_i_ > 9)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.EFalseLit)
			{
				GuideExp.Absyn.EFalseLit _efalselit = (GuideExp.Absyn.EFalseLit) p;
				if (_i_ > 9) Render(LEFT_PARENTHESIS);
					PrintInternal(_efalselit.FalseValue_, 0);
				if (_i_ > 9)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.EProjList)
			{
				GuideExp.Absyn.EProjList _eprojlist = (GuideExp.Absyn.EProjList) p;
				if (_i_ > 9) Render(LEFT_PARENTHESIS);
					PrintInternal(_eprojlist.SelectorList_, 0);
				if (_i_ > 9)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.EComplexCall)
			{
				GuideExp.Absyn.EComplexCall _ecomplexcall = (GuideExp.Absyn.EComplexCall) p;
				if (_i_ > 9) Render(LEFT_PARENTHESIS);
					// The callee expression is printed at level 0 inside explicit parentheses,
					// followed by the arrow and the argument list in a second pair.
					Render("(");
					PrintInternal(_ecomplexcall.Exp_, 0);
					Render(")");
					Render("<-");
					Render("(");
					PrintInternal(_ecomplexcall.ExpList_, 0);
					Render(")");
				if (_i_ > 9)  Render(RIGHT_PARENTHESIS);
			}
		}


		/// <summary>
		/// The list printers take _i_, but every call in this class passes 0; a positive value
		/// would only wrap the whole list in one outer pair of parentheses.
		/// </summary>
		private static void PrintInternal(GuideExp.Absyn.IdentList p, int _i_)
		{
			// An empty list writes nothing at level 0 and just "()" above it.
			if (p is GuideExp.Absyn.NilIdentList)
			{
				GuideExp.Absyn.NilIdentList _nilidentlist = (GuideExp.Absyn.NilIdentList) p;
				if (_i_ > 0) Render(LEFT_PARENTHESIS);
				if (_i_ > 0)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.OneMoreIdentList)
			{
				GuideExp.Absyn.OneMoreIdentList _onemoreidentlist = (GuideExp.Absyn.OneMoreIdentList) p;
				if (_i_ > 0) Render(LEFT_PARENTHESIS);
					PrintInternal(_onemoreidentlist.NonEmptyIdentList_, 0);
				if (_i_ > 0)  Render(RIGHT_PARENTHESIS);
			}
		}


		private static void PrintInternal(GuideExp.Absyn.NonEmptyIdentList p, int _i_)
		{
			if (p is GuideExp.Absyn.OneIdentList)
			{
				GuideExp.Absyn.OneIdentList _oneidentlist = (GuideExp.Absyn.OneIdentList) p;
				if (_i_ > 0) Render(LEFT_PARENTHESIS);
					PrintInternal(_oneidentlist.Ident_, 0);
				if (_i_ > 0)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.ConstIdentList)
			{
				GuideExp.Absyn.ConstIdentList _constidentlist = (GuideExp.Absyn.ConstIdentList) p;
				if (_i_ > 0) Render(LEFT_PARENTHESIS);
					// Identifiers are joined by recursion on the tail, with Render's comma branch
					// removing the space before each comma.
					PrintInternal(_constidentlist.Ident_, 0);
					Render(",");
					PrintInternal(_constidentlist.NonEmptyIdentList_, 0);
				if (_i_ > 0)  Render(RIGHT_PARENTHESIS);
			}
		}


		/// <summary>
		/// ConsProjList recurses on its left part first, so a chain is printed left to right with
		/// one dot per link.
		/// </summary>
		private static void PrintInternal(GuideExp.Absyn.SelectorList p, int _i_)
		{
			if (p is GuideExp.Absyn.BasicProjList)
			{
				GuideExp.Absyn.BasicProjList _basicprojlist = (GuideExp.Absyn.BasicProjList) p;
				if (_i_ > 0) Render(LEFT_PARENTHESIS);
					PrintInternal(_basicprojlist.Ident_1, 0);
					Render(".");
					PrintInternal(_basicprojlist.Ident_2, 0);
				if (_i_ > 0)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.ExpProjList)
			{
				GuideExp.Absyn.ExpProjList _expprojlist = (GuideExp.Absyn.ExpProjList) p;
				if (_i_ > 0) Render(LEFT_PARENTHESIS);
					// An expression base is always put in explicit parentheses before the dot,
					// whatever its level.
					Render("(");
					PrintInternal(_expprojlist.Exp_, 0);
					Render(")");
					Render(".");
					PrintInternal(_expprojlist.Ident_, 0);
				if (_i_ > 0)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.ConsProjList)
			{
				GuideExp.Absyn.ConsProjList _consprojlist = (GuideExp.Absyn.ConsProjList) p;
				if (_i_ > 0) Render(LEFT_PARENTHESIS);
					PrintInternal(_consprojlist.SelectorList_, 0);
					Render(".");
					PrintInternal(_consprojlist.Ident_, 0);
				if (_i_ > 0)  Render(RIGHT_PARENTHESIS);
			}
		}


		/// <summary>
		/// Elements are printed at level 0 and separated by recursion on the tail; for two elements
		/// written as 1 and 2 the buffer goes "1 ", then "1, " after the comma drops the space,
		/// then "1, 2 ".
		/// </summary>
		private static void PrintInternal(GuideExp.Absyn.ExpList p, int _i_)
		{
			if (p is GuideExp.Absyn.NilExpList)
			{
				GuideExp.Absyn.NilExpList _nilexplist = (GuideExp.Absyn.NilExpList) p;
				if (_i_ > 0) Render(LEFT_PARENTHESIS);
				if (_i_ > 0)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.OneExpList)
			{
				GuideExp.Absyn.OneExpList _oneexplist = (GuideExp.Absyn.OneExpList) p;
				if (_i_ > 0) Render(LEFT_PARENTHESIS);
					PrintInternal(_oneexplist.Exp_, 0);
				if (_i_ > 0)  Render(RIGHT_PARENTHESIS);
			}
			if (p is GuideExp.Absyn.ConsExpList)
			{
				GuideExp.Absyn.ConsExpList _consexplist = (GuideExp.Absyn.ConsExpList) p;
				if (_i_ > 0) Render(LEFT_PARENTHESIS);
					PrintInternal(_consexplist.Exp_, 0);
					Render(",");
					PrintInternal(_consexplist.ExpList_, 0);
				if (_i_ > 0)  Render(RIGHT_PARENTHESIS);
			}
		}


		/// <summary>
		/// Writes every node as an opening parenthesis, its type name, its children in field order
		/// and a closing parenthesis, with no levels involved, so the tree shape is explicit in the
		/// text.
		/// </summary>
		private static void ShowInternal(GuideExp.Absyn.Exp p)
		{
		if (p is GuideExp.Absyn.ELambda)
		{
			GuideExp.Absyn.ELambda _elambda = (GuideExp.Absyn.ELambda) p;
			Render("(");
			Render("ELambda");
					ShowInternal(_elambda.IdentList_);
					ShowInternal(_elambda.Exp_);
			Render(")");
		}
		if (p is GuideExp.Absyn.EOr)
		{
			GuideExp.Absyn.EOr _eor = (GuideExp.Absyn.EOr) p;
			Render("(");
			Render("EOr");
					ShowInternal(_eor.Exp_1);
					ShowInternal(_eor.Exp_2);
			Render(")");
		}
		if (p is GuideExp.Absyn.EAnd)
		{
			GuideExp.Absyn.EAnd _eand = (GuideExp.Absyn.EAnd) p;
			Render("(");
			Render("EAnd");
					ShowInternal(_eand.Exp_1);
					ShowInternal(_eand.Exp_2);
			Render(")");
		}
		if (p is GuideExp.Absyn.EEqual)
		{
			GuideExp.Absyn.EEqual _eequal = (GuideExp.Absyn.EEqual) p;
			Render("(");
			Render("EEqual");
					ShowInternal(_eequal.Exp_1);
					ShowInternal(_eequal.Exp_2);
			Render(")");
		}
		if (p is GuideExp.Absyn.EInEqual)
		{
			GuideExp.Absyn.EInEqual _einequal = (GuideExp.Absyn.EInEqual) p;
			Render("(");
			Render("EInEqual");
					ShowInternal(_einequal.Exp_1);
					ShowInternal(_einequal.Exp_2);
			Render(")");
		}
		if (p is GuideExp.Absyn.ELess)
		{
			GuideExp.Absyn.ELess _eless = (GuideExp.Absyn.ELess) p;
			Render("(");
			Render("ELess");
					ShowInternal(_eless.Exp_1);
					ShowInternal(_eless.Exp_2);
			Render(")");
		}
		if (p is GuideExp.Absyn.ELessEq)
		{
			GuideExp.Absyn.ELessEq _elesseq = (GuideExp.Absyn.ELessEq) p;
			Render("(");
			Render("ELessEq");
					ShowInternal(_elesseq.Exp_1);
					ShowInternal(_elesseq.Exp_2);
			Render(")");
		}
		if (p is GuideExp.Absyn.EGt)
		{
			GuideExp.Absyn.EGt _egt = (GuideExp.Absyn.EGt) p;
			Render("(");
			Render("EGt");
					ShowInternal(_egt.Exp_1);
					ShowInternal(_egt.Exp_2);
			Render(")");
		}
		if (p is GuideExp.Absyn.EGtEq)
		{
			GuideExp.Absyn.EGtEq _egteq = (GuideExp.Absyn.EGtEq) p;
			Render("(");
			Render("EGtEq");
					ShowInternal(_egteq.Exp_1);
					ShowInternal(_egteq.Exp_2);
			Render(")");
		}
		if (p is GuideExp.Absyn.EAdd)
		{
			GuideExp.Absyn.EAdd _eadd = (GuideExp.Absyn.EAdd) p;
			Render("(");
			Render("EAdd");
					ShowInternal(_eadd.Exp_1);
					ShowInternal(_eadd.Exp_2);
			Render(")");
		}
		if (p is GuideExp.Absyn.ESub)
		{
			GuideExp.Absyn.ESub _esub = (GuideExp.Absyn.ESub) p;
			Render("(");
			Render("ESub");
					ShowInternal(_esub.Exp_1);
					ShowInternal(_esub.Exp_2);
			Render(")");
		}
		if (p is GuideExp.Absyn.EMul)
		{
			GuideExp.Absyn.EMul _emul = (GuideExp.Absyn.EMul) p;
			Render("(");
			Render("EMul");
					ShowInternal(_emul.Exp_1);
					ShowInternal(_emul.Exp_2);
			Render(")");
		}
		if (p is GuideExp.Absyn.EDiv)
		{
			GuideExp.Absyn.EDiv _ediv = (GuideExp.Absyn.EDiv) p;
			Render("(");
			Render("EDiv");
					ShowInternal(_ediv.Exp_1);
					ShowInternal(_ediv.Exp_2);
			Render(")");
		}
		if (p is GuideExp.Absyn.ERemainder)
		{
			GuideExp.Absyn.ERemainder _eremainder = (GuideExp.Absyn.ERemainder) p;
			Render("(");
			Render("ERemainder");
					ShowInternal(_eremainder.Exp_1);
					ShowInternal(_eremainder.Exp_2);
			Render(")");
		}
		if (p is GuideExp.Absyn.ENot)
		{
			GuideExp.Absyn.ENot _enot = (GuideExp.Absyn.ENot) p;
			Render("(");
			Render("ENot");
					ShowInternal(_enot.Exp_);
			Render(")");
		}
		if (p is GuideExp.Absyn.ENeg)
		{
			GuideExp.Absyn.ENeg _eneg = (GuideExp.Absyn.ENeg) p;
			Render("(");
			Render("ENeg");
					ShowInternal(_eneg.Exp_);
			Render(")");
		}
		if (p is GuideExp.Absyn.EInt)
		{
			GuideExp.Absyn.EInt _eint = (GuideExp.Absyn.EInt) p;
			Render("(");
			Render("EInt");
					ShowInternal(_eint.Integer_);
			Render(")");
		}
		if (p is GuideExp.Absyn.EDouble)
		{
			GuideExp.Absyn.EDouble _edouble = (GuideExp.Absyn.EDouble) p;
			Render("(");
			Render("EDouble");
					ShowInternal(_edouble.Double_);
			Render(")");
		}
		if (p is GuideExp.Absyn.EStr)
		{
			GuideExp.Absyn.EStr _estr = (GuideExp.Absyn.EStr) p;
			Render("(");
			Render("EStr");
					ShowInternal(_estr.String_);
			Render(")");
		}
		if (p is GuideExp.Absyn.EAtom)
		{
			GuideExp.Absyn.EAtom _eatom = (GuideExp.Absyn.EAtom) p;
			Render("(");
			Render("EAtom");
					ShowInternal(_eatom.Ident_);
			Render(")");
		}
		if (p is GuideExp.Absyn.ECall)
		{
			GuideExp.Absyn.ECall _ecall = (GuideExp.Absyn.ECall) p;
			Render("(");
			Render("ECall");
					ShowInternal(_ecall.Ident_);
					ShowInternal(_ecall.ExpList_);
			Render(")");
		}
		if (p is GuideExp.Absyn.EEnum)
		{
			GuideExp.Absyn.EEnum _eenum = (GuideExp.Absyn.EEnum) p;
			Render("(");
			Render("EEnum");
					ShowInternal(_eenum.EnumValue_);
			Render(")");
		}
		if (p is GuideExp.Absyn.ETrueLit)
		{
			GuideExp.Absyn.ETrueLit _etruelit = (GuideExp.Absyn.ETrueLit) p;
			Render("(");
			Render("ETrueLit");
					ShowInternal(_etruelit.TrueValue_);
			Render(")");
		}
		if (p is GuideExp.Absyn.EFalseLit)
		{
			GuideExp.Absyn.EFalseLit _efalselit = (GuideExp.Absyn.EFalseLit) p;
			Render("(");
			Render("EFalseLit");
					ShowInternal(_efalselit.FalseValue_);
			Render(")");
		}
		if (p is GuideExp.Absyn.EProjList)
		{
			GuideExp.Absyn.EProjList _eprojlist = (GuideExp.Absyn.EProjList) p;
			Render("(");
			Render("EProjList");
					ShowInternal(_eprojlist.SelectorList_);
			Render(")");
		}
		if (p is GuideExp.Absyn.EComplexCall)
		{
			GuideExp.Absyn.EComplexCall _ecomplexcall = (GuideExp.Absyn.EComplexCall) p;
			Render("(");
			Render("EComplexCall");
					ShowInternal(_ecomplexcall.Exp_);
					ShowInternal(_ecomplexcall.ExpList_);
			Render(")");
		}
	}

	/// <summary>
	/// An empty list is written as a bare name without parentheses, while a non-empty one gets the
	/// usual bracketed form.
	/// </summary>
	private static void ShowInternal(GuideExp.Absyn.IdentList p)
	{
		if (p is GuideExp.Absyn.NilIdentList)
		{
			GuideExp.Absyn.NilIdentList _nilidentlist = (GuideExp.Absyn.NilIdentList) p;
			Render("NilIdentList");
		}
		if (p is GuideExp.Absyn.OneMoreIdentList)
		{
			GuideExp.Absyn.OneMoreIdentList _onemoreidentlist = (GuideExp.Absyn.OneMoreIdentList) p;
			Render("(");
			Render("OneMoreIdentList");
					ShowInternal(_onemoreidentlist.NonEmptyIdentList_);
			Render(")");
		}
	}

	private static void ShowInternal(GuideExp.Absyn.NonEmptyIdentList p)
	{
		if (p is GuideExp.Absyn.OneIdentList)
		{
			GuideExp.Absyn.OneIdentList _oneidentlist = (GuideExp.Absyn.OneIdentList) p;
			Render("(");
			Render("OneIdentList");
					ShowInternal(_oneidentlist.Ident_);
			Render(")");
		}
		if (p is GuideExp.Absyn.ConstIdentList)
		{
			GuideExp.Absyn.ConstIdentList _constidentlist = (GuideExp.Absyn.ConstIdentList) p;
			Render("(");
			Render("ConstIdentList");
					ShowInternal(_constidentlist.Ident_);
					ShowInternal(_constidentlist.NonEmptyIdentList_);
			Render(")");
		}
	}

	/// <summary>
	/// Selector nodes use the same bracketed form, so a ConsProjList chain shows as nested forms
	/// with the innermost link first.
	/// </summary>
	private static void ShowInternal(GuideExp.Absyn.SelectorList p)
	{
		if (p is GuideExp.Absyn.BasicProjList)
		{
			GuideExp.Absyn.BasicProjList _basicprojlist = (GuideExp.Absyn.BasicProjList) p;
			Render("(");
			Render("BasicProjList");
					ShowInternal(_basicprojlist.Ident_1);
					ShowInternal(_basicprojlist.Ident_2);
			Render(")");
		}
		if (p is GuideExp.Absyn.ExpProjList)
		{
			GuideExp.Absyn.ExpProjList _expprojlist = (GuideExp.Absyn.ExpProjList) p;
			Render("(");
			Render("ExpProjList");
					ShowInternal(_expprojlist.Exp_);
					ShowInternal(_expprojlist.Ident_);
			Render(")");
		}
		if (p is GuideExp.Absyn.ConsProjList)
		{
			GuideExp.Absyn.ConsProjList _consprojlist = (GuideExp.Absyn.ConsProjList) p;
			Render("(");
			Render("ConsProjList");
					ShowInternal(_consprojlist.SelectorList_);
					ShowInternal(_consprojlist.Ident_);
			Render(")");
		}
	}

	/// <summary>
	/// ConsExpList nests its tail, so a list shows as one nested form per element, ending with
	/// whatever node its last tail is.
	/// </summary>
	private static void ShowInternal(GuideExp.Absyn.ExpList p)
	{
		if (p is GuideExp.Absyn.NilExpList)
		{
			GuideExp.Absyn.NilExpList _nilexplist = (GuideExp.Absyn.NilExpList) p;
			Render("NilExpList");
		}
		if (p is GuideExp.Absyn.OneExpList)
		{
			GuideExp.Absyn.OneExpList _oneexplist = (GuideExp.Absyn.OneExpList) p;
			Render("(");
			Render("OneExpList");
					ShowInternal(_oneexplist.Exp_);
			Render(")");
		}
		if (p is GuideExp.Absyn.ConsExpList)
		{
			GuideExp.Absyn.ConsExpList _consexplist = (GuideExp.Absyn.ConsExpList) p;
			Render("(");
			Render("ConsExpList");
					ShowInternal(_consexplist.Exp_);
					ShowInternal(_consexplist.ExpList_);
			Render(")");
		}
		}

	}

}
