// Stands in for Mono.Android's JNIEnv calls: ids that name class, member and signature; calls, fields and constructors
// dispatched to the Java side (C# classes marked [JavaClass] with the JNI class name); strings, arrays, references.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Java.Interop;

namespace Android.Runtime
{
    public static partial class JNIEnv
    {
        // Java-side objects (JavaObject, arrays as object[], lists as List<object>) by handle, and the handle of each.
        static readonly Dictionary<IntPtr, object> java = new Dictionary<IntPtr, object>();
        static readonly Dictionary<object, IntPtr> javaHandles = new Dictionary<object, IntPtr>(ReferenceEqualityComparer.Instance);
        static readonly Dictionary<string, IntPtr> ids = new Dictionary<string, IntPtr>();
        static Dictionary<string, Type> javaClasses;

        sealed record JniClass(string Name, Type Java);
        sealed record JniMember(JniClass Class, string Name, string Signature);

        /// <summary>
        /// An unknown name still gets a class id, with no Java-side type behind it; the failure
        /// comes only when an instance is allocated (TypeLoadException), where JNI's FindClass
        /// throws NoClassDefFoundError at once.
        /// </summary>
        public static IntPtr FindClass(string classname)
            => Id("class " + classname, () => new JniClass(classname, JavaSide(classname)));

        public static IntPtr FindClass(string className, ref IntPtr cachedJniClassHandle)
            => cachedJniClassHandle != IntPtr.Zero ? cachedJniClassHandle : cachedJniClassHandle = FindClass(className);

        /// <summary>
        /// Any name and signature get an id here; a missing method or field fails only when it is
        /// called or read, where JNI's GetMethodID and GetFieldID throw NoSuchMethodError or
        /// NoSuchFieldError at lookup.
        /// </summary>
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => Member(kls, name, signature, false);
        public static IntPtr GetFieldID(IntPtr jclass, string name, string sig) => Member(jclass, name, sig, false);
        public static IntPtr GetStaticFieldID(IntPtr jclass, string name, string sig) => Member(jclass, name, sig, true);

        static IntPtr Member(IntPtr kls, string name, string signature, bool isStatic)
        {
            var c = Lookup(kls) as JniClass ?? throw new ArgumentException("not a class reference", nameof(kls));
            return Id($"{(isStatic ? "static " : "")}{c.Name}.{name}{signature}", () => new JniMember(c, name, signature));
        }

        static IntPtr Id(string key, Func<object> make)
        {
            lock (java)
                return ids.TryGetValue(key, out var id) ? id : ids[key] = NewHandle(make());
        }

        static JniMember MemberOf(IntPtr id) => Lookup(id) as JniMember ?? throw new ArgumentException("not a member id");

        public static IntPtr GetObjectClass(IntPtr jobject) => FindClass(JavaNames(ToJava(jobject)).First());
        public static string GetClassNameFromInstance(IntPtr jobject) => JavaNames(ToJava(jobject)).First().Replace('/', '.');
        /// <summary>
        /// A null object gives false here, since JavaNames yields no names for it; JNI's
        /// IsInstanceOf gives true for null, which casts to any class.
        /// </summary>
        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz) => JavaNames(ToJava(obj)).Contains(((JniClass)Lookup(clazz)).Name);

        // References live as long as the table; there is nothing to free.
        public static IntPtr NewGlobalRef(IntPtr jobject) => jobject;
        public static void DeleteGlobalRef(IntPtr jobject) { }
        public static void DeleteLocalRef(IntPtr jobject) { }
        public static IntPtr ToLocalJniHandle(IJavaObject value) => value?.Handle ?? IntPtr.Zero;

        // Calls: the same path for virtual and non-virtual calls (no Java-side class overrides another's method).
        static unsafe object Call(IntPtr jobject, IntPtr jmethod, JValue* args)
        {
            var m = MemberOf(jmethod);
            var target = ToJava(jobject) ?? throw new NullReferenceException($"Attempt to invoke {m.Name}{m.Signature} on a null object reference");
            return Invoke(target, m.Name, m.Signature, Arguments(m.Signature, args));
        }

        static unsafe object Call(IntPtr jobject, IntPtr jmethod) => Call(jobject, jmethod, (JValue*)null);

