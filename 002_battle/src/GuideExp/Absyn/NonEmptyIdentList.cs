/*
 * Defines abstract syntax tree nodes for three kinds of list, each a subclass of a base type not
 * shown here. Identifier lists have a one-element case and a cons case. Selector lists have a
 * two-identifier case, an expression-plus-identifier case, and a cons case that adds one
 * identifier to an inner selector list. Expression lists have empty, single-element and cons
 * cases. Each node keeps its parts in fields behind read-write properties, compares by recursing
 * into those parts, and hashes consistently with that comparison. Accept passes the node to the
 * visitor overload for its concrete type, carrying an argument and returning the visitor's result.
 */
namespace GuideExp.Absyn
{
  using GuideExp;
  using System;

  public class OneIdentList : NonEmptyIdentList
  {     
    /// <summary>
    /// The single identifier this list holds; when this node is the innermost tail of a
    /// ConstIdentList chain, it is the list's last element.
    /// </summary>
    private string ident_;

    public OneIdentList(string p1)
    { 
      ident_ = p1;

    }
  
    public string Ident_
    {
      get
      {
        return ident_;
      }
      set
      {
        this.ident_ = value;
      }
    }

    /// <summary>
    /// An object of the same type goes to the typed overload below; anything else falls back to the
    /// base class comparison.
    /// </summary>
    public override bool Equals(System.Object obj)
    {
      if (this == obj)
        return true;
      if (obj is OneIdentList)
      {
        OneIdentList comp = (OneIdentList)obj;
        return Equals(comp);
      }
      return base.Equals(obj);
    }

    /// <summary>
    /// After the identity shortcut, identifiers are compared with string equality, which is ordinal
    /// and case-sensitive.
    /// </summary>
    public bool Equals(OneIdentList obj)
    {
      if (this == obj)
        return true;

      return this.Ident_.Equals(obj.Ident_);
      ;
    }

    /// <summary>
    /// Uses only the identifier's hash, so nodes that are equal by identifier always hash alike.
    /// </summary>
    public override int GetHashCode() 
    {
      return (this.Ident_.GetHashCode());
      ;

    }

  
    /// <summary>
    /// C# overload resolution picks the visitor's Visit overload for OneIdentList, so the visitor
    /// sees the concrete type without casting.
    /// </summary>
    public override R Accept<R, A>(NonEmptyIdentList.Visitor<R, A> visitor, A arg)
    {
      return visitor.Visit(this, arg);
    }



  }
}
namespace GuideExp.Absyn
{
  using GuideExp;
  using System;

  /// <summary>
  /// Cons cell of an identifier list: a head identifier placed in front of a tail list.
  /// </summary>
  public class ConstIdentList : NonEmptyIdentList
  {     
    private string ident_;     
    private NonEmptyIdentList nonemptyidentlist_;

    public ConstIdentList(string p1, NonEmptyIdentList p2)
    { 
      ident_ = p1; nonemptyidentlist_ = p2;

    }
  
    public string Ident_
    {
      get
      {
        return ident_;
      }
      set
      {
        this.ident_ = value;
      }
    }
  
    public NonEmptyIdentList NonEmptyIdentList_
    {
      get
      {
        return nonemptyidentlist_;
      }
      set
      {
        this.nonemptyidentlist_ = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
      if (this == obj)
        return true;
      if (obj is ConstIdentList)
      {
        ConstIdentList comp = (ConstIdentList)obj;
        return Equals(comp);
      }
      return base.Equals(obj);
    }

    public bool Equals(ConstIdentList obj)
    {
      if (this == obj)
        return true;

      // The tail is compared through the virtual Equals, so the check walks down the chain node by
      // node, stopping at the first mismatch because && short-circuits.
      return this.Ident_.Equals(obj.Ident_) && 
      this.NonEmptyIdentList_.Equals(obj.NonEmptyIdentList_);
      ;
    }

    public override int GetHashCode() 
    {
      // Combines the head and tail hashes as 37*head + tail, recursing down the chain; head hash 2
      // with tail hash 5 gives 37*2+5 = 79. Because of the 37 weighting, order matters.
      return 37*(this.Ident_.GetHashCode()) + NonEmptyIdentList_.GetHashCode();
      ;

    }

  
    public override R Accept<R, A>(NonEmptyIdentList.Visitor<R, A> visitor, A arg)
    {
      return visitor.Visit(this, arg);
    }



  }
}
namespace GuideExp.Absyn
{
  using GuideExp;
  using System;

