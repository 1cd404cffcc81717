/*
 * Wraps a Java CalendarPagerAdapter object reached through a JNI handle, so managed code can call
 * its isInstanceOfView. The method ID is looked up once, then each call passes its argument over
 * JNI and returns the Java boolean result.
 */
using System;
using Android.Runtime;

namespace MaterialCalendarLibrary {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerAdapter']"
	[global::Android.Runtime.Register ("com/dorberel/materialcalendarview/CalendarPagerAdapter", DoNotGenerateAcw=true)]
	internal class CalendarPagerAdapterInvoker : global::MaterialCalendarLibrary.CalendarPagerAdapter {

		/// <summary>
		/// Cached JNI method ID shared by all instances; zero until the first call looks it up.
		/// </summary>
		static IntPtr id_isInstanceOfView_Ljava_lang_Object_;
		public CalendarPagerAdapterInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		protected override Type ThresholdType {
			get { return typeof (CalendarPagerAdapterInvoker); }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerAdapter']/method[@name='isInstanceOfView' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[global::Android.Runtime.Register ("isInstanceOfView", "(Ljava/lang/Object;)Z", "GetIsInstanceOfView_Ljava_lang_Object_Handler")]
		protected override unsafe bool IsInstanceOfView (global::Java.Lang.Object p0)
		{
			// Only the first call pays for GetMethodID; later calls reuse the cached ID.
			if (id_isInstanceOfView_Ljava_lang_Object_ == IntPtr.Zero)
				id_isInstanceOfView_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "isInstanceOfView", "(Ljava/lang/Object;)Z");
			try {
				// One stack slot matches the single Object parameter in the signature.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				  // JNI dispatches virtually on this handle, so the Java-side implementation runs.
				  bool __ret = JNIEnv.CallBooleanMethod  (((global::Java.Lang.Object) this).Handle, id_isInstanceOfView_Ljava_lang_Object_, __args);
				return __ret;
			} finally {
			}
		}
	}
}
