/*
 * Base class that a generated parser pulls tokens from. yylex returns the next token code and
 * leaves its semantic value in yylval. Location tracking and error reporting are optional: by
 * default the location is default(TSpan), setting it is ignored, and yyerror does nothing.
 */
using System.Diagnostics.CodeAnalysis;

namespace QUT.Gppg {
public abstract class AbstractScanner<TValue,TSpan> where TSpan:IMerge<TSpan> {

/// <summary>
/// The attributes only silence code-analysis rules about the yy names and public fields; they
/// change no behavior.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="yylval")]
[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="yylval")]
public TValue yylval;

[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="yylex")]
[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="yylex")]
public abstract int yylex();

[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="yylloc")]
[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="yylloc")]
public virtual TSpan yylloc {
    // Scanners that track positions override both accessors; otherwise what is set is dropped and
    // reads give default(TSpan).
    get { return default(TSpan); }
    set {}
}

[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="yyerror")]
[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="yyerror")]
public virtual void yyerror(string format, params object[] args) {}

protected AbstractScanner() {}

}

}
