/*
 * Compiles expression source text into evaluators and runs them, keeping one compiled evaluator
 * per source string in a static cache. An instance only supplies a default context and environment
 * to the static methods. Parse, compile and evaluation errors are logged and turned into a null
 * result instead of being thrown.
 */
using System;
using System.Collections.Generic;
using GuideExp.Absyn;
using FP;

namespace GuideExp
{
    public class Interpreter
    {
        IntpContext ctx;
        object env;

        public Interpreter(IntpContext ctx, object env)
        {
            this.ctx = ctx;
            this.env = env;
        }

        /// <summary>
        /// Keyed by source text; an entry holds the context it was compiled with and is reused only
        /// for that context.
        /// </summary>
        static Dictionary<string, KeyValuePair<IntpContext, Func<object, SemanticValue>>> cache = new Dictionary<string, KeyValuePair<IntpContext, Func<object, SemanticValue>>>();

        /// <summary>
        /// Log colour for each successful evaluation written by Run.
        /// </summary>
        static GameDebug.Color debuglvl = GameDebug.Color.red;


        public SemanticValue Run(string code)
        {
            return Run(code, ctx, env);
        }

        public SemanticValue Run(string code,object e){
            return Run(code,ctx,e);
        }

        public Func<object, SemanticValue> interprete(string code)
        {
            return interprete(code, ctx);
        }

        public bool addPredicate(string defName, string code)
        {
            // The registered evaluator ignores its argument and runs the code with this instance's
            // env. The code is first compiled on the predicate's first use, not here.
            return ctx.put(defName, PrimitiveTypeRep.boolTypeRep, (arg=>{return Run(code,ctx,env); })); 
       
        }


        public static Func<object,SemanticValue> interprete(string code, IntpContext ctx){
                KeyValuePair<IntpContext, Func<object, SemanticValue>> cached;

                // A hit needs the same context object; the same text under another context is
                // compiled again.
                if (cache.TryGetValue(code, out cached) && ReferenceEquals(cached.Key, ctx))
                {
                    return cached.Value;
                }

                try
                {
                    var p = ExpParser.Parse(code);
                    // Returns null without caching, so the same text is parsed again on the next
                    // call.
                    if (p == null)
                        return null;
                    var v = p.Accept(ExpInterpreter.instance, ctx);
                    // The entry replaces any one compiled for another context.
                    cache[code] = new KeyValuePair<IntpContext, Func<object, SemanticValue>>(ctx, v);
                    return v;

                }
                catch (Exception err)
                {
                    GameDebug.LogException(err, "Error while interpreting {0}", code);
                }
                return null;
        }

        public static SemanticValue Run(string funStr, IntpContext ctx, object env)
        {
            var func = interprete(funStr, ctx);
            if (func != null)
            {
                try
                {
                    var res = func(env);
                    GameDebug.LogWithFormat(debuglvl, "eval {0} = {1}", funStr, res);
                    return res;
                }
                catch (Exception err)
                {
                    GameDebug.LogException(err, "Error while executing {0}", funStr);
                }
            }
            // Null means compilation failed or evaluation threw; both are already logged.
            return null;
        }
    }
}