        static unsafe object Call(IntPtr jobject, IntPtr jmethod, JValue[] args)
        {
            fixed (JValue* p = args) return Call(jobject, jmethod, p);
        }

        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod) => Call(jobject, jmethod);
        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Call(jobject, jmethod, parms);
        public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod) => (bool)Call(jobject, jmethod);
        public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => (bool)Call(jobject, jmethod, parms);
        public static unsafe int CallIntMethod(IntPtr jobject, IntPtr jmethod) => (int)Call(jobject, jmethod);
        public static unsafe int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => (int)Call(jobject, jmethod, parms);
        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => ToHandle(Call(jobject, jmethod));
        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => ToHandle(Call(jobject, jmethod, parms));
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => ToHandle(Call(jobject, jmethod, parms));

        public static unsafe void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Call(jobject, jmethod);
        public static unsafe void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Call(jobject, jmethod, parms);
        public static unsafe bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => (bool)Call(jobject, jmethod);
        public static unsafe bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => (bool)Call(jobject, jmethod, parms);
        public static unsafe int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => (int)Call(jobject, jmethod);
        public static unsafe int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => (int)Call(jobject, jmethod, parms);
        public static unsafe IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => ToHandle(Call(jobject, jmethod));
        public static unsafe IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => ToHandle(Call(jobject, jmethod, parms));
        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => ToHandle(Call(jobject, jmethod, parms));

        // Fields: the Java-side object's C# field of that name.
        static FieldInfo JavaField(IntPtr jfieldID, object target, BindingFlags kind)
        {
            var m = MemberOf(jfieldID);
            var type = target?.GetType() ?? m.Class.Java;
            return type?.GetField(m.Name, kind | BindingFlags.Public | BindingFlags.NonPublic)
                ?? throw new MissingFieldException($"java.lang.NoSuchFieldError: no field {m.Name} of type {m.Signature} in {m.Class.Name}");
        }

        public static int GetIntField(IntPtr jobject, IntPtr jfieldID) => (int)JavaField(jfieldID, ToJava(jobject), BindingFlags.Instance).GetValue(ToJava(jobject));
        public static IntPtr GetObjectField(IntPtr jobject, IntPtr jfieldID) => ToHandle(JavaField(jfieldID, ToJava(jobject), BindingFlags.Instance).GetValue(ToJava(jobject)));
        public static void SetField(IntPtr jobject, IntPtr jfieldID, int val) => JavaField(jfieldID, ToJava(jobject), BindingFlags.Instance).SetValue(ToJava(jobject), val);
        public static void SetField(IntPtr jobject, IntPtr jfieldID, IntPtr val) => JavaField(jfieldID, ToJava(jobject), BindingFlags.Instance).SetValue(ToJava(jobject), ToJava(val));
        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID) => ToHandle(JavaField(jfieldID, null, BindingFlags.Static).GetValue(null));

        // Constructors: StartCreateInstance allocates the Java-side object, FinishCreateInstance runs its <init> (C# "init").
        static IntPtr Allocate(JniClass c)
            => ToHandle(Activator.CreateInstance(c.Java ?? throw new TypeLoadException("java.lang.NoClassDefFoundError: " + c.Name), true));

        /// <summary>
        /// The nearest type with [Register] names the class, so a C# subclass gets an instance of
        /// its Java base class; the library instead creates the subclass's generated Java class,
        /// whose overridden methods call back into C#.
        /// </summary>
        static JniClass ClassOf(Type type)
        {
            for (var t = type; t != null; t = t.BaseType)
                if (t.GetCustomAttribute<RegisterAttribute>(false) is RegisterAttribute r)
                    return (JniClass)Lookup(FindClass(r.Name));
            throw new ArgumentException(type + " has no Java class");
        }

        static unsafe void Construct(IntPtr instance, string signature, JValue* args)
        {
            if (ToJava(instance) is JavaObject target) Invoke(target, "<init>", signature, Arguments(signature, args));
        }

        public static unsafe IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) => Allocate((JniClass)Lookup(jclass));
        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters) => Allocate((JniClass)Lookup(jclass));
        public static unsafe IntPtr StartCreateInstance(Type type, string jniCtorSignature, JValue* constructorParameters) => Allocate(ClassOf(type));
        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature, params JValue[] constructorParameters) => Allocate(ClassOf(type));
        public static IntPtr StartCreateInstance(string jniClassName, string jniCtorSignature, params JValue[] constructorParameters) => Allocate((JniClass)Lookup(FindClass(jniClassName)));

        public static unsafe void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
            => Construct(instance, MemberOf(constructorId).Signature, constructorParameters);
        public static unsafe void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
        {
            fixed (JValue* p = constructorParameters) FinishCreateInstance(instance, jclass, constructorId, p);
        }
        public static unsafe void FinishCreateInstance(IntPtr instance, string jniCtorSignature, JValue* constructorParameters)
            => Construct(instance, jniCtorSignature, constructorParameters);
        public static unsafe void FinishCreateInstance(IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters)
        {
            fixed (JValue* p = constructorParameters) Construct(instance, jniCtorSignature, p);
        }

        // Strings and arrays: a Java string is a Java.Lang.String, a Java array an object[] of Java values.
        public static IntPtr NewString(string text) => text == null ? IntPtr.Zero : new Java.Lang.String(text).Handle;
        public static string GetString(IntPtr value, JniHandleOwnership transfer) => ToJava(value)?.ToString();

        public static IntPtr NewArray(string[] array) => array == null ? IntPtr.Zero : ToHandle(array.Select(s => (object)(s == null ? null : new Java.Lang.String(s))).ToArray());
        /// <summary>
        /// Elements that are not Java objects, such as ints, become null entries here; the library
        /// builds a Java array of the element type, an int[] for int.
        /// </summary>
        public static IntPtr NewArray<T>(T[] array) => array == null ? IntPtr.Zero : ToHandle(array.Select(x => ToJava(ToLocalJniHandle(x as IJavaObject))).ToArray());

        public static void CopyArray(IntPtr src, string[] dest)
        {
            var a = (object[])ToJava(src);
            for (var i = 0; i < dest.Length; i++) dest[i] = a[i]?.ToString();
        }

        public static void CopyArray<T>(IntPtr src, T[] dest)
        {
            var a = (object[])ToJava(src);
            for (var i = 0; i < dest.Length; i++) dest[i] = (T)GetObject(ToHandle(a[i]), typeof(T));
        }

        public static void CopyArray<T>(T[] src, IntPtr dest)
        {
            var a = (object[])ToJava(dest);
            for (var i = 0; i < src.Length; i++) a[i] = ToJava(ToLocalJniHandle(src[i] as IJavaObject));
        }

        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
        {
            if (!(ToJava(array_ptr) is object[] a)) return null;
            var result = Array.CreateInstance(element_type, a.Length);
            for (var i = 0; i < a.Length; i++) result.SetValue(GetObject(ToHandle(a[i]), element_type), i);
            return result;
        }

        // The Java value behind a handle: the Java-side object, else the managed object that is its own Java object.
        internal static object ToJava(IntPtr handle)
        {
            if (handle == IntPtr.Zero) return null;
            lock (java)
                if (java.TryGetValue(handle, out var o)) return o;
            return Lookup(handle);
        }

        // The handle of a Java value; a Java-side object gets one the first time it is handed to C#.
        internal static IntPtr ToHandle(object value)
        {
            switch (value)
            {
                case null: return IntPtr.Zero;
                case IJavaObject j: return j.Handle;
                case string s: return NewString(s);
            }
            lock (java)
            {
                if (javaHandles.TryGetValue(value, out var h)) return h;
                h = NewHandle(null);
                java[h] = value;
                javaHandles[value] = h;
                return h;
            }
        }

        // The managed peer of a handle (Java.Lang.Object.GetObject). A Java-side object without one gets it on first use:
        // the type bound to its Java class (TypeManager), else the type asked for, or its Invoker when abstract, made with
        // the activation constructor (IntPtr, JniHandleOwnership).
        internal static object GetObject(IntPtr handle, Type type)
        {
            if (handle == IntPtr.Zero) return null;
            var peer = Lookup(handle);
            if (peer != null) return peer;
            object javaSide;
            lock (java)
                if (!java.TryGetValue(handle, out javaSide)) return null;
            var bound = JavaNames(javaSide).Select(TypeManager.GetJavaToManagedType).FirstOrDefault(t => t != null && type.IsAssignableFrom(t)) ?? type;
            if (bound.IsAbstract || bound.IsInterface)
                bound = bound.Assembly.GetType(bound.FullName + "Invoker") ?? throw new NotSupportedException($"Unable to find Invoker for type '{bound.FullName}'.");
            var made = Activator.CreateInstance(bound, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { handle, JniHandleOwnership.DoNotTransfer }, null);
            return Lookup(handle) ?? made;
        }

        // The Java class names of a Java value, its own first, then its superclasses and interfaces.
        static IEnumerable<string> JavaNames(object value)
        {
            switch (value)
            {
                case null: yield break;
                case object[]: yield return "[Ljava/lang/Object;"; break;
                case IList: yield return "java/util/ArrayList"; yield return "java/util/List"; break;
                case Java.Lang.String: yield return "java/lang/String"; break;
            }
            var type = value.GetType();
            foreach (var t in Enumerable.Repeat(type, 1).Concat(BaseTypes(type)).Concat(type.GetInterfaces()))
            {
                if (t.GetCustomAttribute<JavaClassAttribute>(false) is JavaClassAttribute j) yield return j.Name;
                else if (t.GetCustomAttribute<RegisterAttribute>(false) is RegisterAttribute r) yield return r.Name;
            }
            yield return "java/lang/Object";
        }

        static IEnumerable<Type> BaseTypes(Type t)
        {
            for (t = t.BaseType; t != null; t = t.BaseType) yield return t;
        }

        // The Java-side class registered for a JNI class name.
        static Type JavaSide(string name)
        {
            lock (java)
                javaClasses ??= typeof(JNIEnv).Assembly.GetTypes()
                    .Where(t => t.GetCustomAttribute<JavaClassAttribute>(false) != null)
                    .ToDictionary(t => t.GetCustomAttribute<JavaClassAttribute>(false).Name);
            return javaClasses.TryGetValue(name, out var t) ? t : null;
        }

        // Calls a Java method on a Java-side object: its C# method of that name and signature.
        static object Invoke(object target, string name, string signature, object[] args)
        {
            var n = name == "<init>" ? "init" : name;
            var parameters = Parameters(signature);
            // Reference parameters match any non-value C# type, so among same-named methods the
            // first whose primitive slots fit is taken; JNI resolves by the exact signature,
            // reference types included.
            var method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == n && Fits(m.GetParameters(), parameters))
                ?? throw new MissingMethodException($"java.lang.NoSuchMethodError: no method {name}{signature} in {target.GetType()}");
            // The C# exception the method throws reaches the caller unchanged, where a Java
            // exception would reach C# wrapped as a Java.Lang.Throwable.
            try { return method.Invoke(target, args); }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        static bool Fits(ParameterInfo[] ps, List<string> jni)
            => ps.Length == jni.Count && ps.Zip(jni, (p, j) => Primitive(j[0]) is Type t ? p.ParameterType == t : !p.ParameterType.IsValueType).All(b => b);

        static Type Primitive(char kind) => kind switch
        {
            'Z' => typeof(bool), 'B' => typeof(sbyte), 'C' => typeof(char), 'S' => typeof(short),
            'I' => typeof(int), 'J' => typeof(long), 'F' => typeof(float), 'D' => typeof(double), _ => null,
        };

        // The parameter types of a JNI signature, e.g. "(ILjava/lang/String;[I)V" gives I, Ljava/lang/String;, [I.
        static List<string> Parameters(string signature)
        {
            var list = new List<string>();
            for (var i = 1; signature[i] != ')';)
            {
                var start = i;
                while (signature[i] == '[') i++;
                i = signature[i] == 'L' ? signature.IndexOf(';', i) + 1 : i + 1;
                list.Add(signature.Substring(start, i - start));
            }
            return list;
        }

        static unsafe object[] Arguments(string signature, JValue* args)
        {
            var kinds = Parameters(signature);
            var values = new object[kinds.Count];
            for (var i = 0; i < values.Length; i++)
                values[i] = kinds[i][0] switch
                {
                    'Z' => args[i].z, 'B' => args[i].b, 'C' => args[i].c, 'S' => args[i].s, 'I' => args[i].i,
                    'J' => args[i].j, 'F' => args[i].f, 'D' => args[i].d, _ => ToJava(args[i].l),
                };
            return values;
        }
    }
}
