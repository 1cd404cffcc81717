// Stands in for Mono.Android's Android.Runtime: JNIEnv's table of handles and the objects behind them, attributes.
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
    public static partial class JNIEnv
    {
        static readonly Dictionary<IntPtr, object> objects = new Dictionary<IntPtr, object>();
        static long last = 0x10000;

        // Gives the object a new handle.
        internal static IntPtr NewHandle(object target)
        {
            lock (objects)
            {
                last += 8;
                var handle = new IntPtr(last);
                objects[handle] = target;
                return handle;
            }
        }

        internal static void Bind(IntPtr handle, object target)
        {
            if (handle == IntPtr.Zero) return;
            lock (objects) objects[handle] = target;
        }

        internal static object Lookup(IntPtr handle)
        {
            lock (objects) return handle != IntPtr.Zero && objects.TryGetValue(handle, out var o) ? o : null;
        }
    }

    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1 }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        // Java never calls into C# here (no connectors are used): the signature and connector are not kept.
        public RegisterAttribute(string name, string signature, string connector) : this(name) { }
        public string Name { get; }
        public bool DoNotGenerateAcw { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public sealed class GeneratedEnumAttribute : Attribute { }
}
