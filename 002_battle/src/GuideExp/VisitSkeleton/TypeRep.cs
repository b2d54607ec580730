/*
 * Walks an expression tree in depth-first order, visiting every child expression, identifier list
 * and enumeration, boolean or selector node, with the same argument passed unchanged down the
 * tree. Every method returns default(R) and discards what its children return, so the walk
 * computes nothing by itself. Subclasses override the cases they care about and inherit the full
 * traversal for the rest. Each child is visited by a fresh skeleton visitor, not by this instance,
 * so an override in a subclass applies only at the top node and not to nested nodes.
 */
using GuideExp.Absyn;

namespace GuideExp.VisitSkeleton {
   public class ExpVisitor<R,A> : AbstractExpVisitor<R,A>
   {
       public ExpVisitor(){}
       
    public override R Visit(GuideExp.Absyn.ELambda elambda_, A arg)
    {
      // Parameters are visited before the body, so a visitor that records identifiers sees them
      // before any use inside the body.
      elambda_.IdentList_.Accept(new GuideExp.VisitSkeleton.IdentListVisitor<R,A>(), arg);
      elambda_.Exp_.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      return default(R);
    }

    public override R Visit(GuideExp.Absyn.EOr eor_, A arg)
    {
      // Every binary operator visits its left operand, then its right, so the order of side
      // effects in the argument follows the source text.
      eor_.Exp_1.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      eor_.Exp_2.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      return default(R);
    }

    public override R Visit(GuideExp.Absyn.EAnd eand_, A arg)
    {
      eand_.Exp_1.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      eand_.Exp_2.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      return default(R);
    }

    public override R Visit(GuideExp.Absyn.EEqual eequal_, A arg)
    {
      eequal_.Exp_1.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      eequal_.Exp_2.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      return default(R);
    }

    public override R Visit(GuideExp.Absyn.EInEqual einequal_, A arg)
    {
      einequal_.Exp_1.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      einequal_.Exp_2.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      return default(R);
    }

    public override R Visit(GuideExp.Absyn.ELess eless_, A arg)
    {
      eless_.Exp_1.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      eless_.Exp_2.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      return default(R);
    }

    public override R Visit(GuideExp.Absyn.ELessEq elesseq_, A arg)
    {
      elesseq_.Exp_1.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      elesseq_.Exp_2.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      return default(R);
    }

    public override R Visit(GuideExp.Absyn.EGt egt_, A arg)
    {
      egt_.Exp_1.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      egt_.Exp_2.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      return default(R);
    }

    public override R Visit(GuideExp.Absyn.EGtEq egteq_, A arg)
    {
      egteq_.Exp_1.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      egteq_.Exp_2.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      return default(R);
    }

    public override R Visit(GuideExp.Absyn.EAdd eadd_, A arg)
    {
      eadd_.Exp_1.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      eadd_.Exp_2.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      return default(R);
    }

    public override R Visit(GuideExp.Absyn.ESub esub_, A arg)
    {
      esub_.Exp_1.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      esub_.Exp_2.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      return default(R);
    }

    public override R Visit(GuideExp.Absyn.EMul emul_, A arg)
    {
      emul_.Exp_1.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      emul_.Exp_2.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      return default(R);
    }

    public override R Visit(GuideExp.Absyn.EDiv ediv_, A arg)
    {
      ediv_.Exp_1.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      ediv_.Exp_2.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      return default(R);
    }

    public override R Visit(GuideExp.Absyn.ERemainder eremainder_, A arg)
    {
      eremainder_.Exp_1.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      eremainder_.Exp_2.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      return default(R);
    }

    public override R Visit(GuideExp.Absyn.ENot enot_, A arg)
    {
      enot_.Exp_.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      return default(R);
    }

    public override R Visit(GuideExp.Absyn.ENeg eneg_, A arg)
    {
      eneg_.Exp_.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      return default(R);
    }

    /// <summary>
    /// Literals and atoms are leaves: there is nothing below them to visit.
    /// </summary>
    public override R Visit(GuideExp.Absyn.EInt eint_, A arg)
    {
      return default(R);
    }

