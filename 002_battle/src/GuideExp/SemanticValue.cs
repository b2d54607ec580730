/*
 * Models runtime values of the Guide expression language as wrappers over ints, doubles, bools,
 * strings, enums, collections, host objects, curried functions, a unit singleton and deferred
 * thunks. Create picks the wrapper for a host object by its runtime type. The base class's typed
 * accessors throw BadTypeException, and subclasses override only the kinds they hold. The
 * operators and implicit conversions read operands through those accessors. They use integer
 * arithmetic only when both operands report the int type rep, and go through double otherwise.
 * VLazy runs a thunk against a captured environment on demand and forwards accessors to the cached
 * result.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;

namespace GuideExp {
	/// <summary>
	/// semantic value for Guide expression language
	/// bridge across F# and C#
	/// </summary>
	public abstract class SemanticValue : IEquatable<SemanticValue> {

		/// <summary>
		/// get the semantic type representation of the current value
		/// </summary>
		public abstract TypeRep getTypeRep ();

		/// <summary>
		/// check whether two values are value equivalence
		/// </summary>
		public abstract bool Equals(SemanticValue obj);

		protected SemanticValue() {}

		/// <summary>
		/// Enums are checked first because an enum's TypeCode is that of its underlying integer, so
		/// an int-backed enum would otherwise become a VInt. Only Int16, UInt16 and Int32 become
		/// VInt; Int64, UInt32, Byte, SByte, Char, Decimal and the remaining codes fall through to
		/// VObject and keep the host value. Float widens to VDouble, e.g. 1.5f gives VDouble(1.5).
		/// A null argument trips the assert, and data.GetType() on null throws
		/// NullReferenceException.
		/// </summary>
		public static SemanticValue Create(object data) {
		    GameDebug.Assert(data != null, "Can not create Semantic Value from null object");
		    var type = data.GetType();
		    if (type.IsEnum) {
		        return VEnum.Create(EnumTypeRep.Create(type), data);
		    }
		    var code = Type.GetTypeCode(type);
		    switch (code) {
		        case TypeCode.Boolean:
		            var bv = (bool) data;
		            return VBool.Create(bv);
		        case TypeCode.Single:
		        case TypeCode.Double:
		            var rv = Convert.ToDouble(data);
		            return VDouble.Create(rv);
		        case TypeCode.Int16:
		        case TypeCode.UInt16:
		        case TypeCode.Int32:
		            var iv = Convert.ToInt32(data);
		            return VInt.Create(iv);
		        case TypeCode.String:
		            var sv = (string) data;
		            return VString.Create(sv);
		        case TypeCode.Int64:
		        case TypeCode.Byte:
		        case TypeCode.SByte:
		        case TypeCode.UInt32:
		        case TypeCode.UInt64:
		        case TypeCode.Char:
		        case TypeCode.DBNull:
		        case TypeCode.DateTime:
		        case TypeCode.Decimal:
		        case TypeCode.Empty:
		        case TypeCode.Object:
		        default:
		            return VObject.Create(ObjectTypeRep.Create(type), data);
		    }
		}

        /// <summary>
        /// Each base accessor throws BadTypeException; a subclass overrides only the kinds it
        /// holds, e.g. VInt overrides getInt and getDouble so an int widens to double, while
        /// VDouble has no getInt so a double never narrows to int.
        /// </summary>
        public virtual T GetValueType<T>() where T :struct {
		    throw new BadTypeException("can not cast to type:{0}", typeof(T));
		}

        public virtual T GetReferenceType<T>() where T : class {
          throw new BadTypeException("can not cast to type:{0}", typeof(T));
        }

		public virtual int getInt() {
		    throw new BadTypeException(this, PrimitiveTypeRep.intTypeRep);
		}

		public virtual bool getBool() {
		    throw new BadTypeException(this, PrimitiveTypeRep.boolTypeRep);
		}

		public virtual double getDouble() {
		    throw new BadTypeException(this, PrimitiveTypeRep.doubleTypeRep);
		}

		public virtual string getString() {
		    throw new BadTypeException(this, PrimitiveTypeRep.stringTypeRep);
		}

		public virtual Func<SemanticValue, SemanticValue> getFun() {
		    throw new BadTypeException("{0} can not cast to function type", this);
		}

		public virtual object getEnumValue () {
			throw new BadTypeException ("{0} can not cast to enumeration type", this);
		}

		public virtual object getCollection () {
			throw new BadTypeException ("{0} can not cast to Collection type", this);
		}

		public virtual object getObj () {
		    throw new BadTypeException("{0} can not cast to Object type", this);
		}

		/// <summary>
		/// Non-lazy values are already evaluated, so getValue and ForceDeepEval return the
		/// receiver; VLazy overrides both to run its thunk.
		/// </summary>
		public virtual SemanticValue getValue () {
			return this;
		}

		public virtual SemanticValue ForceDeepEval() {
		    return this;
		}

		/// <summary>
		/// VFun, VObject and VLazy supply the overrides for apply and project; every other value
		/// throws here.
		/// </summary>
		public virtual SemanticValue apply (object env, IEnumerable<FP.Lazy<Func<object, SemanticValue>>>  arglist)  {
		    throw new BadTypeException("Can not apply non-function semantic value:{0}", this);
		}

		public virtual SemanticValue project(object env, string methodName) {
		    throw new BadTypeException("Can not project function: {0}.{1}", this, methodName);
		}

		public virtual int Length() {
		    throw new BadTypeException("Can not apply Length to non-collection: {0}", this);
		}

		public virtual void ForEach (Action<object> act, Action emptyAct) {
		    throw new BadTypeException("Can not apply ForEach to non-collection: {0}", this);
		}

		/// <summary>
		/// These predicates read the type rep, so a VLazy answers from LazyTypeRep, not from the
		/// value it wraps.
		/// </summary>
		public bool isPrimitive() {
			return getTypeRep ().isPrimitive ();
		}

		public bool isEnum() {
			return getTypeRep ().isEnum ();
		}

		public bool isFun() {
			return getTypeRep ().isFun ();
		}

		public bool isCollection() {
			return getTypeRep ().isCollection ();
		}

		public bool isObj() {
			return getTypeRep ().isObj ();
		}

		public bool isLazy() {
			return getTypeRep ().isLazy ();
		}

		/// <summary>
		/// Routes through operator ==, which calls the typed Equals, so VInt(2) does not equal
		/// VDouble(2.0) even though arithmetic mixes them freely.
		/// </summary>
		public override bool Equals(object obj) {
			var v = obj as SemanticValue;
			return v != null && v == this;
		}

		/// <summary>
		/// Integer comparison happens only when both operands report the int type rep, and every
		/// other pair goes through getDouble. For example, VInt(3) &gt;= VDouble(2.5) compares 3.0
		/// with 2.5, and a string operand throws BadTypeException. A VLazy wrapping an int reports
		/// the lazy rep, so it also takes the double path, which still works because VLazy forwards
		/// getDouble.
		/// </summary>
		public static bool operator >= (SemanticValue a, SemanticValue b) {
			if (a.getTypeRep () == PrimitiveTypeRep.intTypeRep && b.getTypeRep () == PrimitiveTypeRep.intTypeRep) {
				return ((int)a) >= ((int)b);
			}
			return (double)a >= (double)b;
		}

		public static bool operator <= (SemanticValue a, SemanticValue b) {
			if (a.getTypeRep () == PrimitiveTypeRep.intTypeRep && b.getTypeRep () == PrimitiveTypeRep.intTypeRep) {
				return ((int)a) <= ((int)b);
			}
			return (double)a <= (double)b;
		}

		public static bool operator > (SemanticValue a, SemanticValue b) {
			if (a.getTypeRep () == PrimitiveTypeRep.intTypeRep && b.getTypeRep () == PrimitiveTypeRep.intTypeRep) {
				return ((int)a) > ((int)b);
			}
			return (double)a > (double)b;
		}

		public static bool operator < (SemanticValue a, SemanticValue b) {
			if (a.getTypeRep () == PrimitiveTypeRep.intTypeRep && b.getTypeRep () == PrimitiveTypeRep.intTypeRep) {
				return ((int)a) < ((int)b);
			}
			return (double)a < (double)b;
		}

		/// <summary>
		/// Two ints use C# integer remainder, so 7 % 2 gives VInt(1) and a zero divisor throws
		/// DivideByZeroException; mixed or double operands give a VDouble.
		/// </summary>
		public static SemanticValue operator % (SemanticValue a, SemanticValue b) {
			if (a.getTypeRep () == PrimitiveTypeRep.intTypeRep && b.getTypeRep () == PrimitiveTypeRep.intTypeRep) {
				return (SemanticValue)(((int)a) % ((int)b));
			}
			return (SemanticValue)((double)a % (double)b);
		}

		/// <summary>
		/// Int by int truncates toward zero, e.g. 7 / 2 gives VInt(3) and -7 / 2 gives VInt(-3); an
		/// int zero divisor throws DivideByZeroException, while a double zero divisor yields
		/// infinity or NaN.
		/// </summary>
		public static SemanticValue operator / (SemanticValue a, SemanticValue b) {
			if (a.getTypeRep () == PrimitiveTypeRep.intTypeRep && b.getTypeRep () == PrimitiveTypeRep.intTypeRep) {
				return (SemanticValue)(((int)a) / ((int)b));
			}
			return (SemanticValue)((double)a / (double)b);
		}

		/// <summary>
		/// Int products wrap on overflow unless compiled in a checked context.
		/// </summary>
		public static SemanticValue operator * (SemanticValue a, SemanticValue b) {
			if (a.getTypeRep () == PrimitiveTypeRep.intTypeRep && b.getTypeRep () == PrimitiveTypeRep.intTypeRep) {
				return (SemanticValue)(((int)a) * ((int)b));
			}
			return (SemanticValue)((double)a * (double)b);
		}

		/// <summary>
		/// Concatenation needs both sides to be strings, so VString("a") + VInt(1) falls to the
		/// double path and throws BadTypeException, because VString has no getDouble. Two ints stay
		/// VInt, so 2 + 3 gives VInt(5), while 2 + 0.5 gives VDouble(2.5).
		/// </summary>
		public static SemanticValue operator + (SemanticValue a, SemanticValue b) {
			if (a.getTypeRep () == PrimitiveTypeRep.intTypeRep && b.getTypeRep () == PrimitiveTypeRep.intTypeRep) {
				return (SemanticValue)(((int)a) + ((int)b));
			}
			if (a.getTypeRep () == PrimitiveTypeRep.stringTypeRep && b.getTypeRep () == PrimitiveTypeRep.stringTypeRep) {
				return (SemanticValue)(((string)a) + ((string)b));
			}
			return (SemanticValue)((double)a + (double)b);
		}

		public static SemanticValue operator - (SemanticValue a, SemanticValue b) {
			if (a.getTypeRep () == PrimitiveTypeRep.intTypeRep && b.getTypeRep () == PrimitiveTypeRep.intTypeRep) {
				return (SemanticValue)(((int)a) - ((int)b));
			}
			return (SemanticValue)((double)a - (double)b);
		}

		/// <summary>
		/// Both operands are converted to bool before combining, so a non-bool right side throws
		/// even when the left side alone would decide the result.
		/// </summary>
		public static SemanticValue operator | (SemanticValue a, SemanticValue b) {
			bool _a = (bool)a;
			bool _b = (bool)b;
			return (SemanticValue)(_a || _b);
		}

		public static SemanticValue operator & (SemanticValue a, SemanticValue b) {
			bool _a = (bool)a;
			bool _b = (bool)b;
			return (SemanticValue)(_a && _b);
		}

		public static SemanticValue operator ! (SemanticValue a) {
			bool _a = (bool)a;
			return (SemanticValue)(!_a);
		}

		/// <summary>
		/// Ints stay VInt; anything else goes through getDouble, so negating a lazy int gives a
		/// VDouble.
		/// </summary>
		public static SemanticValue operator - (SemanticValue a) {
			if (a.getTypeRep () == PrimitiveTypeRep.intTypeRep) {
				var _a = (int)a;
				return (SemanticValue)(-_a);
			}
			var _na = (double)a;
			return (SemanticValue)(-_na);
		}

		/// <summary>
		/// The casts to object keep the null checks from re-entering this operator. Two nulls are
		/// equal and a null left side is unequal to anything else. Otherwise a's typed Equals
		/// decides, and each subclass shown here returns false for a null right side.
		/// </summary>
		public static bool operator == (SemanticValue a, SemanticValue b) {
			if ((object)a == null && (object)b == null) {
				return true;
			}
			if ((object)a == null) {
				return false;
			}
			return ((IEquatable<SemanticValue>)a).Equals (b);
		}

		public static bool operator != (SemanticValue a, SemanticValue b) {
			return !(a == b);
		}

		/// <summary>
		/// Conversions out throw BadTypeException on a kind mismatch and NullReferenceException on
		/// a null reference; conversions in allocate a new wrapper on each call.
		/// </summary>
		public static implicit operator int(SemanticValue value) {
			return value.getInt ();
		}

		public static implicit operator bool(SemanticValue value) {
			return value.getBool ();
		}

		public static implicit operator double(SemanticValue value) {
			return value.getDouble ();
		}

		public static implicit operator string(SemanticValue value) {
			return value.getString ();
		}

		public static implicit operator SemanticValue(int value) {
			return VInt.Create(value);
		}

		public static implicit operator SemanticValue(bool value) {
			return VBool.Create(value);
		}

		public static implicit operator SemanticValue(double value) {
			return VDouble.Create(value);
		}

		public static implicit operator SemanticValue(string value) {
			return VString.Create (value);
		}
	}

	/// <summary>
	/// The first constructor passes msg to string.Format, so its placeholders must match args; the
	/// second names the value's type rep and the target type.
	/// </summary>
	public class BadTypeException: Exception {
		public BadTypeException (string msg, params object[] args) :
		base (string.Format (msg, args)) {}
		public BadTypeException (SemanticValue v, TypeRep targetType) :
		base (string.Format ("SemanticValue type cast error: " + 
		                     "Can not cast from {0} to {1}", v.getTypeRep (), targetType)) {}
	}

	/// <summary>
	/// One shared instance, also passed as the argument when a VFun is applied to an empty list;
	/// every VUnit equals every other and hashes to 0.
	/// </summary>
	public sealed class VUnit: SemanticValue {
		private VUnit ()  {}

		private static VUnit instance = new VUnit();

		public static VUnit Create() {
			return instance;
		}

		public override TypeRep getTypeRep () {
			return PrimitiveTypeRep.voidTypeRep;
		}

		public override bool Equals(SemanticValue obj) {
			var v = obj as VUnit;
			return v != null;
		}

		public override int GetHashCode() {
			return 0;
		}

		public override string ToString() {
			return "VUnit";
		}
	}

	public sealed class VInt: SemanticValue {

		private readonly int v;

		private VInt(int v){
			this.v = v;
		}

		public static VInt Create(int v) {
			return new VInt (v);
		}

		public override int getInt () {
			return v;
		}

		/// <summary>
		/// Lets an int be read wherever a double is expected, which the mixed arithmetic operators
		/// rely on.
		/// </summary>
		public override double getDouble () {
			return v;
		}

		public override TypeRep getTypeRep () {
			return PrimitiveTypeRep.intTypeRep;
		}

		public override bool Equals(SemanticValue obj) {
			var v = obj as VInt;
			return v != null && v.v == this.v;
		}

		public override int GetHashCode() {
			return v.GetHashCode();
		}

		public override string ToString() {
			return string.Format ("{0}", v);
		}
	}

	public sealed class VBool: SemanticValue {
		private readonly bool v;

		private VBool(bool v) {
			this.v = v;
		}

		public static VBool Create(bool v) {
			return new VBool (v);
		}

		public override bool getBool () {
			return v;
		}

		public override TypeRep getTypeRep () {
			return PrimitiveTypeRep.boolTypeRep;
		}

		public override bool Equals(SemanticValue obj) {
			var v = obj as VBool;
			return v != null && v.v == this.v;
		}
		
		public override int GetHashCode() {
			return v.GetHashCode();
		}

		public override string ToString() {
			return string.Format ("{0}", v);
		}
	}

	public sealed class VDouble: SemanticValue {
		private readonly double v;

		private VDouble(double v) {
			this.v = v;
		}

		public static VDouble Create(double v) {
			return new VDouble (v);
		}

		public override double getDouble () {
			return v;
		}

		public override TypeRep getTypeRep () {
			return PrimitiveTypeRep.doubleTypeRep;
		}

		/// <summary>
		/// Uses double ==, so a VDouble holding NaN is unequal to itself.
		/// </summary>
		public override bool Equals(SemanticValue obj) {
			var v = obj as VDouble;
			return v != null && v.v == this.v;
		}
		
		public override int GetHashCode() {
			return v.GetHashCode();
		}

		public override string ToString() {
			return string.Format ("{0}", v);
		}
	}

	public sealed class VString: SemanticValue {
		private readonly string v;

		private VString(string v) {
			this.v = v;
		}

		public static VString Create(string v) {
			return new VString (v);
		}

		public override string getString () {
			return v;
		}

		public override TypeRep getTypeRep () {
			return PrimitiveTypeRep.stringTypeRep;
		}

		/// <summary>
		/// String == compares contents, not references.
		/// </summary>
		public override bool Equals(SemanticValue obj) {
			var v = obj as VString;
			return v != null && v.v == this.v;
		}
		
		public override int GetHashCode() {
			return v.GetHashCode();
		}

		public override string ToString() {
			return string.Format ("{0}", v);
		}
	}

	public sealed partial class VFun: SemanticValue {
		/// <summary>
		/// Its argType tells apply whether arguments are passed lazily.
		/// </summary>
		private readonly FunTypeRep semType;

		/// <summary>
		/// Takes one argument; a multi-argument function is curried, each call returning another
		/// VFun until the last.
		/// </summary>
		private readonly Func<SemanticValue, SemanticValue> code;

		private VFun (FunTypeRep type, Func<SemanticValue, SemanticValue> funCode) {
			semType = type;
			code = funCode;
		}

		public static VFun Create(FunTypeRep type, Func<SemanticValue, SemanticValue> funCode) {
			return new VFun (type, funCode);
		}

		public override TypeRep getTypeRep () {
			return semType;
		}

		public override Func<SemanticValue, SemanticValue> getFun() {
			return code;
		}

		/// <summary>
		/// Applies arguments one at a time. A lazy parameter type wraps each argument in an
		/// unevaluated VLazy; otherwise the argument is evaluated against env immediately. A
		/// function result becomes the next callee, together with its own type rep. After a
		/// non-function result, the remaining arguments are only counted. E.g. an
		/// int-&gt;int-&gt;int function given [1, 2, 3] returns the second call's int and logs one
		/// unapplied argument; given [1] it returns the partial VFun and logs that it is not fully
		/// applied.
		/// </summary>
		public override SemanticValue apply(object env, IEnumerable<FP.Lazy<Func<object, SemanticValue>>> arglist) {
			SemanticValue result = null;
			bool innerIterate = true;
			var thisFun = code;
			var thisSem = semType;
			var argCount = 0;
			var totalCount = 0;
			foreach (var x in arglist) {
				++totalCount;
				if (innerIterate) {
				    if (thisSem.argType.isLazy())
				    {
				        var lazyEval = VLazy.Create(x, env);
				        result = thisFun(lazyEval);
				    }
				    else
				    {
				        var arg = x.Value(env);
				        result = thisFun(arg);
				    }

				    if (!result.isFun()) {
						innerIterate  = false;
					} else {
						thisFun = result.getFun();
						thisSem = result.getTypeRep().getFunType();
					}
				} else {
				    ++argCount;
				}
			}

			// An empty list still invokes the code once, with the unit value; if that yields
			// another function, it is returned and the not-fully-applied warning fires.
			if (totalCount == 0) {
				result = thisFun(VUnit.Create());
				if (!result.isFun()) {
					innerIterate = false;
				} else {
					thisFun = result.getFun();
				}
			}

			// Only warnings: surplus arguments are dropped and a partial function is still
			// returned.
			if (argCount != 0) {
			    GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING, "{0} argument(s) not apply", argCount);
			}
			else if (innerIterate) {
			    GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING, 
			        "function is not fully applied:{0}", this);
			}
			return result;
		}

		public override int GetHashCode() {
		    return 37*semType.GetHashCode() + code.GetHashCode();
		}

		public override string ToString() {
			return string.Format ("{0}:{1}", semType, code);
		}
	}

	public sealed class VEnum: SemanticValue {
		private readonly object data;
		private readonly EnumTypeRep semType;

		/// <summary>
		/// Computed by EnumerationHelper from the value; Equals compares the enum type and this
		/// index rather than the boxed data.
		/// </summary>
		private readonly int index;

		private VEnum(EnumTypeRep ty, object v) {
			// Enum.IsDefined reports false for combined flag values and out-of-range casts, so
			// those trip the second assert.
			GameDebug.Assert(ty.enumTy.IsEnum, "{0} is not an enumeration type", ty.enumTy);
			GameDebug.Assert(Enum.IsDefined(ty.enumTy, v), 
                "{0} is not of enumeration type {1}", v, ty.enumTy);
			this.index = EnumerationHelper.IntEnumHelper.getIndex (ty.enumTy, v);
			semType = ty;
			data = v;
		}

		public static VEnum Create(EnumTypeRep ty, object v) {
			return new VEnum (ty, v);
		}

		public override object getEnumValue () {
			return data;
		}

		public override TypeRep getTypeRep () {
			return semType;
		}

		public override bool Equals(SemanticValue obj) {
			var v = obj as VEnum;
			return v != null && v.semType.enumTy == semType.enumTy && v.index == index;
		}

		public override int GetHashCode() {
			return data.GetHashCode();
		}

		public override string ToString() {
			return string.Format ("{0}", data);
		}
	}

	public sealed class VCollection: SemanticValue {
		private readonly CollectionTypeRep semType;
		private readonly object data;

		private VCollection (CollectionTypeRep ty, object d) {
			GameDebug.Assert(d != null, 
                "illegal argument: Collection is null");
			this.semType = ty;
			data = d;
		}

		public static VCollection Create(CollectionTypeRep ty, object d) {
			return new VCollection (ty, d);
		}

		public override object getCollection () {
			return data;
		}

		public override int Length () {
			throw new BadTypeException ("Can not apply Length to non-collection: {0}", this);
		}

		public override void ForEach (Action<object> act, Action emptyAct) {
			throw new BadTypeException ("Can not apply ForEach to non-collection: {0}", this);
		}

		public override TypeRep getTypeRep () {
			return semType;
		}

		/// <summary>
		/// Reference identity of the wrapped collection, so two distinct lists with equal contents
		/// are unequal.
		/// </summary>
		public override bool Equals(SemanticValue obj) {
			var v = obj as VCollection;
			return v != null && v.data == data;
		}

		public override int GetHashCode() {
			return data.GetHashCode();
		}

		public override string ToString() {
			return string.Format ("{0}", data);
		}
	}

	public sealed class VObject: SemanticValue {
		private readonly ObjectTypeRep semType;
		private readonly object data;

		private VObject (ObjectTypeRep ty, object d) {
			GameDebug.Assert(d != null, 
                "illegal argument: object is null");
			this.semType = ty;
			data = d;
		}

		public static VObject Create(ObjectTypeRep ty, object d) {
			return new VObject (ty, d);
		}

		public override object getObj () {
			return data;
		}

		public override TypeRep getTypeRep () {
			return semType;
		}

		/// <summary>
		/// Looks up a public instance property by name on the runtime type and wraps its value with
		/// Create, so an int property yields VInt and a nested object yields VObject. A missing
		/// property trips the assert and yields null. A property whose value is null reaches
		/// Create, where GetType throws NullReferenceException.
		/// </summary>
		public override SemanticValue project(object env, string methodName) {
		    var cls = data.GetType();
		    var prop = cls.GetProperty(methodName,
		        BindingFlags.Instance | BindingFlags.Public); 
			GameDebug.Assert(prop != null, 
                "selector {0} not found in object {1}", methodName, data);
			if (prop != null) {
				var result = prop.GetValue (data, null);
			    return Create(result);
			}
			return null;
		}

		/// <summary>
		/// Reference identity of the host object, as in VCollection.
		/// </summary>
		public override bool Equals(SemanticValue obj) {
			var v = obj as VObject;
			return v != null && v.data == data;
		}

		public override int GetHashCode() {
			return data.GetHashCode();
		}

		public override string ToString() {
			return string.Format ("{0}", data);
		}
	}

    public sealed class VLazy : SemanticValue
    {
        /// <summary>
        /// Evaluated against env on first demand; value holds the result so later reads skip the
        /// thunk.
        /// </summary>
        private readonly FP.Lazy<Func<object, SemanticValue>> data;
        private readonly object env;
        private SemanticValue value;

        private VLazy(FP.Lazy<Func<object, SemanticValue>> d, object env)
        {
            GameDebug.Assert(d != null,
                "illegal argument: object is null");
            this.data = d;
            this.env = env;
        }

        /// <summary>
        /// Each accessor forces the thunk and forwards, so a VLazy reads as whatever it wraps even
        /// though getTypeRep reports the lazy type.
        /// </summary>
        public override T GetValueType<T>()
        {
            return getValue().GetValueType<T>();
        }

        public override T GetReferenceType<T>()
        {
            return getValue().GetReferenceType<T>();
        }

        public override int getInt()
        {
            return getValue().getInt();
        }

        public override bool getBool()
        {
            return getValue().getBool();
        }

        public override double getDouble()
        {
            return getValue().getDouble();
        }

        public override string getString()
        {
            return getValue().getString();
        }

        public override Func<SemanticValue, SemanticValue> getFun()
        {
            return getValue().getFun();
        }

        public override object getEnumValue()
        {
            return getValue().getEnumValue();
        }

        public override object getCollection()
        {
            return getValue().getCollection();
        }

        public override object getObj()
        {
            return getValue().getObj();
        }

        public override SemanticValue apply(object env, IEnumerable<FP.Lazy<Func<object, SemanticValue>>> arglist)
        {
            return getValue().apply(env, arglist);
        }

        public override SemanticValue project(object env, string methodName)
        {
            return getValue().project(env, methodName);
        }

        public override int Length()
        {
            return getValue().Length();
        }

        public override void ForEach(Action<object> act, Action emptyAct)
        {
            getValue().ForEach(act, emptyAct);
        }

        public static VLazy Create(FP.Lazy<Func<object, SemanticValue>> d, object env)
        {
            return new VLazy(d, env);
        }

        public override TypeRep getTypeRep()
        {
            return LazyTypeRep.instance;
        }

        /// <summary>
        /// Evaluates once and caches; because the cache test is value == null, a thunk returning
        /// null runs again on every call. Null comes back for a null data, which the constructor
        /// asserts against.
        /// </summary>
        public override SemanticValue getValue()
        {
            if (data != null)
            {
                if (value == null)
                {
                    value = data.Value(env);
                }
                return value;
            }
            return null;
        }

        /// <summary>
        /// getValue may yield another VLazy, so this keeps unwrapping; a thunk returning a VLazy
        /// that wraps VInt(1) yields VInt(1) after two getValue calls.
        /// </summary>
        public override SemanticValue ForceDeepEval()
        {
            var v = getValue();
            while (v.isLazy())
            {
                v = v.getValue();
            }
            return v;
        }

        /// <summary>
        /// Equal only to a VLazy with the same thunk; nothing is forced, so a VLazy never equals
        /// the plain value it would produce.
        /// </summary>
        public override bool Equals(SemanticValue obj)
        {
            var v = obj as VLazy;
            return (v != null && v.data == data);
        }

        public override int GetHashCode()
        {
            return data.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("{0}", data);
        }
    }
}
