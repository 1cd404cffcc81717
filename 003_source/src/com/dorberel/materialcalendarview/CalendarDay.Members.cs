/*
 * Binds the Java CalendarDay class for managed code. The Day, Month and Year getters and CompareTo
 * each resolve their Java method ID on first use, cache it in a static field and call it through
 * JNI on this object's Handle, so every value comes from the Java object. The class reference they
 * rely on is looked up once and kept in java_class_handle. Instances come from the (year, month,
 * day) constructor, which creates a new Java object, or from the runtime wrapping an existing one
 * through the protected handle constructor.
 */
using System;
using Android.Runtime;

namespace MaterialCalendarLibrary {

	public partial class CalendarDay {

		/// <summary>
		/// Filled by JNIEnv.FindClass on the first read of class_ref and reused after that.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dorberel/materialcalendarview/CalendarDay", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the bound Java class and managed type, which the
		/// runtime uses to tell calls on this type from calls on a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CalendarDay); }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this wrapper takes over
		/// the JNI reference.
		/// </summary>
		protected CalendarDay (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_III;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarDay']/constructor[@name='CalendarDay' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register (".ctor", "(III)V", "")]
		public unsafe CalendarDay (int year, int month, int day)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Handle that is already set means a Java object is bound to this peer, so no second
			// one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (year);
				__args [1] = new JValue (month);
				__args [2] = new JValue (day);
				// A managed subclass is created from its own Java class, found through GetType and
				// the signature, so the Java object matches the subclass; only CalendarDay itself
				// uses the cached constructor ID.
				if (GetType () != typeof (CalendarDay)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(III)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(III)V", __args);
					return;
				}

				if (id_ctor_III == IntPtr.Zero)
					id_ctor_III = JNIEnv.GetMethodID (class_ref, "<init>", "(III)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_III, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_III, __args);
			} finally {
			}
		}

		static IntPtr id_getDay;
		public unsafe int Day {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarDay']/method[@name='getDay' and count(parameter)=0]"
			[Register ("getDay", "()I", "")]
			get {
				if (id_getDay == IntPtr.Zero)
					id_getDay = JNIEnv.GetMethodID (class_ref, "getDay", "()I");
				try {
					return JNIEnv.CallIntMethod  (Handle, id_getDay);
				} finally {
				}
			}
		}

		static IntPtr id_getMonth;
		public unsafe int Month {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarDay']/method[@name='getMonth' and count(parameter)=0]"
			[Register ("getMonth", "()I", "")]
			get {
				if (id_getMonth == IntPtr.Zero)
					id_getMonth = JNIEnv.GetMethodID (class_ref, "getMonth", "()I");
				try {
					return JNIEnv.CallIntMethod  (Handle, id_getMonth);
				} finally {
				}
			}
		}

		static IntPtr id_getYear;
		public unsafe int Year {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarDay']/method[@name='getYear' and count(parameter)=0]"
			[Register ("getYear", "()I", "")]
			get {
				if (id_getYear == IntPtr.Zero)
					id_getYear = JNIEnv.GetMethodID (class_ref, "getYear", "()I");
				try {
					return JNIEnv.CallIntMethod  (Handle, id_getYear);
				} finally {
				}
			}
		}

		static IntPtr id_compareTo_Ljava_lang_Object_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarDay']/method[@name='compareTo' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[Register ("compareTo", "(Ljava/lang/Object;)I", "")]
		public unsafe int CompareTo (global::Java.Lang.Object p0)
		{
			if (id_compareTo_Ljava_lang_Object_ == IntPtr.Zero)
				id_compareTo_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "compareTo", "(Ljava/lang/Object;)I");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				return JNIEnv.CallIntMethod  (Handle, id_compareTo_Ljava_lang_Object_, __args);
			} finally {
			}
		}
	}
}