  /// <summary>
  /// Selector list node with two identifiers and no child list, so recursion through SelectorList
  /// stops here.
  /// </summary>
  public class BasicProjList : SelectorList
  {     
    private string ident_1;     
    private string ident_2;

    public BasicProjList(string p1, string p2)
    { 
      ident_1 = p1; ident_2 = p2;

    }
  
    public string Ident_1
    {
      get
      {
        return ident_1;
      }
      set
      {
        this.ident_1 = value;
      }
    }
  
    public string Ident_2
    {
      get
      {
        return ident_2;
      }
      set
      {
        this.ident_2 = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
      if (this == obj)
        return true;
      if (obj is BasicProjList)
      {
        BasicProjList comp = (BasicProjList)obj;
        return Equals(comp);
      }
      return base.Equals(obj);
    }

    public bool Equals(BasicProjList obj)
    {
      if (this == obj)
        return true;

      // Identifiers must match by position; swapping Ident_1 and Ident_2 gives an unequal node.
      return this.Ident_1.Equals(obj.Ident_1) && 
      this.Ident_2.Equals(obj.Ident_2);
      ;
    }

    public override int GetHashCode() 
    {
      // Weighting the first hash by 37 keeps order significant: hashes 1 and 3 give 40, but
      // swapped they give 112.
      return 37*(this.Ident_1.GetHashCode()) + Ident_2.GetHashCode();
      ;

    }

  
    public override R Accept<R, A>(SelectorList.Visitor<R, A> visitor, A arg)
    {
      return visitor.Visit(this, arg);
    }



  }
}
namespace GuideExp.Absyn
{
  using GuideExp;
  using System;

  /// <summary>
  /// Selector list node that pairs an expression subtree with one identifier; like BasicProjList,
  /// it has no nested SelectorList.
  /// </summary>
  public class ExpProjList : SelectorList
  {     
    private Exp exp_;     
    private string ident_;

    public ExpProjList(Exp p1, string p2)
    { 
      exp_ = p1; ident_ = p2;

    }
  
    public Exp Exp_
    {
      get
      {
        return exp_;
      }
      set
      {
        this.exp_ = value;
      }
    }
  
    public string Ident_
    {
      get
      {
        return ident_;
      }
      set
      {
        this.ident_ = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
      if (this == obj)
        return true;
      if (obj is ExpProjList)
      {
        ExpProjList comp = (ExpProjList)obj;
        return Equals(comp);
      }
      return base.Equals(obj);
    }

    public bool Equals(ExpProjList obj)
    {
      if (this == obj)
        return true;

      // Expression equality is delegated to the Exp subtree's own Equals, so it is only as
      // structural as those node types make it.
      return this.Exp_.Equals(obj.Exp_) && 
      this.Ident_.Equals(obj.Ident_);
      ;
    }

    public override int GetHashCode() 
    {
      // Example: expression hash 4 and identifier hash 6 give 37*4+6 = 154.
      return 37*(this.Exp_.GetHashCode()) + Ident_.GetHashCode();
      ;

    }

  
    public override R Accept<R, A>(SelectorList.Visitor<R, A> visitor, A arg)
    {
      return visitor.Visit(this, arg);
    }



  }
}
namespace GuideExp.Absyn
{
  using GuideExp;
  using System;

  /// <summary>
  /// Left-nested cons: the inner selector list comes first and this node adds one identifier after
  /// it, so the last identifier of a chain sits on the outermost node.
  /// </summary>
  public class ConsProjList : SelectorList
  {     
    private SelectorList selectorlist_;     
    private string ident_;

    public ConsProjList(SelectorList p1, string p2)
    { 
      selectorlist_ = p1; ident_ = p2;

    }
  
    public SelectorList SelectorList_
    {
      get
      {
        return selectorlist_;
      }
      set
      {
        this.selectorlist_ = value;
      }
    }
  
