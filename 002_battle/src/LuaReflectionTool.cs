/*
 * Every public entry point takes one path: the type name is resolved through the cached GetType
 * lookup, and the member is found by exact parameter types, by argument count or by overload
 * index. ConvertArgs and ConvertParams then turn each value into its named type and then into the
 * parameter's type, before MethodInfo.Invoke or ConstructorInfo.Invoke runs. Static calls pass a
 * null target. Whether the target is null also picks the binding flags, so a null object always
 * searches static members. The only shared state is the type cache of the one lazily made
 * instance, which only grows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using LuaInterface;

/// <summary>
/// Lets Lua reach C# members that have no wrapper, by name through reflection.
/// Types are named by full name ("Namespace.Class", "Outer+Inner") and looked up in every loaded
/// assembly. Arguments come from Lua with their C# type names beside them (argTypes): each value is
/// converted to its named type (Lua numbers arrive as double), and the names pick the overload.
/// The "Overload" forms pick the method instead by its index among the methods of that name, in
/// declaration order. A static "instance" is a static property (isProperty) or field of its type.
/// </summary>
public class LuaReflectionTool
{
    /// <summary>
    /// Static lookups see public and nonpublic members of the type itself; FlattenHierarchy adds
    /// the public and protected static members of its base classes.
    /// </summary>
    private const BindingFlags StaticFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.FlattenHierarchy;
    /// <summary>
    /// Instance lookups with these flags also return inherited public and protected members, but
    /// not private members declared in a base class.
    /// </summary>
    private const BindingFlags InstanceFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

    /// <summary>
    /// Created on the first read of Instance and reused after that, so every caller shares one type
    /// cache.
    /// </summary>
    private static LuaReflectionTool _instance;
    public static LuaReflectionTool Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LuaReflectionTool();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Keyed by the exact string passed in, so two spellings of one type get two entries. Only
    /// found types are stored, so a missing name is searched again on every call.
    /// </summary>
    private readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

    public object CallStaticMethod(string typeName, string methodName, object[] args, string[] argTypes)
    {
        // The names in argTypes both pick the overload in FindMethod and convert the arguments in
        // Invoke, so they must match the parameter types exactly. With no names, the method is
        // picked by argument count alone.
        return Invoke(FindMethod(GetType(typeName), methodName, StaticFlags, argTypes, args, null), null, args, argTypes);
    }

    public object CallStaticMethodOverload(string typeName, string methodName, int overloadIndex, object[] args, string[] argTypes)
    {
        // false keeps generic method definitions out of the count, so overloadIndex counts only
        // the non-generic methods of that name.
        return Invoke(FindOverload(GetType(typeName), methodName, StaticFlags, overloadIndex, false), null, args, argTypes);
    }

    public object CallInstanceMethod(string typeName, string instanceName, string methodName, bool isProperty, object[] args, string[] argTypes)
    {
        // null is passed as obj, so ReadMember uses the static flags and reads a static member of
        // the named type.
        object target = ReadMember(GetType(typeName), null, instanceName, isProperty);
        // typeName is null, so the method is looked up on the runtime type of the value read,
        // which may be a subclass of the member's declared type. A null value makes TargetType
        // throw ArgumentNullException.
        return CallObjectMethod(target, null, methodName, args, argTypes);
    }

    public object CallInstanceMethodOverload(string typeName, string instanceName, string methodName, int overloadIndex, bool isProperty, object[] args, string[] argTypes)
    {
        object target = ReadMember(GetType(typeName), null, instanceName, isProperty);
        return CallObjectMethodOverLoad(target, null, methodName, overloadIndex, args, argTypes);
    }

    /// <summary>typeName names the type that declares the method; empty means the object's own type.</summary>
    public object CallObjectMethod(object obj, string typeName, string methodName, object[] args, string[] argTypes)
    {
        // Naming the declaring type reaches private methods of a base class, which a lookup on the
        // runtime type does not return.
        Type type = TargetType(obj, typeName);
        // A null obj switches MemberFlags to static lookup, so with a typeName this also calls
        // static methods.
        return Invoke(FindMethod(type, methodName, MemberFlags(obj), argTypes, args, null), obj, args, argTypes);
    }

    public object CallObjectMethodOverLoad(object obj, string typeName, string methodName, int overloadIndex, object[] args, string[] argTypes)
    {
        return CallObjectMethodByType(obj, TargetType(obj, typeName), methodName, overloadIndex, args, argTypes);
    }

    public object CallInstanceGenericMethod(object obj, string typeName, string methodName, object[] args, string[] argTypes, string[] genericTypes)
    {
        Type type = TargetType(obj, typeName);
        // Each generic candidate is closed over genericTypes before its parameters are compared,
        // so argTypes must name the types after substitution. For example, a parameter T with
        // genericTypes {"System.Int32"} needs "System.Int32".
        MethodInfo method = FindMethod(type, methodName, MemberFlags(obj), argTypes, args, genericTypes);
        return Invoke(method, obj, args, argTypes);
    }

    public object CallInstanceGenericMethodOverload(object obj, string typeName, string methodName, int overloadIndex, object[] args, string[] argTypes, string[] genericTypes)
    {
        // true counts only generic method definitions; the chosen one is closed afterwards, and a
        // wrong number of type arguments makes MakeGenericMethod throw.
        MethodInfo method = FindOverload(TargetType(obj, typeName), methodName, MemberFlags(obj), overloadIndex, true);
        return Invoke(method.MakeGenericMethod(GetTypes(genericTypes)), obj, args, argTypes);
    }

    public object CallStaticGenericMethod(string typeName, string methodName, object[] args, string[] argTypes, string[] genericTypes)
    {
        MethodInfo method = FindMethod(GetType(typeName), methodName, StaticFlags, argTypes, args, genericTypes);
        return Invoke(method, null, args, argTypes);
    }

    public object CallStaticGenericMethodOverload(string typeName, string methodName, int overloadIndex, object[] args, string[] argTypes, string[] genericTypes)
    {
        MethodInfo method = FindOverload(GetType(typeName), methodName, StaticFlags, overloadIndex, true);
        return Invoke(method.MakeGenericMethod(GetTypes(genericTypes)), null, args, argTypes);
    }

    public object CallObjectMethodByType(object obj, Type type, string methodName, int overloadIndex, object[] args, string[] argTypes)
    {
        // The Type is given directly, so no name lookup or cache entry is involved.
        return Invoke(FindOverload(type, methodName, MemberFlags(obj), overloadIndex, false), obj, args, argTypes);
    }

    /// <summary>The object held by the static property or field instanceName of the type.</summary>
    public object GetInstance(string typeName, string instanceName)
    {
        Type type = GetType(typeName);
        // Unlike ReadMember, this tries a property first and falls back to a field, so the caller
        // need not say which kind the member is.
        PropertyInfo property = type.GetProperty(instanceName, StaticFlags);
        if (property != null)
        {
            return property.GetValue(null, null);
        }
        // false makes ReadMember look for a static field; MissingFieldException follows when
        // neither a property nor a field exists.
        return ReadMember(type, null, instanceName, false);
    }

    /// <summary>resultType, when given, names the type the value is converted to before it goes to Lua.</summary>
    public object GetStaticObject(string typeName, string memberName, bool isProperty, string resultType)
    {
        // The value is converted only when resultType names a type; an empty name returns it
        // unchanged.
        return ConvertTo(ReadMember(GetType(typeName), null, memberName, isProperty), resultType);
    }

    public object GetObjectProperty(object obj, string typeName, string memberName, bool isProperty, string resultType)
    {
        // A null obj together with a typeName reads a static member instead of an instance one.
        return ConvertTo(ReadMember(TargetType(obj, typeName), obj, memberName, isProperty), resultType);
    }

    public object CreateObjectWithParm(string typeName, object[] args, string[] argTypes)
    {
        return CreateObjectByTypeWithParm(GetType(typeName), args, argTypes);
    }

    public object CreateObject(string typeName)
    {
        return CreateObjectByType(GetType(typeName));
    }

    public object CreateObjectByTypeWithParm(Type type, object[] args, string[] argTypes)
    {
        object[] values = ConvertArgs(args, argTypes);
        // Without argTypes the constructor is chosen by the runtime types of the values, with a
        // null value matched as object. An unnamed number therefore binds only to a constructor
        // that takes its runtime type.
        Type[] types = ArgTypes(argTypes, values);
        // InstanceFlags includes NonPublic, so private and protected constructors can be chosen.
        ConstructorInfo ctor = type.GetConstructor(InstanceFlags, null, types, null);
        if (ctor == null)
        {
            throw new MissingMethodException(type.FullName, ".ctor");
        }
        // The values are adapted once more to the parameter types of the chosen constructor before
        // it runs.
        return ctor.Invoke(ConvertParams(ctor.GetParameters(), values));
    }

    public object CreateObjectByType(Type type)
    {
        // true allows a nonpublic parameterless constructor; a value type with none still yields
        // its default value.
        return Activator.CreateInstance(type, true);
    }

    /// <summary>valueType, when given, names the type the value is converted to before it is stored.</summary>
    public void SetObjectProperty(object obj, string typeName, string memberName, bool isProperty, object value, string valueType)
    {
        Type type = TargetType(obj, typeName);
        BindingFlags flags = MemberFlags(obj);
        if (isProperty)
        {
            // A null obj makes this set a static property of the named type.
            PropertyInfo property = type.GetProperty(memberName, flags);
            if (property == null)
            {
                throw new MissingMemberException(type.FullName, memberName);
            }
            // The value is first converted to valueType when one is named, then to the property's
            // declared type. A value that neither step adapts is passed through to SetValue as it
            // is.
            property.SetValue(obj, ConvertValue(ConvertTo(value, valueType), property.PropertyType), null);
        }
        else
        {
            FieldInfo field = type.GetField(memberName, flags);
            if (field == null)
            {
                throw new MissingFieldException(type.FullName, memberName);
            }
            field.SetValue(obj, ConvertValue(ConvertTo(value, valueType), field.FieldType));
        }
    }

    public object GetEnumMemberByInt(string enumTypeName, int value)
    {
        // Any int is accepted, even one no member of the enum defines; the result is then an enum
        // value carrying that number.
        return Enum.ToObject(GetType(enumTypeName), value);
    }

    public Action LuafunctionToAction(LuaFunction func)
    {
        // The delegate keeps a reference to func and discards whatever the Lua call returns.
        return () => func.Call();
    }

    public Type GetTypeByMethodParm(string typeName, string methodName, int overloadIndex, int paramIndex)
    {
        // null counts generic and non-generic methods together, and static and instance methods
        // are searched as one list. overloadIndex is therefore a position among all methods of
        // that name; a paramIndex past the last parameter throws.
        MethodInfo method = FindOverload(GetType(typeName), methodName, StaticFlags | InstanceFlags, overloadIndex, null);
        return method.GetParameters()[paramIndex].ParameterType;
    }

    /// <summary>genericIndex picks a type argument of the return type; a negative one gives the return type itself.</summary>
    public Type GetTypeByMethodReturn(string typeName, string methodName, int overloadIndex, int genericIndex)
    {
        MethodInfo method = FindOverload(GetType(typeName), methodName, StaticFlags | InstanceFlags, overloadIndex, null);
        Type returnType = method.ReturnType;
        // For a return type of Dictionary<string, int>, genericIndex 1 gives int and -1 gives the
        // Dictionary type. A non-generic return type has no type arguments, so any index of 0 or
        // more throws.
        return genericIndex < 0 ? returnType : returnType.GetGenericArguments()[genericIndex];
    }

    public Type GetTypeByProperty(string typeName, string propertyName)
    {
        Type type = GetType(typeName);
        // Static and instance properties are searched together, so one name serves either kind.
        PropertyInfo property = type.GetProperty(propertyName, StaticFlags | InstanceFlags);
        if (property == null)
        {
            throw new MissingMemberException(type.FullName, propertyName);
        }
        return property.PropertyType;
    }

    public Type GetTypeByField(string typeName, string fieldName)
    {
        Type type = GetType(typeName);
        FieldInfo field = type.GetField(fieldName, StaticFlags | InstanceFlags);
        if (field == null)
        {
            throw new MissingFieldException(type.FullName, fieldName);
        }
        return field.FieldType;
    }

    public Type CreateListType(string elementType)
    {
        // The element name resolves through GetType, so a nested element type needs its reflection
        // full name, such as "Outer+Inner".
        return typeof(List<>).MakeGenericType(GetType(elementType));
    }

    public Type CreateDictionaryType(string keyType, string valueType)
    {
        return typeof(Dictionary<,>).MakeGenericType(GetType(keyType), GetType(valueType));
    }

    private Type GetType(string typeName)
    {
        Type type;
        if (typeCache.TryGetValue(typeName, out type))
        {
            return type;
        }
        // Type.GetType with a name that is not assembly-qualified looks only in the calling
        // assembly and the core library. Every loaded assembly is searched next, in the order
        // GetAssemblies lists them, and the first match wins.
        type = Type.GetType(typeName);
        if (type == null)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(typeName);
                if (type != null)
                {
                    break;
                }
            }
        }
        if (type == null)
        {
            throw new TypeLoadException("LuaReflectionTool: no type " + typeName);
        }
        // Stored only after a successful lookup; a failed one has already thrown above.
        typeCache[typeName] = type;
        return type;
    }

    private Type[] GetTypes(string[] typeNames)
    {
        if (typeNames == null)
        {
            // A null list gives an empty array rather than throwing.
            return Type.EmptyTypes;
        }
        Type[] types = new Type[typeNames.Length];
        for (int i = 0; i < typeNames.Length; i++)
        {
            types[i] = GetType(typeNames[i]);
        }
        return types;
    }

    private Type TargetType(object obj, string typeName)
    {
        // A given name takes precedence over the object's runtime type, even when obj is null.
        if (!string.IsNullOrEmpty(typeName))
        {
            return GetType(typeName);
        }
        if (obj == null)
        {
            throw new ArgumentNullException("obj");
        }
        return obj.GetType();
    }

    private static BindingFlags MemberFlags(object obj)
    {
        // With an object only instance members are found, so a static member must be reached with
        // a null obj.
        return obj == null ? StaticFlags : InstanceFlags | BindingFlags.FlattenHierarchy;
    }

    private object ReadMember(Type type, object obj, string memberName, bool isProperty)
    {
        // The flags depend on obj alone, so a null obj reads static members and a non-null one
        // reads instance members.
        BindingFlags flags = MemberFlags(obj);
        if (isProperty)
        {
            PropertyInfo property = type.GetProperty(memberName, flags);
            if (property == null)
            {
                throw new MissingMemberException(type.FullName, memberName);
            }
            return property.GetValue(obj, null);
        }
        FieldInfo field = type.GetField(memberName, flags);
        if (field == null)
        {
            throw new MissingFieldException(type.FullName, memberName);
        }
        return field.GetValue(obj);
    }

    /// <summary>
    /// With argument type names, the method whose parameters are exactly those types (a generic
    /// one is first closed over genericTypes); without them, the one method of that name taking
    /// as many arguments as were given.
    /// </summary>
    private MethodInfo FindMethod(Type type, string methodName, BindingFlags flags, string[] argTypes, object[] args, string[] genericTypes)
    {
        // Generic definitions and ordinary methods are never mixed. With genericTypes, only
        // generic definitions with the same number of type parameters are candidates; without it,
        // only non-generic methods are.
        bool generic = genericTypes != null;
        Type[] typeArgs = generic ? GetTypes(genericTypes) : null;
        // An empty argTypes counts as none and falls back to matching by argument count.
        Type[] paramTypes = argTypes != null && argTypes.Length > 0 ? GetTypes(argTypes) : null;
        int argCount = args == null ? 0 : args.Length;
        MethodInfo found = null;
        foreach (MethodInfo candidate in type.GetMethods(flags))
        {
            if (candidate.Name != methodName || candidate.IsGenericMethodDefinition != generic)
            {
                continue;
            }
            MethodInfo method = candidate;
            if (generic)
            {
                if (method.GetGenericArguments().Length != typeArgs.Length)
                {
                    continue;
                }
                method = method.MakeGenericMethod(typeArgs);
            }
            ParameterInfo[] parameters = method.GetParameters();
            // With named types the first exact match returns at once, so no ambiguity check is
            // made in this mode.
            if (paramTypes != null)
            {
                if (SameTypes(parameters, paramTypes))
                {
                    return method;
                }
            }
            else if (parameters.Length == argCount)
            {
                // A match by count must be unique. Foo(int) and Foo(string) called with one
                // argument both match, and AmbiguousMatchException is thrown.
                if (found != null)
                {
                    throw new AmbiguousMatchException(type.FullName + "." + methodName);
                }
                found = method;
            }
        }
        // Also reached when named types matched nothing, since found is set only in count mode.
        if (found == null)
        {
            throw new MissingMethodException(type.FullName, methodName);
        }
        return found;
    }

    private static bool SameTypes(ParameterInfo[] parameters, Type[] types)
    {
        if (parameters.Length != types.Length)
        {
            return false;
        }
        for (int i = 0; i < types.Length; i++)
        {
            // Equality is exact: an object parameter does not match a named System.String, and a
            // ref parameter needs its by-ref type name.
            if (parameters[i].ParameterType != types[i])
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>The overloadIndex-th method of that name (generic definitions only, or none, or either when generic is null).</summary>
    private MethodInfo FindOverload(Type type, string methodName, BindingFlags flags, int overloadIndex, bool? generic)
    {
        int index = 0;
        // index advances only on methods that pass the name and generic filters, so overloadIndex
        // is a position in that filtered list, not among all methods of the type.
        foreach (MethodInfo method in type.GetMethods(flags))
        {
            if (method.Name != methodName || (generic.HasValue && method.IsGenericMethodDefinition != generic.Value))
            {
                continue;
            }
            if (index == overloadIndex)
            {
                return method;
            }
            index++;
        }
        // Reached when overloadIndex is negative or not less than the number of matching methods.
        throw new MissingMethodException(type.FullName, methodName + " #" + overloadIndex);
    }

    private object Invoke(MethodInfo method, object obj, object[] args, string[] argTypes)
    {
        // Two steps: each value goes to its named type, then ConvertParams adapts it to the
        // method's parameter type.
        object[] values = ConvertArgs(args, argTypes);
        return method.Invoke(obj, ConvertParams(method.GetParameters(), values));
    }

    private object[] ConvertArgs(object[] args, string[] argTypes)
    {
        if (args == null)
        {
            // A null args becomes an empty array, which ConvertParams accepts only for a
            // parameterless method.
            return new object[0];
        }
        object[] values = new object[args.Length];
        for (int i = 0; i < args.Length; i++)
        {
            // When argTypes is shorter than args, the extra values stay unconverted; extra names
            // are ignored.
            string typeName = argTypes != null && i < argTypes.Length ? argTypes[i] : null;
            values[i] = ConvertTo(args[i], typeName);
        }
        return values;
    }

    /// <summary>The named argument types, else the types of the values given.</summary>
    private Type[] ArgTypes(string[] argTypes, object[] values)
    {
        if (argTypes != null && argTypes.Length > 0)
        {
            return GetTypes(argTypes);
        }
        Type[] types = new Type[values.Length];
        for (int i = 0; i < values.Length; i++)
        {
            // A null value has no runtime type, so it is matched as object.
            types[i] = values[i] == null ? typeof(object) : values[i].GetType();
        }
        return types;
    }

    private static object[] ConvertParams(ParameterInfo[] parameters, object[] values)
    {
        // Counts must match exactly: optional parameters and params arrays are not filled in, so
        // every parameter needs a value.
        if (parameters.Length != values.Length)
        {
            throw new TargetParameterCountException();
        }
        object[] converted = new object[values.Length];
        for (int i = 0; i < values.Length; i++)
        {
            converted[i] = ConvertValue(values[i], parameters[i].ParameterType);
        }
        return converted;
    }

    private object ConvertTo(object value, string typeName)
    {
        if (string.IsNullOrEmpty(typeName))
        {
            return value;
        }
        return ConvertValue(value, GetType(typeName));
    }

    private static object ConvertValue(object value, Type type)
    {
        // null passes through unchanged; MethodInfo.Invoke then supplies the default for a
        // value-type parameter.
        if (value == null || type.IsInstanceOfType(value))
        {
            return value;
        }
        if (type.IsByRef)
        {
            // A ref or out parameter has a by-ref type, so the value is converted to its element
            // type, for example Int32& to Int32.
            return ConvertValue(value, type.GetElementType());
        }
        // For Nullable<T> the value is converted to T, which boxes the same way a non-null T?
        // does.
        Type target = Nullable.GetUnderlyingType(type) ?? type;
        if (target.IsEnum)
        {
            string text = value as string;
            // A string is parsed as a member name; a number goes through long, so 2.0 gives the
            // member whose value is 2.
            return text != null ? Enum.Parse(target, text) : Enum.ToObject(target, Convert.ToInt64(value, CultureInfo.InvariantCulture));
        }
        if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
        {
            // Conversion uses the invariant culture, so "1.5" parses with a dot whatever the
            // device locale. A double such as 2.7 becomes 3 as Int32, because Convert rounds
            // rather than truncates.
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
        // A value that no rule adapts is returned as it is, so any mismatch surfaces later as an
        // exception from Invoke or SetValue.
        return value;
    }
}
