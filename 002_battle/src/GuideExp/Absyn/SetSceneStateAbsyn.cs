/*
 * Defines the abstract syntax tree of a small expression language. There is one abstract base per
 * grammar category (Exp, IdentList, NonEmptyIdentList, SelectorList, ExpList), each with a nested
 * generic Visitor interface, plus concrete node classes that hold their children in mutable
 * properties. A tree is walked by calling Accept on a node, which immediately calls the visitor's
 * Visit overload for that node's class. The visitor's methods decide how children are reached: the
 * A argument carries context down and R carries a result back. Nodes compare structurally: the
 * Object Equals override narrows to a typed Equals that compares children field by field, and
 * GetHashCode combines child hashes with a multiplier of 37. Literal true and false tokens sit
 * outside the Exp hierarchy, with their own one-method visitors.
 */
using System;

namespace GuideExp.Absyn {
  /// <summary>
  /// Root of every expression node. Subclasses only have to supply Accept, so a new node kind also
  /// needs a Visit overload in the nested Visitor, which forces every implementing visitor to
  /// handle it.
  /// </summary>
  public abstract class Exp
  {
    /// <summary>
    /// Double-dispatch entry point: each override passes `this` with its concrete static type,
    /// which selects the matching Visit overload at compile time. R is the visitor's result and A
    /// is an argument handed unchanged to that Visit call.
    /// </summary>
    public abstract R Accept<R,A>(Exp.Visitor<R,A> v, A arg);
    /// <summary>
    /// Has one Visit overload for each of the 26 concrete Exp classes below. Adding a method here
    /// breaks every existing implementation until it handles the new case, which is how the
    /// compiler keeps visitors exhaustive.
    /// </summary>
    public interface Visitor <R,A>
    {
      R Visit(GuideExp.Absyn.ELambda p, A arg);
      R Visit(GuideExp.Absyn.EOr p, A arg);
      R Visit(GuideExp.Absyn.EAnd p, A arg);
      R Visit(GuideExp.Absyn.EEqual p, A arg);
      R Visit(GuideExp.Absyn.EInEqual p, A arg);
      R Visit(GuideExp.Absyn.ELess p, A arg);
      R Visit(GuideExp.Absyn.ELessEq p, A arg);
      R Visit(GuideExp.Absyn.EGt p, A arg);
      R Visit(GuideExp.Absyn.EGtEq p, A arg);
      R Visit(GuideExp.Absyn.EAdd p, A arg);
      R Visit(GuideExp.Absyn.ESub p, A arg);
      R Visit(GuideExp.Absyn.EMul p, A arg);
      R Visit(GuideExp.Absyn.EDiv p, A arg);
      R Visit(GuideExp.Absyn.ERemainder p, A arg);
      R Visit(GuideExp.Absyn.ENot p, A arg);
      R Visit(GuideExp.Absyn.ENeg p, A arg);
      R Visit(GuideExp.Absyn.EInt p, A arg);
      R Visit(GuideExp.Absyn.EDouble p, A arg);
      R Visit(GuideExp.Absyn.EStr p, A arg);
      R Visit(GuideExp.Absyn.EAtom p, A arg);
      /// <summary>
      /// ECall names its target by a plain string, while EComplexCall at the end of this list takes
      /// any Exp as the target, so a visitor has to cover both forms of call.
      /// </summary>
      R Visit(GuideExp.Absyn.ECall p, A arg);
      R Visit(GuideExp.Absyn.EEnum p, A arg);
      R Visit(GuideExp.Absyn.ETrueLit p, A arg);
      R Visit(GuideExp.Absyn.EFalseLit p, A arg);
      R Visit(GuideExp.Absyn.EProjList p, A arg);
      R Visit(GuideExp.Absyn.EComplexCall p, A arg);
    }

  }
  /// <summary>
  /// Identifier list with two shapes: NilIdentList for none, and OneMoreIdentList wrapping a
  /// NonEmptyIdentList. The empty case is therefore a distinct node rather than a null reference.
  /// </summary>
  public abstract class IdentList
  {
    /// <summary>
    /// Each subclass answers by calling the Visit overload for its own class, so a visitor never
    /// needs a type test to tell empty from non-empty.
    /// </summary>
    public abstract R Accept<R,A>(IdentList.Visitor<R,A> v, A arg);
    public interface Visitor <R,A>
    {
      R Visit(GuideExp.Absyn.NilIdentList p, A arg);
      R Visit(GuideExp.Absyn.OneMoreIdentList p, A arg);
    }

  }
  /// <summary>
  /// Non-empty identifier list; its two cases are reached only through this visitor, and
  /// OneMoreIdentList is the node shown here that holds one.
  /// </summary>
  public abstract class NonEmptyIdentList
  {
    public abstract R Accept<R,A>(NonEmptyIdentList.Visitor<R,A> v, A arg);
    public interface Visitor <R,A>
    {
      R Visit(GuideExp.Absyn.OneIdentList p, A arg);
      R Visit(GuideExp.Absyn.ConstIdentList p, A arg);
    }

  }
  /// <summary>
  /// Content of an EProjList node; its three cases are told apart only through this visitor.
  /// </summary>
  public abstract class SelectorList
  {
    public abstract R Accept<R,A>(SelectorList.Visitor<R,A> v, A arg);
    public interface Visitor <R,A>
    {
      R Visit(GuideExp.Absyn.BasicProjList p, A arg);
      R Visit(GuideExp.Absyn.ExpProjList p, A arg);
      R Visit(GuideExp.Absyn.ConsProjList p, A arg);
    }

  }
  /// <summary>
  /// Argument list used by ECall and EComplexCall. It has separate Nil, One and Cons cases, so a
  /// visitor that flattens it must handle a single-element list apart from a cons.
  /// </summary>
  public abstract class ExpList
  {
    public abstract R Accept<R,A>(ExpList.Visitor<R,A> v, A arg);
    public interface Visitor <R,A>
    {
      R Visit(GuideExp.Absyn.NilExpList p, A arg);
      R Visit(GuideExp.Absyn.OneExpList p, A arg);
      R Visit(GuideExp.Absyn.ConsExpList p, A arg);
    }

  }
  /// <summary>
  /// Pairs an IdentList, which may be the empty NilIdentList, with an Exp. Both children must be
  /// non-null by the time Equals or GetHashCode runs, since both dereference them without a check.
  /// </summary>
  public class ELambda : Exp
  {
    private GuideExp.Absyn.IdentList identlist_;
    private Exp exp_;
    /// <summary>
    /// Stores the given references without copying or validating them, so a child shared by two
    /// trees is changed in both when either parent's child is mutated.
    /// </summary>
    public ELambda(GuideExp.Absyn.IdentList p1, Exp p2) { identlist_ = p1; exp_ = p2; }
    public GuideExp.Absyn.IdentList IdentList_
    {
      get {
        return identlist_;
      }
      // Replaces a child in place. If the node is already a key in a hash-based collection its
      // hash code changes, so remove it before the change and reinsert it afterwards.
      set {
        this.identlist_ = value;
      }
    }
    public Exp Exp_
    {
      get {
        return exp_;
      }
      set {
        this.exp_ = value;
      }
    }