    public string Ident_
    {
      get
      {
        return ident_;
      }
      set
      {
        this.ident_ = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
      if (this == obj)
        return true;
      if (obj is ConsProjList)
      {
        ConsProjList comp = (ConsProjList)obj;
        return Equals(comp);
      }
      return base.Equals(obj);
    }

    public bool Equals(ConsProjList obj)
    {
      if (this == obj)
        return true;

      // The inner list is compared first, so the identifier is checked only when the inner lists
      // match.
      return this.SelectorList_.Equals(obj.SelectorList_) && 
      this.Ident_.Equals(obj.Ident_);
      ;
    }

    public override int GetHashCode() 
    {
      // Hashing recurses through the inner list, weighting it by 37 before adding this node's
      // identifier hash.
      return 37*(this.SelectorList_.GetHashCode()) + Ident_.GetHashCode();
      ;

    }

  
    public override R Accept<R, A>(SelectorList.Visitor<R, A> visitor, A arg)
    {
      return visitor.Visit(this, arg);
    }



  }
}
namespace GuideExp.Absyn
{
  using GuideExp;
  using System;

  /// <summary>
  /// Empty expression list; it has no fields to compare or hash.
  /// </summary>
  public class NilExpList : ExpList
  {     
    public NilExpList()
    { 

    }
  

    public override bool Equals(System.Object obj)
    {
      if (this == obj)
        return true;
      if (obj is NilExpList)
      {
        NilExpList comp = (NilExpList)obj;
        return Equals(comp);
      }
      return base.Equals(obj);
    }

    public bool Equals(NilExpList obj)
    {
      if (this == obj)
        return true;

      // There is no content, so any two NilExpList instances are equal.
      return true
      ;
    }

    public override int GetHashCode() 
    {
      // A constant hash keeps to the rule that every empty list equals every other.
      return 37;

    }

  
    public override R Accept<R, A>(ExpList.Visitor<R, A> visitor, A arg)
    {
      return visitor.Visit(this, arg);
    }



  }
}
namespace GuideExp.Absyn
{
  using GuideExp;
  using System;

  /// <summary>
  /// Expression list with exactly one element.
  /// </summary>
  public class OneExpList : ExpList
  {     
    private Exp exp_;

    public OneExpList(Exp p1)
    { 
      exp_ = p1;

    }
  
    public Exp Exp_
    {
      get
      {
        return exp_;
      }
      set
      {
        this.exp_ = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
      if (this == obj)
        return true;
      if (obj is OneExpList)
      {
        OneExpList comp = (OneExpList)obj;
        return Equals(comp);
      }
      return base.Equals(obj);
    }

    public bool Equals(OneExpList obj)
    {
      if (this == obj)
        return true;

      return this.Exp_.Equals(obj.Exp_);
      ;
    }

    public override int GetHashCode() 
    {
      // The element's hash is passed through unchanged.
      return (this.Exp_.GetHashCode());
      ;

    }

  
    public override R Accept<R, A>(ExpList.Visitor<R, A> visitor, A arg)
    {
      return visitor.Visit(this, arg);
    }



  }
}
namespace GuideExp.Absyn
{
  using GuideExp;
  using System;

  /// <summary>
  /// Cons cell of an expression list: a head expression followed by a tail ExpList, which can be a
  /// NilExpList, a OneExpList or another ConsExpList.
  /// </summary>
  public class ConsExpList : ExpList
  {     
    private Exp exp_;     
    private ExpList explist_;

    public ConsExpList(Exp p1, ExpList p2)
    { 
      exp_ = p1; explist_ = p2;

    }
  
    public Exp Exp_
    {
      get
      {
        return exp_;
      }
      set
      {
        this.exp_ = value;
      }
    }
  
    public ExpList ExpList_
    {
      get
      {
        return explist_;
      }
      set
      {
        this.explist_ = value;
      }
    }

    public override bool Equals(System.Object obj)
    {
      if (this == obj)
        return true;
      if (obj is ConsExpList)
      {
        ConsExpList comp = (ConsExpList)obj;
        return Equals(comp);
      }
      return base.Equals(obj);
    }

    public bool Equals(ConsExpList obj)
    {
      if (this == obj)
        return true;

      // The head is compared first, then the tail through the virtual Equals, so lists are
      // compared element by element down to their final node.
      return this.Exp_.Equals(obj.Exp_) && 
      this.ExpList_.Equals(obj.ExpList_);
      ;
    }

    public override int GetHashCode() 
    {
      // Example: head hash 1 with a NilExpList tail, whose hash is 37, gives 37*1+37 = 74.
      return 37*(this.Exp_.GetHashCode()) + ExpList_.GetHashCode();
      ;

    }

  
    public override R Accept<R, A>(ExpList.Visitor<R, A> visitor, A arg)
    {
      return visitor.Visit(this, arg);
    }



  }
}
