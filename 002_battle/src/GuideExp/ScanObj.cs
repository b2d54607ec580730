using System;
using System.CodeDom.Compiler;
using QUT.Gppg;

namespace GuideExp
{
    [GeneratedCodeAttribute("Gardens Point Parser Generator","1.5.2")]
    public class ScanObj
    {
            public int token;
            public ValueType yylval;
            public LexLocation yylloc;
            public ScanObj( int t, ValueType val, LexLocation loc ) {
                this.token = t; this.yylval = val; this.yylloc = loc;
            }
    }
}
