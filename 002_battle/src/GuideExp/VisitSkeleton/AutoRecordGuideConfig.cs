/*
 * A MonoBehaviour holds guide settings edited in the inspector and carries five of them across
 * object lifetimes through static copies; the rest declares the visitor skeleton and a token type
 * for the guide expression syntax tree. Each abstract visitor implements one Absyn category's
 * Visitor interface with an abstract Visit per concrete node, so a subclass picks a result type R
 * and argument A and a node's Accept dispatches to the matching overload. EnumValue wraps token
 * text and compares by it.
 */
using UnityEngine;
using System;

public class AutoRecordGuideConfig : MonoBehaviour
{
    public string command = string.Empty;
    public bool allowEmptyEvent;
    public int actionId;
    public int contressId;
    public string target;
    public bool is2D;
    public bool hideMM;

    /// <summary>
    /// Static, so shared by every instance: the component destroyed last supplies the values the
    /// next Awake restores. command and allowEmptyEvent are not copied.
    /// </summary>
    private static int actid;
    private static int contid;
    private static string targetNm;
    private static bool is2Ds;
    private static bool hideMMs;
    private static bool hasBackup;

    void backup()
    {
        // Once any instance is destroyed, hasBackup stays true and every later Awake restores.
        hasBackup = true;
        actid = actionId;
        contid = contressId;
        targetNm = target;
        is2Ds = is2D;
        hideMMs = hideMM;
    }

    void restore()
    {
        actionId = actid;
        contressId = contid;
        target = targetNm;
        is2D = is2Ds;
        hideMM = hideMMs;
    }

    void Awake()
    {
        // On Awake the fields are set from the static copies, which replaces the inspector values;
        // before any backup the inspector values are kept.
        if (hasBackup)
        {
            restore();
        }
    }

    void OnDestroy()
    {
        backup();
    }
}

namespace GuideExp.VisitSkeleton
{
    /// <summary>
    /// Declares 26 abstract Visit overloads, so a concrete visitor over Exp must implement all 26.
    /// </summary>
    public abstract class AbstractExpVisitor<R, A> : Absyn.Exp.Visitor<R, A>
    {
        public abstract R Visit(Absyn.ELambda elambda_, A arg);
        public abstract R Visit(Absyn.EOr eor_, A arg);
        public abstract R Visit(Absyn.EAnd eand_, A arg);
        public abstract R Visit(Absyn.EEqual eequal_, A arg);
        public abstract R Visit(Absyn.EInEqual einequal_, A arg);
        public abstract R Visit(Absyn.ELess eless_, A arg);
        public abstract R Visit(Absyn.ELessEq elesseq_, A arg);
        public abstract R Visit(Absyn.EGt egt_, A arg);
        public abstract R Visit(Absyn.EGtEq egteq_, A arg);
        public abstract R Visit(Absyn.EAdd eadd_, A arg);
        public abstract R Visit(Absyn.ESub esub_, A arg);
        public abstract R Visit(Absyn.EMul emul_, A arg);
        public abstract R Visit(Absyn.EDiv ediv_, A arg);
        public abstract R Visit(Absyn.ERemainder eremainder_, A arg);
        public abstract R Visit(Absyn.ENot enot_, A arg);
        public abstract R Visit(Absyn.ENeg eneg_, A arg);
        public abstract R Visit(Absyn.EInt eint_, A arg);
        public abstract R Visit(Absyn.EDouble edouble_, A arg);
        public abstract R Visit(Absyn.EStr estr_, A arg);
        public abstract R Visit(Absyn.EAtom eatom_, A arg);
        public abstract R Visit(Absyn.ECall ecall_, A arg);
        public abstract R Visit(Absyn.EEnum eenum_, A arg);
        public abstract R Visit(Absyn.ETrueLit etruelit_, A arg);
        public abstract R Visit(Absyn.EFalseLit efalselit_, A arg);
        public abstract R Visit(Absyn.EProjList eprojlist_, A arg);
        public abstract R Visit(Absyn.EComplexCall ecomplexcall_, A arg);
    }
    public abstract class AbstractIdentListVisitor<R, A> : Absyn.IdentList.Visitor<R, A>
    {
        public abstract R Visit(Absyn.NilIdentList nilidentlist_, A arg);
        public abstract R Visit(Absyn.OneMoreIdentList onemoreidentlist_, A arg);
    }
    public abstract class AbstractNonEmptyIdentListVisitor<R, A> : Absyn.NonEmptyIdentList.Visitor<R, A>
    {
        public abstract R Visit(Absyn.OneIdentList oneidentlist_, A arg);
        public abstract R Visit(Absyn.ConstIdentList constidentlist_, A arg);
    }
    public abstract class AbstractSelectorListVisitor<R, A> : Absyn.SelectorList.Visitor<R, A>
    {
        public abstract R Visit(Absyn.BasicProjList basicprojlist_, A arg);
        public abstract R Visit(Absyn.ExpProjList expprojlist_, A arg);
        public abstract R Visit(Absyn.ConsProjList consprojlist_, A arg);
    }
    public abstract class AbstractExpListVisitor<R, A> : Absyn.ExpList.Visitor<R, A>
    {
        public abstract R Visit(Absyn.NilExpList nilexplist_, A arg);
        public abstract R Visit(Absyn.OneExpList oneexplist_, A arg);
        public abstract R Visit(Absyn.ConsExpList consexplist_, A arg);
    }
    public abstract class AbstractEnumValueVisitor<R, A> : Absyn.EnumValue.Visitor<R, A>
    {
        public abstract R Visit(Absyn.EnumValue enumvalue_, A arg);
    }
    public abstract class AbstractTrueValueVisitor<R, A> : Absyn.TrueValue.Visitor<R, A>
    {
        public abstract R Visit(Absyn.TrueValue truevalue_, A arg);
    }
    public abstract class AbstractFalseValueVisitor<R, A> : Absyn.FalseValue.Visitor<R, A>
    {
        public abstract R Visit(Absyn.FalseValue falsevalue_, A arg);
    }
}
namespace GuideExp.Absyn
{
    public class TokenBaseType
    {
        /// <summary>
        /// Holds the raw token text; ToString returns it unchanged and EnumValue builds equality
        /// and hashing on it.
        /// </summary>
        private string str;
        public TokenBaseType(string str)
        {
            this.str = str;
        }
        public override string ToString()
        {
            return this.str;
        }
    }
    public class EnumValue : TokenBaseType
    {
        public EnumValue(string str) : base(str) { }
        /// <summary>
        /// Double dispatch: the visitor's Visit(EnumValue, A) overload receives this node and arg,
        /// and its result is returned.
        /// </summary>
        public R Accept<R, A>(EnumValue.Visitor<R, A> visitor, A arg)
        {
            return visitor.Visit(this, arg);
        }
        public override bool Equals(object obj)
        {
            // With no operator declared on these types, this == obj is reference equality; another
            // EnumValue is then compared by text, and any other object falls back to base.Equals.
            if (this == obj)
            {
                return true;
            }
            if (obj is EnumValue)
            {
                return Equals((EnumValue)obj);
            }
            return base.Equals(obj);
        }
        public bool Equals(EnumValue obj)
        {
            if (this == obj)
            {
                return true;
            }
            return ToString().Equals(obj.ToString());
        }

        public override int GetHashCode()
        {
            // Hashing the token text keeps equal EnumValues, such as two built from the same
            // string, with the same hash code.
            return ToString().GetHashCode();
        }
        public interface Visitor<R, A>
        {
            R Visit(EnumValue p, A arg);
        }
    }
}
