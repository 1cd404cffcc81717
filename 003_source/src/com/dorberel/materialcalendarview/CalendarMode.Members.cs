/*
 * Binds the Java CalendarMode class: its class reference is looked up once and cached, and only an
 * internal handle constructor exists, so code outside this assembly cannot create instances.
 */
using System;
using Android.Runtime;

namespace MaterialCalendarLibrary {

	public sealed partial class CalendarMode {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dorberel/materialcalendarview/CalendarMode", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CalendarMode); }
		}

		internal CalendarMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
