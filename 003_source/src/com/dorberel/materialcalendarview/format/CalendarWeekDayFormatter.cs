/*
 * Wraps the Java CalendarWeekDayFormatter so managed code can build one, either with a
 * java.util.Calendar or with no argument, and format an int into text. Each constructor creates
 * the Java object over JNI and binds its handle to this wrapper. FormatFormatted calls Java's
 * format, Format converts the result to a string, and n_Format_I routes calls from Java to a
 * managed override. Class, constructor and method IDs are cached in static fields after their
 * first lookup.
 */
using System;
using Android.Runtime;

namespace Com.Dorberel.Materialcalendarview.Format
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dorberel.materialcalendarview.format']/class[@name='CalendarWeekDayFormatter']"
	[global::Android.Runtime.Register ("com/dorberel/materialcalendarview/format/CalendarWeekDayFormatter", DoNotGenerateAcw=true)]
	public class CalendarWeekDayFormatter : global::Java.Lang.Object, global::Com.Dorberel.Materialcalendarview.Format.IWeekDayFormatter {

		/// <summary>
		/// Holds the JNI class reference that FindClass stores the first time class_ref is read.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dorberel/materialcalendarview/format/CalendarWeekDayFormatter", ref java_class_handle);
			}
		}

		/// <summary>
		/// The base type and FormatFormatted use this to tell an exact instance from a managed
		/// subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CalendarWeekDayFormatter); }
		}

		/// <summary>
		/// Wraps an existing Java object; no Java constructor is called.
		/// </summary>
		protected CalendarWeekDayFormatter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Ljava_util_Calendar_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.dorberel.materialcalendarview.format']/class[@name='CalendarWeekDayFormatter']/constructor[@name='CalendarWeekDayFormatter' and count(parameter)=1 and parameter[1][@type='java.util.Calendar']]"
		[Register (".ctor", "(Ljava/util/Calendar;)V", "")]
		public unsafe CalendarWeekDayFormatter (global::Java.Util.Calendar p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Construction is skipped when a Java object is already attached, for example when
			// Java started the construction.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JValue* __args = stackalloc JValue [1];
				// p0 is passed as a Java object reference. Unlike the array constructors, nothing
				// has to be copied back or released afterwards.
				__args [0] = new JValue (p0);
				// A managed subclass gets a Java instance of its own Java type, so Java-side calls
				// to format can reach its override.
				if (((object) this).GetType () != typeof (CalendarWeekDayFormatter)) {
					SetHandle (
							JNIEnv.StartCreateInstance (((object) this).GetType (), "(Ljava/util/Calendar;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/util/Calendar;)V", __args);
					return;
				}

				// The ID is looked up on the first exact-type construction and kept for later
				// ones.
				if (id_ctor_Ljava_util_Calendar_ == IntPtr.Zero)
					id_ctor_Ljava_util_Calendar_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/util/Calendar;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_util_Calendar_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_util_Calendar_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Method ID of the no-argument Java constructor, cached separately from the Calendar
		/// constructor's ID.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.dorberel.materialcalendarview.format']/class[@name='CalendarWeekDayFormatter']/constructor[@name='CalendarWeekDayFormatter' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public CalendarWeekDayFormatter ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Same subclass check as the Calendar constructor, with no arguments passed.
				if (((object) this).GetType () != typeof (CalendarWeekDayFormatter)) {
					SetHandle (
							JNIEnv.StartCreateInstance (((object) this).GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static Delegate cb_format_I;
		/// <summary>
		/// The delegate is built once. The Register attribute on FormatFormatted points the runtime
		/// at this method so it can bind Java's format.
		/// </summary>
		static Delegate GetFormat_IHandler ()
		{
			if (cb_format_I == null)
				cb_format_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_Format_I);
			return cb_format_I;
		}

		static IntPtr n_Format_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// Finds the managed peer of the Java object without taking ownership of the caller's
			// reference.
			CalendarWeekDayFormatter __this = global::Java.Lang.Object.GetObject<CalendarWeekDayFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return CharSequence.ToLocalJniHandle (__this.FormatFormatted (p0));
		}

		static IntPtr id_format_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview.format']/class[@name='CalendarWeekDayFormatter']/method[@name='format' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("format", "(I)Ljava/lang/CharSequence;", "GetFormat_IHandler")]
		public virtual unsafe global::Java.Lang.ICharSequence FormatFormatted (int p0)
		{
			if (id_format_I == IntPtr.Zero)
				id_format_I = JNIEnv.GetMethodID (class_ref, "format", "(I)Ljava/lang/CharSequence;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// For an exact instance, this is a virtual JNI call. For a subclass, it is a
				// non-virtual call to this Java class's format, so a managed override that calls
				// base runs the Java code rather than looping back into the override.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_format_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "format", "(I)Ljava/lang/CharSequence;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		public string Format (int p0)
		{
			global::Java.Lang.ICharSequence __result = FormatFormatted (p0);
			// Null from Java stays null; otherwise the CharSequence's text is returned.
			string __rsval = __result != null ? __result.ToString () : null;
			return __rsval;
		}

		public static class InterfaceConsts {

			static IntPtr DEFAULT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dorberel.materialcalendarview.format']/interface[@name='WeekDayFormatter']/field[@name='DEFAULT']"
			[Register ("DEFAULT")]
			public static global::Com.Dorberel.Materialcalendarview.Format.IWeekDayFormatter Default {
				get {
					// DEFAULT is a static field of the WeekDayFormatter interface, read here
					// through this class's reference. The field ID is cached, but the value is
					// fetched on every access.
					if (DEFAULT_jfieldId == IntPtr.Zero)
						DEFAULT_jfieldId = JNIEnv.GetStaticFieldID (CalendarWeekDayFormatter.class_ref, "DEFAULT", "Lcom/dorberel/materialcalendarview/format/WeekDayFormatter;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (CalendarWeekDayFormatter.class_ref, DEFAULT_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Dorberel.Materialcalendarview.Format.IWeekDayFormatter> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}
		}
	}
}
