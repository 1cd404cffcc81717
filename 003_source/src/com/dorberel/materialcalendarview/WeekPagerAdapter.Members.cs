/*
 * Binds the Java WeekPagerAdapter class, routing its isInstanceOfView override to the Java
 * implementation through JNI.
 */
using System;
using Android.Runtime;

namespace MaterialCalendarLibrary {

	public partial class WeekPagerAdapter {

		/// <summary>
		/// The new modifier hides the base class's members of the same name, so class_ref here
		/// resolves this class and not the base one.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dorberel/materialcalendarview/WeekPagerAdapter", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (WeekPagerAdapter); }
		}

		protected WeekPagerAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_isInstanceOfView_Ljava_lang_Object_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='WeekPagerAdapter']/method[@name='isInstanceOfView' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[Register ("isInstanceOfView", "(Ljava/lang/Object;)Z", "GetIsInstanceOfView_Ljava_lang_Object_Handler")]
		protected override unsafe bool IsInstanceOfView (global::Java.Lang.Object p0)
		{
			if (id_isInstanceOfView_Ljava_lang_Object_ == IntPtr.Zero)
				id_isInstanceOfView_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "isInstanceOfView", "(Ljava/lang/Object;)Z");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Called on WeekPagerAdapter itself, this dispatches virtually. Called from a
				// managed subclass, it calls the Java implementation non-virtually, so base calls
				// reach Java instead of re-entering the subclass override; that ID is looked up on
				// every call.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isInstanceOfView_Ljava_lang_Object_, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isInstanceOfView", "(Ljava/lang/Object;)Z"), __args);
			} finally {
			}
		}
	}
}
