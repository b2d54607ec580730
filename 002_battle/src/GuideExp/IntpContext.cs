/*
 * Keeps a table from names to a pair of a type representation and a function from an object to a
 * SemanticValue, and answers lookups for the type, the code or both. Entries are only added
 * through put and are never replaced, so a name keeps its first definition.
 */
using System;
using System.Collections.Generic;

namespace GuideExp {

  public class IntpContext
  {
    private Dictionary<string, FP.Tuple<TypeRep, Func<object, SemanticValue>>> ctx;
    /// <summary>
    /// One level is used for both log messages below, so a missing name and a refused duplicate are
    /// reported alike.
    /// </summary>
    private GameDebug.LogLevel debuglvl = GameDebug.LogLevel.ERROR;

    public IntpContext(Dictionary<string, FP.Tuple<TypeRep, Func<object, SemanticValue>>> added)
    {
      // Copies the given entries into a new dictionary, so later puts here do not change the
      // caller's dictionary, though the tuples are shared.
      ctx = new Dictionary<string, FP.Tuple<TypeRep, Func<object, SemanticValue>>>(added);
    }

    public IntpContext()
    {
      ctx = new Dictionary<string, FP.Tuple<TypeRep, Func<object, SemanticValue>>>();
    }

    ~IntpContext()
    {
      ctx.Clear();
      ctx = null;
    }

    public FP.Maybe<TypeRep> getType(string name)
    {
      FP.Tuple<TypeRep, Func<object, SemanticValue>> entry;
      if (ctx.TryGetValue(name, out entry))
	return FP.Maybe.Create<TypeRep>(entry.p1);
      return FP.Maybe.Nothing<TypeRep>();
    }

    public FP.Maybe<Func<object, SemanticValue>> getCode(string name)
    {
      FP.Tuple<TypeRep, Func<object, SemanticValue>> entry;
      if (ctx.TryGetValue(name, out entry))
	return FP.Maybe.Create<Func<object, SemanticValue>>(entry.p2);
      return FP.Maybe.Nothing<Func<object, SemanticValue>>();
    }

    public FP.Maybe<FP.Tuple<TypeRep, Func<object, SemanticValue>>> getFull(string name)
    {
      FP.Tuple<TypeRep, Func<object, SemanticValue>> entry;
      if (ctx.TryGetValue(name, out entry))
	return FP.Maybe.Create<FP.Tuple<TypeRep, Func<object, SemanticValue>>>(entry);
      // Only getFull logs a failed lookup; getType and getCode return Nothing silently.
      GameDebug.LogWithFormat(debuglvl, "atom not found:{0}", new object[]{name});
      return FP.Maybe.Nothing<FP.Tuple<TypeRep, Func<object, SemanticValue>>>();
    }

    public bool put(string name, TypeRep rep, Func<object, SemanticValue> code)
    {
      // A duplicate name is refused with false and the existing entry stays in place, unlike
      // Dictionary indexing, which would overwrite it.
      if (ctx.ContainsKey(name)) {
	GameDebug.LogWithFormat(debuglvl, "Can not put {0}<{1},{2}>,context already contain the definition", new object[]{name, rep, code});
	return false;
      }
      ctx.Add(name, FP.Tuple.Create<TypeRep, Func<object, SemanticValue>>(rep, code));
      return true;
    }
  }

}