    /// <summary>
    /// The reference check returns early for the same instance, and an ELambda goes to the typed
    /// overload. Anything else, null included, falls to base.Equals; Exp shows no override of it,
    /// so it reduces to reference equality and returns false.
    /// </summary>
    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.ELambda) {
        return Equals((GuideExp.Absyn.ELambda)obj);
      }
      return base.Equals(obj);
    }
    /// <summary>
    /// Two nodes are equal when their IdentLists are Equal and their Exps are Equal, recursing
    /// through the children's own Equals. The &amp;&amp; stops at the first mismatch, so the Exp is
    /// not compared when the lists differ.
    /// </summary>
    public bool Equals(GuideExp.Absyn.ELambda obj)
    {
      if (this == obj)
        return true;
      return this.identlist_.Equals(obj.identlist_) && this.exp_.Equals(obj.exp_);
    }
    /// <summary>
    /// Order-sensitive: with list hash 37 (the constant NilIdentList hash) and body hash 5, the
    /// result is 37*37+5 = 1374. Products beyond int range wrap unless the project compiles with
    /// overflow checking.
    /// </summary>
    public override int GetHashCode() {
      return 37*(this.identlist_.GetHashCode())+this.exp_.GetHashCode();
    }


  /// <summary>
  /// Hands this node to the visitor's ELambda overload; the visitor, not the node, decides whether
  /// and in what order IdentList_ and Exp_ are visited.
  /// </summary>
  public override R Accept<R, A>(GuideExp.Absyn.Exp.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  /// <summary>
  /// Node with two operand expressions. EAnd and the comparison and arithmetic nodes that follow
  /// repeat this shape exactly, so a visitor tells them apart only by which Visit overload runs.
  /// </summary>
  public class EOr : Exp
  {
    /// <summary>
    /// exp_1 is the first operand and exp_2 the second. Equals and GetHashCode treat them by
    /// position, so swapping them yields a node that is not Equal to the original.
    /// </summary>
    private Exp exp_1, exp_2;
    public EOr(Exp p1, Exp p2) { exp_1 = p1; exp_2 = p2; }
    public Exp Exp_1
    {
      get {
        return exp_1;
      }
      set {
        this.exp_1 = value;
      }
    }
    public Exp Exp_2
    {
      get {
        return exp_2;
      }
      set {
        this.exp_2 = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      // An EAnd with the same children is not an EOr; this type test, not the hash, is what keeps
      // the two kinds apart.
      if (obj is GuideExp.Absyn.EOr) {
        return Equals((GuideExp.Absyn.EOr)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.EOr obj)
    {
      if (this == obj)
        return true;
      return this.exp_1.Equals(obj.exp_1) && this.exp_2.Equals(obj.exp_2);
    }
    public override int GetHashCode() {
      // The hash carries no tag for the node kind: EOr(a, b) and EAnd(a, b) hash alike, e.g.
      // 37*3+4 = 115 for child hashes 3 and 4, and Equals separates them. EOr(b, a) gives 37*4+3 =
      // 151 instead.
      return 37*(this.exp_1.GetHashCode())+this.exp_2.GetHashCode();
    }


  public override R Accept<R, A>(GuideExp.Absyn.Exp.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  /// <summary>
  /// Same two-child shape as EOr. The node stores both operands, so any short-circuit behaviour
  /// lives in whichever visitor interprets it.
  /// </summary>
  public class EAnd : Exp
  {
    private Exp exp_1, exp_2;
    public EAnd(Exp p1, Exp p2) { exp_1 = p1; exp_2 = p2; }
    public Exp Exp_1
    {
      get {
        return exp_1;
      }
      set {
        this.exp_1 = value;
      }
    }
    public Exp Exp_2
    {
      get {
        return exp_2;
      }
      set {
        this.exp_2 = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.EAnd) {
        return Equals((GuideExp.Absyn.EAnd)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.EAnd obj)
    {
      if (this == obj)
        return true;
      // Recurses once per tree level through the children's Equals, so comparing a deeply
      // left-nested chain uses stack in proportion to its depth.
      return this.exp_1.Equals(obj.exp_1) && this.exp_2.Equals(obj.exp_2);
    }
    public override int GetHashCode() {
      return 37*(this.exp_1.GetHashCode())+this.exp_2.GetHashCode();
    }


  public override R Accept<R, A>(GuideExp.Absyn.Exp.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  /// <summary>
  /// EEqual and EInEqual have identical fields and differ only by class, so converting one into the
  /// other means constructing a new node of the other class.
  /// </summary>
  public class EEqual : Exp
  {
    private Exp exp_1, exp_2;
    public EEqual(Exp p1, Exp p2) { exp_1 = p1; exp_2 = p2; }
    public Exp Exp_1
    {
      get {
        return exp_1;
      }
      set {
        this.exp_1 = value;
      }
    }
    public Exp Exp_2
    {
      get {
        return exp_2;
      }
      set {
        this.exp_2 = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.EEqual) {
        return Equals((GuideExp.Absyn.EEqual)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.EEqual obj)
    {
      if (this == obj)
        return true;
      return this.exp_1.Equals(obj.exp_1) && this.exp_2.Equals(obj.exp_2);
    }
    public override int GetHashCode() {
      return 37*(this.exp_1.GetHashCode())+this.exp_2.GetHashCode();
    }


  public override R Accept<R, A>(GuideExp.Absyn.Exp.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  public class EInEqual : Exp
  {
    private Exp exp_1, exp_2;
    public EInEqual(Exp p1, Exp p2) { exp_1 = p1; exp_2 = p2; }
    public Exp Exp_1
    {
      get {
        return exp_1;
      }
      set {
        this.exp_1 = value;
      }
    }
    public Exp Exp_2
    {
      get {
        return exp_2;
      }
      set {
        this.exp_2 = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.EInEqual) {
        return Equals((GuideExp.Absyn.EInEqual)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.EInEqual obj)
    {
      if (this == obj)
        return true;
      return this.exp_1.Equals(obj.exp_1) && this.exp_2.Equals(obj.exp_2);
    }
    public override int GetHashCode() {
      return 37*(this.exp_1.GetHashCode())+this.exp_2.GetHashCode();
    }


  public override R Accept<R, A>(GuideExp.Absyn.Exp.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  /// <summary>
  /// ELess, ELessEq, EGt and EGtEq share this layout. Because equality checks class and position,
  /// EGt(a, b) and ELess(b, a) are never Equal, even if a visitor treats them alike.
  /// </summary>
  public class ELess : Exp
  {
    private Exp exp_1, exp_2;
    public ELess(Exp p1, Exp p2) { exp_1 = p1; exp_2 = p2; }
    public Exp Exp_1
    {
      get {
        return exp_1;
      }
      set {
        this.exp_1 = value;
      }
    }
    public Exp Exp_2
    {
      get {
        return exp_2;
      }
      set {
        this.exp_2 = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.ELess) {
        return Equals((GuideExp.Absyn.ELess)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.ELess obj)
    {
      if (this == obj)
        return true;
      return this.exp_1.Equals(obj.exp_1) && this.exp_2.Equals(obj.exp_2);
    }
    public override int GetHashCode() {
      return 37*(this.exp_1.GetHashCode())+this.exp_2.GetHashCode();
    }


  public override R Accept<R, A>(GuideExp.Absyn.Exp.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  public class ELessEq : Exp
  {
    private Exp exp_1, exp_2;
    public ELessEq(Exp p1, Exp p2) { exp_1 = p1; exp_2 = p2; }
    public Exp Exp_1
    {
      get {
        return exp_1;
      }
      set {
        this.exp_1 = value;
      }
    }
    public Exp Exp_2
    {
      get {
        return exp_2;
      }
      set {
        this.exp_2 = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.ELessEq) {
        return Equals((GuideExp.Absyn.ELessEq)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.ELessEq obj)
    {
      if (this == obj)
        return true;
      return this.exp_1.Equals(obj.exp_1) && this.exp_2.Equals(obj.exp_2);
    }
    public override int GetHashCode() {
      return 37*(this.exp_1.GetHashCode())+this.exp_2.GetHashCode();
    }


  public override R Accept<R, A>(GuideExp.Absyn.Exp.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  public class EGt : Exp
  {
    private Exp exp_1, exp_2;
    public EGt(Exp p1, Exp p2) { exp_1 = p1; exp_2 = p2; }
    public Exp Exp_1
    {
      get {
        return exp_1;
      }
      set {
        this.exp_1 = value;
      }
    }
    public Exp Exp_2
    {
      get {
        return exp_2;
      }
      set {
        this.exp_2 = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.EGt) {
        return Equals((GuideExp.Absyn.EGt)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.EGt obj)
    {
      if (this == obj)
        return true;
      return this.exp_1.Equals(obj.exp_1) && this.exp_2.Equals(obj.exp_2);
    }
    public override int GetHashCode() {
      return 37*(this.exp_1.GetHashCode())+this.exp_2.GetHashCode();
    }


  public override R Accept<R, A>(GuideExp.Absyn.Exp.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  public class EGtEq : Exp
  {
    private Exp exp_1, exp_2;
    public EGtEq(Exp p1, Exp p2) { exp_1 = p1; exp_2 = p2; }
    public Exp Exp_1
    {
      get {
        return exp_1;
      }
      set {
        this.exp_1 = value;
      }
    }
    public Exp Exp_2
    {
      get {
        return exp_2;
      }
      set {
        this.exp_2 = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.EGtEq) {
        return Equals((GuideExp.Absyn.EGtEq)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.EGtEq obj)
    {
      if (this == obj)
        return true;
      return this.exp_1.Equals(obj.exp_1) && this.exp_2.Equals(obj.exp_2);
    }
    public override int GetHashCode() {
      return 37*(this.exp_1.GetHashCode())+this.exp_2.GetHashCode();
    }


  public override R Accept<R, A>(GuideExp.Absyn.Exp.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  /// <summary>
  /// EAdd through ERemainder share the binary layout. The tree stores operands only, so any mixing
  /// of EInt and EDouble operands is settled by the visitor that evaluates them.
  /// </summary>
  public class EAdd : Exp
  {
    private Exp exp_1, exp_2;
    public EAdd(Exp p1, Exp p2) { exp_1 = p1; exp_2 = p2; }
    public Exp Exp_1
    {
      get {
        return exp_1;
      }
      set {
        this.exp_1 = value;
      }
    }
    public Exp Exp_2
    {
      get {
        return exp_2;
      }
      set {
        this.exp_2 = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.EAdd) {
        return Equals((GuideExp.Absyn.EAdd)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.EAdd obj)
    {
      if (this == obj)
        return true;
      return this.exp_1.Equals(obj.exp_1) && this.exp_2.Equals(obj.exp_2);
    }
    public override int GetHashCode() {
      return 37*(this.exp_1.GetHashCode())+this.exp_2.GetHashCode();
    }


  public override R Accept<R, A>(GuideExp.Absyn.Exp.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  public class ESub : Exp
  {
    private Exp exp_1, exp_2;
    public ESub(Exp p1, Exp p2) { exp_1 = p1; exp_2 = p2; }
    public Exp Exp_1
    {
      get {
        return exp_1;
      }
      set {
        this.exp_1 = value;
      }
    }
    public Exp Exp_2
    {
      get {
        return exp_2;
      }
      set {
        this.exp_2 = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.ESub) {
        return Equals((GuideExp.Absyn.ESub)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.ESub obj)
    {
      if (this == obj)
        return true;
      return this.exp_1.Equals(obj.exp_1) && this.exp_2.Equals(obj.exp_2);
    }
    public override int GetHashCode() {
      return 37*(this.exp_1.GetHashCode())+this.exp_2.GetHashCode();
    }


  public override R Accept<R, A>(GuideExp.Absyn.Exp.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  public class EMul : Exp
  {
    private Exp exp_1, exp_2;
    public EMul(Exp p1, Exp p2) { exp_1 = p1; exp_2 = p2; }
    public Exp Exp_1
    {
      get {
        return exp_1;
      }
      set {
        this.exp_1 = value;
      }
    }
    public Exp Exp_2
    {
      get {
        return exp_2;
      }
      set {
        this.exp_2 = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.EMul) {
        return Equals((GuideExp.Absyn.EMul)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.EMul obj)
    {
      if (this == obj)
        return true;
      return this.exp_1.Equals(obj.exp_1) && this.exp_2.Equals(obj.exp_2);
    }
    public override int GetHashCode() {
      return 37*(this.exp_1.GetHashCode())+this.exp_2.GetHashCode();
    }


  public override R Accept<R, A>(GuideExp.Absyn.Exp.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  /// <summary>
  /// The node performs no checks on its second operand; it may be a literal such as EInt(0), and
  /// only a visitor that evaluates it sees the division.
  /// </summary>
  public class EDiv : Exp
  {
    private Exp exp_1, exp_2;
    public EDiv(Exp p1, Exp p2) { exp_1 = p1; exp_2 = p2; }
    public Exp Exp_1
    {
      get {
        return exp_1;
      }
      set {
        this.exp_1 = value;
      }
    }
    public Exp Exp_2
    {
      get {
        return exp_2;
      }
      set {
        this.exp_2 = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.EDiv) {
        return Equals((GuideExp.Absyn.EDiv)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.EDiv obj)
    {
      if (this == obj)
        return true;
      return this.exp_1.Equals(obj.exp_1) && this.exp_2.Equals(obj.exp_2);
    }
    public override int GetHashCode() {
      return 37*(this.exp_1.GetHashCode())+this.exp_2.GetHashCode();
    }


  public override R Accept<R, A>(GuideExp.Absyn.Exp.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  public class ERemainder : Exp
  {
    private Exp exp_1, exp_2;
    public ERemainder(Exp p1, Exp p2) { exp_1 = p1; exp_2 = p2; }
    public Exp Exp_1
    {
      get {
        return exp_1;
      }
      set {
        this.exp_1 = value;
      }
    }
    public Exp Exp_2
    {
      get {
        return exp_2;
      }
      set {
        this.exp_2 = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.ERemainder) {
        return Equals((GuideExp.Absyn.ERemainder)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.ERemainder obj)
    {
      if (this == obj)
        return true;
      return this.exp_1.Equals(obj.exp_1) && this.exp_2.Equals(obj.exp_2);
    }
    public override int GetHashCode() {
      return 37*(this.exp_1.GetHashCode())+this.exp_2.GetHashCode();
    }


  public override R Accept<R, A>(GuideExp.Absyn.Exp.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  /// <summary>
  /// Single-child node; ENot and ENeg share this layout and differ only by class.
  /// </summary>
  public class ENot : Exp
  {
    private Exp exp_;
    public ENot(Exp p1) { exp_ = p1; }
    public Exp Exp_
    {
      get {
        return exp_;
      }
      set {
        this.exp_ = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.ENot) {
        return Equals((GuideExp.Absyn.ENot)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.ENot obj)
    {
      if (this == obj)
        return true;
      return this.exp_.Equals(obj.exp_);
    }
    public override int GetHashCode() {
      // Returns the child's hash unchanged, so ENot(x), ENeg(x) and x all hash alike;
      // ENot(ENot(EInt(7))) hashes to 7. Equals still tells them apart by type.
      return this.exp_.GetHashCode();
    }


  public override R Accept<R, A>(GuideExp.Absyn.Exp.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  public class ENeg : Exp
  {
    private Exp exp_;
    public ENeg(Exp p1) { exp_ = p1; }
    public Exp Exp_
    {
      get {
        return exp_;
      }
      set {
        this.exp_ = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.ENeg) {
        return Equals((GuideExp.Absyn.ENeg)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.ENeg obj)
    {
      if (this == obj)
        return true;
      return this.exp_.Equals(obj.exp_);
    }
    public override int GetHashCode() {
      return this.exp_.GetHashCode();
    }


  public override R Accept<R, A>(GuideExp.Absyn.Exp.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  /// <summary>
  /// Holds its value as an int, so the literal is limited to Int32 range once the node exists.
  /// </summary>
  public class EInt : Exp
  {
    private int integer_;
    public EInt(int p1) { integer_ = p1; }
    public int Integer_
    {
      get {
        return integer_;
      }
      set {
        this.integer_ = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.EInt) {
        return Equals((GuideExp.Absyn.EInt)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.EInt obj)
    {
      if (this == obj)
        return true;
      return this.integer_.Equals(obj.integer_);
    }
    public override int GetHashCode() {
      // Int32.GetHashCode returns the value itself, so EInt(42) hashes to 42 and EInt(-1) to -1.
      return this.integer_.GetHashCode();
    }


  public override R Accept<R, A>(GuideExp.Absyn.Exp.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  public class EDouble : Exp
  {
    private double double_;
    public EDouble(double p1) { double_ = p1; }
    public double Double_
    {
      get {
        return double_;
      }
      set {
        this.double_ = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.EDouble) {
        return Equals((GuideExp.Absyn.EDouble)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.EDouble obj)
    {
      if (this == obj)
        return true;
      // double.Equals treats NaN as equal to NaN and 0.0 as equal to -0.0, unlike ==, where NaN
      // never equals itself. Two EDouble(double.NaN) nodes therefore compare Equal.
      return this.double_.Equals(obj.double_);
    }
    public override int GetHashCode() {
      return this.double_.GetHashCode();
    }


  public override R Accept<R, A>(GuideExp.Absyn.Exp.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  /// <summary>
  /// String literal node holding its text. string.Equals is an ordinal, case-sensitive match, so
  /// "A" and "a" make different nodes.
  /// </summary>
  public class EStr : Exp
  {
    private string string_;
    public EStr(string p1) { string_ = p1; }
    public string String_
    {
      get {
        return string_;
      }
      set {
        this.string_ = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.EStr) {
        return Equals((GuideExp.Absyn.EStr)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.EStr obj)
    {
      if (this == obj)
        return true;
      return this.string_.Equals(obj.string_);
    }
    public override int GetHashCode() {
      // A null string_ makes both Equals and GetHashCode throw, since both call instance methods
      // on it, so construct the node with non-null text.
      return this.string_.GetHashCode();
    }


  public override R Accept<R, A>(GuideExp.Absyn.Exp.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  /// <summary>
  /// Identifier node storing only the name. An EStr with the same text is a different node, because
  /// Equals checks the class before comparing text.
  /// </summary>
  public class EAtom : Exp
  {
    private string ident_;
    public EAtom(string p1) { ident_ = p1; }
    public string Ident_
    {
      get {
        return ident_;
      }
      set {
        this.ident_ = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.EAtom) {
        return Equals((GuideExp.Absyn.EAtom)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.EAtom obj)
    {
      if (this == obj)
        return true;
      return this.ident_.Equals(obj.ident_);
    }
    public override int GetHashCode() {
      return this.ident_.GetHashCode();
    }


  public override R Accept<R, A>(GuideExp.Absyn.Exp.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  /// <summary>
  /// Carries a target name and an ExpList of arguments. Equality needs the same name and an Equal
  /// argument list, delegating to the ExpList nodes' own Equals.
  /// </summary>
  public class ECall : Exp
  {
    private string ident_;
    private GuideExp.Absyn.ExpList explist_;
    public ECall(string p1, GuideExp.Absyn.ExpList p2) { ident_ = p1; explist_ = p2; }
    public string Ident_
    {
      get {
        return ident_;
      }
      set {
        this.ident_ = value;
      }
    }
    public GuideExp.Absyn.ExpList ExpList_
    {
      get {
        return explist_;
      }
      set {
        this.explist_ = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.ECall) {
        return Equals((GuideExp.Absyn.ECall)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.ECall obj)
    {
      if (this == obj)
        return true;
      return this.ident_.Equals(obj.ident_) && this.explist_.Equals(obj.explist_);
    }
    public override int GetHashCode() {
      // Gives 37 times the name's hash plus the arguments' hash, so identical arguments under
      // different names usually hash apart.
      return 37*(this.ident_.GetHashCode())+this.explist_.GetHashCode();
    }


  public override R Accept<R, A>(GuideExp.Absyn.Exp.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  /// <summary>
  /// Wraps an EnumValue; equality and hashing delegate entirely to it.
  /// </summary>
  public class EEnum : Exp
  {
    private GuideExp.Absyn.EnumValue enumvalue_;
    public EEnum(GuideExp.Absyn.EnumValue p1) { enumvalue_ = p1; }
    public GuideExp.Absyn.EnumValue EnumValue_
    {
      get {
        return enumvalue_;
      }
      set {
        this.enumvalue_ = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.EEnum) {
        return Equals((GuideExp.Absyn.EEnum)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.EEnum obj)
    {
      if (this == obj)
        return true;
      return this.enumvalue_.Equals(obj.enumvalue_);
    }
    public override int GetHashCode() {
      return this.enumvalue_.GetHashCode();
    }


  public override R Accept<R, A>(GuideExp.Absyn.Exp.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  /// <summary>
  /// Wraps a TrueValue token, so comparing two ETrueLit nodes compares the tokens' ToString text
  /// through TrueValue.Equals.
  /// </summary>
  public class ETrueLit : Exp
  {
    private GuideExp.Absyn.TrueValue truevalue_;
    public ETrueLit(GuideExp.Absyn.TrueValue p1) { truevalue_ = p1; }
    public GuideExp.Absyn.TrueValue TrueValue_
    {
      get {
        return truevalue_;
      }
      set {
        this.truevalue_ = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.ETrueLit) {
        return Equals((GuideExp.Absyn.ETrueLit)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.ETrueLit obj)
    {
      if (this == obj)
        return true;
      return this.truevalue_.Equals(obj.truevalue_);
    }
    public override int GetHashCode() {
      return this.truevalue_.GetHashCode();
    }


  public override R Accept<R, A>(GuideExp.Absyn.Exp.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  /// <summary>
  /// Mirror of ETrueLit for FalseValue. An ETrueLit and an EFalseLit are never Equal through these
  /// overrides, because the type test fails before any token is compared.
  /// </summary>
  public class EFalseLit : Exp
  {
    private GuideExp.Absyn.FalseValue falsevalue_;
    public EFalseLit(GuideExp.Absyn.FalseValue p1) { falsevalue_ = p1; }
    public GuideExp.Absyn.FalseValue FalseValue_
    {
      get {
        return falsevalue_;
      }
      set {
        this.falsevalue_ = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.EFalseLit) {
        return Equals((GuideExp.Absyn.EFalseLit)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.EFalseLit obj)
    {
      if (this == obj)
        return true;
      return this.falsevalue_.Equals(obj.falsevalue_);
    }
    public override int GetHashCode() {
      return this.falsevalue_.GetHashCode();
    }


  public override R Accept<R, A>(GuideExp.Absyn.Exp.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  /// <summary>
  /// Wraps a SelectorList, whose three shapes are told apart by SelectorList's visitor.
  /// </summary>
  public class EProjList : Exp
  {
    private GuideExp.Absyn.SelectorList selectorlist_;
    public EProjList(GuideExp.Absyn.SelectorList p1) { selectorlist_ = p1; }
    public GuideExp.Absyn.SelectorList SelectorList_
    {
      get {
        return selectorlist_;
      }
      set {
        this.selectorlist_ = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.EProjList) {
        return Equals((GuideExp.Absyn.EProjList)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.EProjList obj)
    {
      if (this == obj)
        return true;
      return this.selectorlist_.Equals(obj.selectorlist_);
    }
    public override int GetHashCode() {
      return this.selectorlist_.GetHashCode();
    }


  public override R Accept<R, A>(GuideExp.Absyn.Exp.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  /// <summary>
  /// Call whose target is itself an expression rather than a name, so the target may be any node,
  /// such as another ECall.
  /// </summary>
  public class EComplexCall : Exp
  {
    private Exp exp_;
    private GuideExp.Absyn.ExpList explist_;
    public EComplexCall(Exp p1, GuideExp.Absyn.ExpList p2) { exp_ = p1; explist_ = p2; }
    public Exp Exp_
    {
      get {
        return exp_;
      }
      set {
        this.exp_ = value;
      }
    }
    public GuideExp.Absyn.ExpList ExpList_
    {
      get {
        return explist_;
      }
      set {
        this.explist_ = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.EComplexCall) {
        return Equals((GuideExp.Absyn.EComplexCall)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.EComplexCall obj)
    {
      if (this == obj)
        return true;
      // Compares the target Exp first and the argument list only if the targets match.
      return this.exp_.Equals(obj.exp_) && this.explist_.Equals(obj.explist_);
    }
    public override int GetHashCode() {
      return 37*(this.exp_.GetHashCode())+this.explist_.GetHashCode();
    }


  public override R Accept<R, A>(GuideExp.Absyn.Exp.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  /// <summary>
  /// Empty identifier list; it holds no data, so any two instances are interchangeable.
  /// </summary>
  public class NilIdentList : IdentList
  {
    public NilIdentList() { }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.NilIdentList) {
        return Equals((GuideExp.Absyn.NilIdentList)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.NilIdentList obj)
    {
      // Returns true without inspecting the argument, since every NilIdentList has the same empty
      // content.
      return true;
    }
    public override int GetHashCode() {
      // Every NilIdentList hashes to the same constant, which keeps the hash consistent with the
      // Equals above.
      return 37;
    }


  public override R Accept<R, A>(GuideExp.Absyn.IdentList.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  /// <summary>
  /// Wraps a NonEmptyIdentList in its own node, so IdentList's visitor sees exactly two cases:
  /// empty or not.
  /// </summary>
  public class OneMoreIdentList : IdentList
  {
    private GuideExp.Absyn.NonEmptyIdentList nonemptyidentlist_;
    public OneMoreIdentList(GuideExp.Absyn.NonEmptyIdentList p1) { nonemptyidentlist_ = p1; }
    public GuideExp.Absyn.NonEmptyIdentList NonEmptyIdentList_
    {
      get {
        return nonemptyidentlist_;
      }
      set {
        this.nonemptyidentlist_ = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
	    if (this == obj)
	      return true;
      if (obj is GuideExp.Absyn.OneMoreIdentList) {
        return Equals((GuideExp.Absyn.OneMoreIdentList)obj);
      }
      return base.Equals(obj);
    }
    public bool Equals(GuideExp.Absyn.OneMoreIdentList obj)
    {
      if (this == obj)
        return true;
      return this.nonemptyidentlist_.Equals(obj.nonemptyidentlist_);
    }
    public override int GetHashCode() {
      // Hashes as its wrapped list, so OneMoreIdentList(l) and l share a hash. This class's Equals
      // still returns false for the bare l, because l fails the type test.
      return this.nonemptyidentlist_.GetHashCode();
    }


  public override R Accept<R, A>(GuideExp.Absyn.IdentList.Visitor<R, A> visitor, A arg)
  {
    return visitor.Visit(this, arg);
  }

}
  /// <summary>
  /// Token for the true literal, built from a string through TokenBaseType. It is not an Exp:
  /// ETrueLit wraps it, and its Accept is a plain method with its own single-case Visitor rather
  /// than an override.
  /// </summary>
  public class TrueValue : TokenBaseType
  {
    public TrueValue(string str) : base(str) {	
    }

    /// <summary>
    /// Not an override, so it is reached only through a TrueValue-typed reference and a
    /// TrueValue.Visitor; an Exp visitor gets here by reading ETrueLit.TrueValue_.
    /// </summary>
    public R Accept<R, A>(GuideExp.Absyn.TrueValue.Visitor<R, A> visitor, A arg)
    {
      return visitor.Visit(this, arg);
    }

    public override bool Equals(System.Object obj)
    {
      if (this == obj)
        return true;
      // Only TrueValue instances reach the text comparison; anything else goes to TokenBaseType's
      // Equals.
      if (obj is GuideExp.Absyn.TrueValue)
        return Equals((GuideExp.Absyn.TrueValue) obj);
      return base.Equals(obj);
    }
    
    public bool Equals(GuideExp.Absyn.TrueValue obj)
    {
      if (this == obj)
        return true;
      // Compares ToString output, so two separately constructed tokens with matching text compare
      // equal even though they are different objects.
      return this.ToString().Equals(obj.ToString());
    }
    
    public override int GetHashCode()
    {
      // Hashes the same ToString text that Equals compares, so tokens that are Equal through the
      // typed overload always hash alike.
      return ToString().GetHashCode();
    }

    public interface Visitor <R,A>
    {
      R Visit(GuideExp.Absyn.TrueValue p, A arg);
    }
  }

  /// <summary>
  /// Counterpart of TrueValue for the false literal, with the same text-based equality and hashing
  /// and its own single-case Visitor.
  /// </summary>
  public class FalseValue : TokenBaseType
  {
    public FalseValue(string str) : base(str) {	
    }

    public R Accept<R, A>(GuideExp.Absyn.FalseValue.Visitor<R, A> visitor, A arg)
    {
      return visitor.Visit(this, arg);
    }

    public override bool Equals(System.Object obj)
    {
      if (this == obj)
        return true;
      // Only FalseValue instances reach the text comparison; other objects go to TokenBaseType's
      // Equals.
      if (obj is GuideExp.Absyn.FalseValue)
        return Equals((GuideExp.Absyn.FalseValue) obj);
      return base.Equals(obj);
    }
    
    public bool Equals(GuideExp.Absyn.FalseValue obj)
    {
      if (this == obj)
        return true;
      // An ordinal, case-sensitive comparison of the two tokens' ToString texts.
      return this.ToString().Equals(obj.ToString());
    }
    
    public override int GetHashCode()
    {
      return ToString().GetHashCode();
    }

    public interface Visitor <R,A>
    {
      R Visit(GuideExp.Absyn.FalseValue p, A arg);
    }
  }
}
