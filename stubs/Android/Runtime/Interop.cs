// Stands in for Mono.Android's JNI marshalling helpers (JValue, JNINativeWrapper, JavaList, JavaCollection,
// CharSequence), Java.Interop's TypeManager and EventHelper, and the base of the Java side's classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
    [StructLayout(LayoutKind.Explicit)]
    public struct JValue
    {
        [FieldOffset(0)] internal bool z;
        [FieldOffset(0)] internal sbyte b;
        [FieldOffset(0)] internal char c;
        [FieldOffset(0)] internal short s;
        [FieldOffset(0)] internal int i;
        [FieldOffset(0)] internal long j;
        [FieldOffset(0)] internal float f;
        [FieldOffset(0)] internal double d;
        [FieldOffset(0)] internal IntPtr l;

        public JValue(bool value) : this() => z = value;
        public JValue(int value) : this() => i = value;
        public JValue(float value) : this() => f = value;
        public JValue(IntPtr value) : this() => l = value;
        public JValue(IJavaObject value) : this() => l = value?.Handle ?? IntPtr.Zero;
    }

    // Java calls managed code through the delegate itself.
    public static class JNINativeWrapper
    {
        /// <summary>
        /// dlg is returned unchanged, so an exception it throws reaches its caller as is; the
        /// library returns a wrapper that catches such exceptions and hands them to the runtime's
        /// unhandled-exception handling.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    public static class CharSequence
    {
        public static IntPtr ToLocalJniHandle(Java.Lang.ICharSequence value) => value?.Handle ?? IntPtr.Zero;
    }

    // A java.util.List seen from C#: the Java-side list behind the handle, its items turned into peers; Contains and
    // IndexOf use Java's equals.
    public class JavaList<T> : Java.Lang.Object, IList<T>
    {
        public JavaList(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        IList Items => (IList)JNIEnv.ToJava(Handle);
        static T Peer(object item) => (T)JNIEnv.GetObject(JNIEnv.ToHandle(item), typeof(T));
        static object Java(T item) => JNIEnv.ToJava(JNIEnv.ToLocalJniHandle(item as IJavaObject));

        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
            => handle == IntPtr.Zero ? null : JNIEnv.Lookup(handle) as IList<T> ?? new JavaList<T>(handle, transfer);

        public static IntPtr ToLocalJniHandle(IList<T> items)
            => items == null ? IntPtr.Zero : items is JavaList<T> list ? list.Handle : JNIEnv.ToHandle(items.Select(Java).ToList());

        public T this[int index] { get => Peer(Items[index]); set => Items[index] = Java(value); }
        public int Count => Items.Count;
        public bool IsReadOnly => false;
        public void Add(T item) => Items.Add(Java(item));
        public void Clear() => Items.Clear();
        public bool Contains(T item) => IndexOf(item) >= 0;
        public int IndexOf(T item) => Items.Cast<object>().ToList().FindIndex(x => Equals(x, Java(item)));
        public void Insert(int index, T item) => Items.Insert(index, Java(item));
        public void RemoveAt(int index) => Items.RemoveAt(index);
        public void CopyTo(T[] array, int arrayIndex) => this.ToList().CopyTo(array, arrayIndex);
        public IEnumerator<T> GetEnumerator() => Items.Cast<object>().ToList().Select(Peer).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public bool Remove(T item)
        {
            var i = IndexOf(item);
            if (i >= 0) RemoveAt(i);
            return i >= 0;
        }
    }

    public static class JavaCollection<T>
    {
        /// <summary>
        /// Collections are lists here: a handle gives a JavaList&lt;T&gt;, and ToLocalJniHandle
        /// first copies the items into a new List&lt;T&gt;, so even a JavaList gets a fresh Java
        /// list; the library's JavaCollection&lt;T&gt; is a class of its own over
        /// java.util.Collection.
        /// </summary>
        public static ICollection<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => JavaList<T>.FromJniHandle(handle, transfer);
        public static IntPtr ToLocalJniHandle(ICollection<T> items) => JavaList<T>.ToLocalJniHandle(items?.ToList());
    }

    // The base of the Java side's classes: Java libraries written in C#, which JNIEnv's calls and fields reach.
    // Methods keep their Java names ("<init>" is init); equals is what Java's collections compare with.
    internal abstract class JavaObject
    {
        public virtual bool equals(object o) => ReferenceEquals(this, o);
        public virtual int hashCode() => RuntimeHelpers.GetHashCode(this);
        public override bool Equals(object obj) => equals(obj);
        public override int GetHashCode() => hashCode();
    }

    // The JNI name of a Java-side class, e.g. "com/dorberel/materialcalendarview/CalendarDay".
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class JavaClassAttribute : Attribute
    {
        public JavaClassAttribute(string name) => Name = name;
        public string Name { get; }
    }
}

namespace Java.Interop
{
    // Java class names to managed types, from each binding assembly's __TypeRegistrations.
    public static class TypeManager
    {
        static readonly Dictionary<string, List<Converter<string, Type>>> packages = new Dictionary<string, List<Converter<string, Type>>>();
        static readonly HashSet<Assembly> registered = new HashSet<Assembly>();

        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
            lock (TypeManager.packages)
                for (var i = 0; i < packages.Length; i++)
                {
                    if (!TypeManager.packages.TryGetValue(packages[i], out var list)) TypeManager.packages[packages[i]] = list = new List<Converter<string, Type>>();
                    list.Add(lookups[i]);
                }
        }

        // mappings are "java/name:Managed.Name" entries.
        public static string LookupTypeMapping(string[] mappings, string javaType)
            => mappings.FirstOrDefault(m => m.StartsWith(javaType + ":", StringComparison.Ordinal))?.Substring(javaType.Length + 1);

        internal static Type GetJavaToManagedType(string className)
        {
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                lock (registered)
                    if (!registered.Add(a)) continue;
                if (!a.IsDynamic && a.GetType("Java.Interop.__TypeRegistrations") is Type r)
                    r.GetMethod("RegisterPackages", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(null, null);
            }
            var slash = className.LastIndexOf('/');
            List<Converter<string, Type>> lookups;
            lock (packages)
                if (slash < 0 || !packages.TryGetValue(className.Substring(0, slash), out lookups)) return null;
            return lookups.Select(l => l(className)).FirstOrDefault(t => t != null);
        }
    }

    // What generated events use to keep one listener implementor per event source.
    public static class EventHelper
    {
        public static void AddEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor> creator, Action<TInterface> setListener, Action<TImplementor> add)
            where TImplementor : Java.Lang.Object, TInterface
        {
            if (!(implementor?.Target is TImplementor impl))
            {
                impl = creator();
                implementor = new WeakReference(impl, true);
                setListener(impl);
            }
            add(impl);
        }

        public static void RemoveEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor, bool> empty, Action<TInterface> unsetListener, Action<TImplementor> remove)
            where TImplementor : Java.Lang.Object, TInterface
        {
            if (!(implementor?.Target is TImplementor impl)) return;
            remove(impl);
            if (!empty(impl)) return;
            unsetListener(impl);
            implementor = null;
        }
    }
}
