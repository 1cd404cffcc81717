// Stands in for Mono.Android's Java.Lang peers: every object has a handle in JNIEnv's table.
using System;
using System.Globalization;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject
    {
        IntPtr handle;

        public Object() => handle = JNIEnv.NewHandle(this);

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle != IntPtr.Zero) SetHandle(handle, transfer);
        }

        public IntPtr Handle => handle;

        protected virtual IntPtr ThresholdClass => IntPtr.Zero;
        protected virtual Type ThresholdType => typeof(Object);

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            handle = value;
            JNIEnv.Bind(value, this);
        }

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
            => JNIEnv.GetObject(handle, typeof(T)) as T;

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
            => JNIEnv.GetObject(handle, typeof(T)) as T;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Nothing is released: the handle stays in JNIEnv's table, where the library's Dispose
        /// frees the JNI reference.
        /// </summary>
        protected virtual void Dispose(bool disposing) { }

        // Boxed values keep the .NET value; Java's toString is its invariant text.
        internal object Boxed;
        public override string ToString() => Boxed is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : Boxed?.ToString() ?? base.ToString();

        public static implicit operator Object(string value) => value == null ? null : new String(value);
        public static implicit operator Object(int value) => new Object { Boxed = value };
        public static explicit operator int(Object value) => Convert.ToInt32(value.Boxed, CultureInfo.InvariantCulture);
    }

    public interface ICharSequence : IJavaObject { }

    public sealed class String : Object, ICharSequence
    {
        public String(string value) => Boxed = value ?? "";
    }

    public interface IComparable : IJavaObject { }

    public abstract class Enum : Object
    {
        protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace Java.IO
{
    public interface ISerializable : Android.Runtime.IJavaObject { }

    public class File : Java.Lang.Object
    {
        /// <summary>
        /// The path is kept as given; java.io.File makes a relative path absolute against the
        /// working directory.
        /// </summary>
        public File(string path) => AbsolutePath = path;
        public string AbsolutePath { get; }
    }
}
