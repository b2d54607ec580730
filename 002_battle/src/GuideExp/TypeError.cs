/*
 * Describes the types of the expression language as a small class hierarchy: an abstract TypeRep
 * with one isX test per kind, and sealed subclasses for lazy, object, collection, enumeration,
 * primitive and function types. Each subclass overrides only its own test, so the tests tell the
 * kinds apart without casts. getFunType is the way to reach argument and result types: it throws
 * for every kind but FunTypeRep, which returns itself. Subclass constructors are private and
 * instances come from Create or static fields. LazyTypeRep and PrimitiveTypeRep exist only as
 * shared static instances, so they can be compared by reference.
 */
using System;

 namespace GuideExp
 {

   public class TypeError
   {
     
     String expr, err;

     int column;

     public TypeError()
     {
     }
   }

   public abstract class TypeRep
   {
     protected TypeRep()
     {
     }

     //isX where x is the type(not the class) is very useful.
     public virtual bool isPrimitive()
     {
       return false;
     }
     public virtual bool isEnum()
     {
       return false;
     }
     public virtual bool isFun()
     {
       return false;
     }
     public virtual bool isCollection()
     {
       return false;
     }
     public virtual bool isObj()
     {
       return false;
     }     
     public virtual bool isLazy()
     {
       return false;
     }
     /// <summary>
     /// Callers reach the function parts through this, getting a BadTypeException that names the
     /// offending type when it is not a function type.
     /// </summary>
     public virtual FunTypeRep getFunType()
     {
       throw new BadTypeException(String.Format ("getFunType failed: Not Function Type:{0}",this));
     }
   }

   public sealed class LazyTypeRep : TypeRep
    {
      LazyTypeRep():base(){}
      /// <summary>
      /// The constructor is private and this is the only instance, so isLazy values can be matched
      /// by reference.
      /// </summary>
      public static readonly LazyTypeRep instance = new LazyTypeRep();

      override public String ToString()
      {
	return String.Format("[LazyTypeRep]");
      }
     override public bool isLazy()
      {
	return true;
      }
    }

   public sealed class ObjectTypeRep : TypeRep
   {
     /// <summary>
     /// Holds the CLR type as given; it is not checked here.
     /// </summary>
     public readonly Type objType;
     
     ObjectTypeRep(Type ty ) : base() 
     {
       objType = ty;
     }

     public static ObjectTypeRep Create(Type ty)
     {
       return new ObjectTypeRep(ty);
     }

     override public String ToString()
     {
       return String.Format("[ObjectTypeRep:{0}]",objType);
     }
     override public bool isObj()
    {
      return true;
    }

   }


  public sealed class CollectionTypeRep : TypeRep
  {
    /// <summary>
    /// The element type is kept but left out of ToString, so two collection types print alike.
    /// </summary>
    public readonly TypeRep elemType;
    CollectionTypeRep(TypeRep elemTy) : base()
    {
      elemType = elemTy;
    }
    public static CollectionTypeRep Create(TypeRep elemTy)
    {
      return new CollectionTypeRep(elemTy);
    }

    override public String ToString()
    {
      return String.Format("[CollectionTypeRep]");
    }
    override public bool isCollection()
    {
      return true;
    }

  }

   public sealed class EnumTypeRep : TypeRep
   {
     public readonly Type enumTy;

     EnumTypeRep(Type ty):base()
     {
       // The assert reports in debug builds, and the throw that follows rejects a non-enum type in
       // every build, so enumTy is always an enumeration.
       GameDebug.Assert(ty.IsEnum,"Only enumeration type can be represented as EnumTypeRep, {0}",ty);
       if (!ty.IsEnum)
	 throw new BadTypeException("{0} is not an enmumeration",ty);
       enumTy = ty;
     }

     public static EnumTypeRep Create(Type ty)
     {
       return new EnumTypeRep(ty);
     }

     override public String ToString()
     {
       return String.Format("[EnumTypeRep:{0}]",enumTy);
     }

     override public bool isEnum()
     {
       return true;
     }
   }

  public sealed class PrimitiveTypeRep : TypeRep
  {
    /// <summary>
    /// TypeCode.Empty stands for void; the other codes match their CLR types.
    /// </summary>
    public readonly TypeCode ty;

    PrimitiveTypeRep(TypeCode t) : base()
    {
      ty = t;
    }
    /// <summary>
    /// Only these five instances can exist because the constructor is private, so a primitive type
    /// can be matched by reference, for example against intTypeRep.
    /// </summary>
    public static readonly PrimitiveTypeRep intTypeRep 
      = new PrimitiveTypeRep(TypeCode.Int32);
    public static readonly PrimitiveTypeRep doubleTypeRep
      = new PrimitiveTypeRep(TypeCode.Double);
    public static readonly PrimitiveTypeRep boolTypeRep
      = new PrimitiveTypeRep(TypeCode.Boolean);
    public static readonly PrimitiveTypeRep stringTypeRep
      = new PrimitiveTypeRep(TypeCode.String);
    public static readonly PrimitiveTypeRep voidTypeRep
      = new PrimitiveTypeRep(TypeCode.Empty);
    
    override public String ToString()
    {
      return String.Format("[PrimitiveTypeRep:{0}]", ty);
    } 
    override public bool isPrimitive()
    {
      return true;
    }
  }

   public sealed class FunTypeRep : TypeRep
   {

     public readonly TypeRep argType, resultType;
     /// <summary>
     /// Built by the parameterless constructor, so argType and resultType are both null and it
     /// prints as "[FunTypeRep:=&gt;]".
     /// </summary>
     public static readonly FunTypeRep empty = new FunTypeRep();
     private FunTypeRep() 
     {
     }

     private FunTypeRep(TypeRep argt, TypeRep result) 
     {
       argType = argt;
       resultType = result;
     }

     //empty type can NOT be used to create
     public static FunTypeRep Create(TypeRep argt, TypeRep result)
     {
       // A curried type with several arguments nests results, for example int to bool to string as
       // Create(int, Create(bool, string)).
       return new FunTypeRep(argt, result);
     }

     override public FunTypeRep getFunType()
     {
       return this;
     }
     override public String ToString()
     {
       return String.Format("[FunTypeRep:{0}=>{1}]", argType, resultType);
     }
     override public bool isFun()
    {
      return true;
    }

   }

}
