/*
 * Binds the Java class android/support/v4/view/BetterViewPager, a ViewPager subclass, to C#
 * through JNI. Static fields hold the class handle, the constructor and method IDs and the
 * callback delegate, and each is filled the first time it is needed. The constructors create the
 * Java peer and attach its handle. SetChildrenDrawingOrderEnabledCompat forwards to Java. Java
 * calls back into C# through n_SetChildrenDrawingOrderEnabledCompat_Z, which the runtime reaches
 * through the handler GetSetChildrenDrawingOrderEnabledCompat_ZHandler named in the Register
 * attribute.
 */
using System;
using Android.Runtime;

namespace Android.Support.V4.View
{
	[global::Android.Runtime.Register ("android/support/v4/view/BetterViewPager", DoNotGenerateAcw=true)]
	public class BetterViewPager : global::Android.Support.V4.View.ViewPager
	{
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor_Landroid_content_Context_;
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;
		static Delegate cb_setChildrenDrawingOrderEnabledCompat_Z;
		static IntPtr id_setChildrenDrawingOrderEnabledCompat_Z;

		internal static IntPtr class_ref {
			get {
				// java_class_handle is passed by ref so the lookup result is stored in it, and
				// every member below shares that one class reference.
				return JNIEnv.FindClass ("android/support/v4/view/BetterViewPager", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark the bound Java type.
		/// SetChildrenDrawingOrderEnabledCompat compares GetType() with ThresholdType to choose a
		/// virtual or a non-virtual call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BetterViewPager); }
		}

		/// <summary>
		/// Used when a Java object already exists: it wraps javaReference with the given ownership
		/// and creates no new instance.
		/// </summary>
		protected BetterViewPager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe BetterViewPager (global::Android.Content.Context p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means the peer already exists, for example when Java created this
			// object, so no second Java instance is made.
			if (Handle != IntPtr.Zero)
				return;

			// The arguments live on the stack and are valid only for the JNI calls inside this
			// constructor.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// A managed subclass needs its own Java type, so the instance is created by type and
			// signature rather than through the cached BetterViewPager constructor ID.
			if (GetType () != typeof (BetterViewPager)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;)V", __args);
				return;
			}

			// The constructor ID is looked up once and reused by later instances.
			if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
			// TransferLocalRef hands the new local reference to this object, which then owns it.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_, __args);
		}

		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe BetterViewPager (global::Android.Content.Context p0, global::Android.Util.IAttributeSet p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// Same dispatch as the one-argument constructor, with the attribute set passed as the
			// second argument.
			if (GetType () != typeof (BetterViewPager)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __args);
				return;
			}

			if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args);
		}

		static Delegate GetSetChildrenDrawingOrderEnabledCompat_ZHandler ()
		{
			// The delegate is built once and cached, and the runtime fetches it through this
			// method's name in the Register attribute.
			if (cb_setChildrenDrawingOrderEnabledCompat_Z == null)
				cb_setChildrenDrawingOrderEnabledCompat_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetChildrenDrawingOrderEnabledCompat_Z);
			return cb_setChildrenDrawingOrderEnabledCompat_Z;
		}

		static void n_SetChildrenDrawingOrderEnabledCompat_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			// Finds the existing managed wrapper without taking over its reference, then calls the
			// virtual method so that a C# override runs.
			BetterViewPager __this = global::Java.Lang.Object.GetObject<BetterViewPager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetChildrenDrawingOrderEnabledCompat (p0);
		}

		[Register ("setChildrenDrawingOrderEnabledCompat", "(Z)V", "GetSetChildrenDrawingOrderEnabledCompat_ZHandler")]
		public virtual unsafe void SetChildrenDrawingOrderEnabledCompat (bool p0)
		{
			if (id_setChildrenDrawingOrderEnabledCompat_Z == IntPtr.Zero)
				id_setChildrenDrawingOrderEnabledCompat_Z = JNIEnv.GetMethodID (class_ref, "setChildrenDrawingOrderEnabledCompat", "(Z)V");

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);

			// An exact BetterViewPager gets a normal virtual call. A subclass gets a non-virtual
			// call to the Java implementation, so an override that calls base does not come back
			// to itself through Java.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setChildrenDrawingOrderEnabledCompat_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setChildrenDrawingOrderEnabledCompat", "(Z)V"), __args);
		}
	}
}