    public override R Visit(GuideExp.Absyn.EDouble edouble_, A arg)
    {
      return default(R);
    }

    public override R Visit(GuideExp.Absyn.EStr estr_, A arg)
    {
      return default(R);
    }

    public override R Visit(GuideExp.Absyn.EAtom eatom_, A arg)
    {
      return default(R);
    }

    public override R Visit(GuideExp.Absyn.ECall ecall_, A arg)
    {
      // Only the argument list is walked; the called name is not an expression node and is not
      // visited.
      ecall_.ExpList_.Accept(new GuideExp.VisitSkeleton.ExpListVisitor<R,A>(), arg);
      return default(R);
    }

    public override R Visit(GuideExp.Absyn.EEnum eenum_, A arg)
    {
      // Enumeration values and the true and false literals are handed to their own visitors, which
      // deal with how each value is written.
      eenum_.EnumValue_.Accept(new GuideExp.VisitSkeleton.EnumValueVisitor<R,A>(), arg);
      return default(R);
    }

    public override R Visit(GuideExp.Absyn.ETrueLit etruelit_, A arg)
    {
      etruelit_.TrueValue_.Accept(new GuideExp.VisitSkeleton.TrueValueVisitor<R,A>(), arg);
      return default(R);
    }

    public override R Visit(GuideExp.Absyn.EFalseLit efalselit_, A arg)
    {
      efalselit_.FalseValue_.Accept(new GuideExp.VisitSkeleton.FalseValueVisitor<R,A>(), arg);
      return default(R);
    }
    public override R Visit(GuideExp.Absyn.EProjList eprojlist_, A arg)
    {
      // Only the selector list of a projection is walked.
      eprojlist_.SelectorList_.Accept(new GuideExp.VisitSkeleton.SelectorListVisitor<R,A>(), arg);
      return default(R);
    }   

    /*
Visit for complex call, where the function is not an atom. It can be a lambda expression.
     */
    public override R Visit(GuideExp.Absyn.EComplexCall ecomplexcall_, A arg)
    {
      // The function expression is walked first, then the argument list, so a lambda in the
      // function position is visited before the arguments.
      ecomplexcall_.Exp_.Accept(new GuideExp.VisitSkeleton.ExpVisitor<R,A>(), arg);
      ecomplexcall_.ExpList_.Accept(new GuideExp.VisitSkeleton.ExpListVisitor<R,A>(), arg);
      return default(R);
    }

  }

  public class IdentListVisitor<R,A> : AbstractIdentListVisitor<R,A>
  {
     public IdentListVisitor(){}
     /// <summary>
     /// An empty identifier list, as in a lambda with no parameters, ends the walk at once.
     /// </summary>
     public override R Visit(GuideExp.Absyn.NilIdentList nilidentlist_, A arg)
     {
       return default(R);
     }
     public override R Visit(GuideExp.Absyn.OneMoreIdentList onemoreidentlist_, A arg)
     {
       // A non-empty list is passed on to the visitor that walks it one identifier at a time.
       onemoreidentlist_.NonEmptyIdentList_.Accept(new GuideExp.VisitSkeleton.NonEmptyIdentListVisitor<R,A>(), arg);
       return default(R);
     }
  }

  public class NonEmptyIdentListVisitor<R,A> : AbstractNonEmptyIdentListVisitor<R,A>
  {
     public NonEmptyIdentListVisitor(){}
     /// <summary>
     /// The last identifier ends the recursion; a single identifier holds nothing further to visit.
     /// </summary>
     public override R Visit(GuideExp.Absyn.OneIdentList oneidentlist_, A arg)
     {
       return default(R);
     }
     public override R Visit(GuideExp.Absyn.ConstIdentList constidentlist_, A arg)
     {
       // Recurses into the rest of the list, so a list of n identifiers takes n calls, the last
       // landing on OneIdentList.
       constidentlist_.NonEmptyIdentList_.Accept(new GuideExp.VisitSkeleton.NonEmptyIdentListVisitor<R,A>(), arg);
       return default(R);
     }
  }


}
