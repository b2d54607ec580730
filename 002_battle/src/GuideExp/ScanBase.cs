using System;
using System.CodeDom.Compiler;
using QUT.Gppg;

namespace GuideExp
{
    [GeneratedCodeAttribute("Gardens Point Parser Generator","1.5.2")]
    public abstract class ScanBase : AbstractScanner<ValueType,LexLocation>
    { LexLocation __yylloc = new LexLocation();

        public override LexLocation yylloc
        { get { return __yylloc; }
          set { __yylloc = value; }
        }
        protected virtual bool yywrap() { return true; }
    }
}
