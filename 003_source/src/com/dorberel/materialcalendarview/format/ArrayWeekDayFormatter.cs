/*
 * Wraps the Java ArrayWeekDayFormatter so managed code can create one from an array of char
 * sequences or strings, then ask it to format an int as text. The constructors create the Java
 * object through JNI and attach its handle to this wrapper. FormatFormatted calls Java's format,
 * Format turns that result into a .NET string, and n_Format_I carries calls from Java back into a
 * managed override. JNI class, constructor and method IDs are looked up once and kept in static
 * fields.
 */
using System;
using Android.Runtime;

namespace Com.Dorberel.Materialcalendarview.Format
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dorberel.materialcalendarview.format']/class[@name='ArrayWeekDayFormatter']"
	[global::Android.Runtime.Register ("com/dorberel/materialcalendarview/format/ArrayWeekDayFormatter", DoNotGenerateAcw=true)]
	public class ArrayWeekDayFormatter : global::Java.Lang.Object, global::Com.Dorberel.Materialcalendarview.Format.IWeekDayFormatter {

		/// <summary>
		/// JNIEnv.FindClass fills this on the first read of class_ref, and the value is reused
		/// afterwards.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dorberel/materialcalendarview/format/ArrayWeekDayFormatter", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base type which Java class and managed type
		/// this wrapper stands for. FormatFormatted compares against them to choose between a
		/// virtual and a non-virtual call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ArrayWeekDayFormatter); }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists, so no Java constructor
		/// runs.
		/// </summary>
		protected ArrayWeekDayFormatter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_arrayLjava_lang_CharSequence_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.dorberel.materialcalendarview.format']/class[@name='ArrayWeekDayFormatter']/constructor[@name='ArrayWeekDayFormatter' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence[]']]"
		[Register (".ctor", "([Ljava/lang/CharSequence;)V", "")]
		public unsafe ArrayWeekDayFormatter (global::Java.Lang.ICharSequence[] p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java object already exists, for example when Java itself
			// began construction. Creating another would leave two Java objects for one wrapper.
			if (Handle != IntPtr.Zero)
				return;

			// The managed array is copied into a new Java array; its local reference is released
			// in the finally block.
			IntPtr native_p0 = JNIEnv.NewArray<global::Java.Lang.ICharSequence> (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// A managed subclass needs a Java object of its own Java type so that Java calls
				// reach its overrides. The type-based overload builds that instance instead of a
				// plain ArrayWeekDayFormatter.
				if (((object) this).GetType () != typeof (ArrayWeekDayFormatter)) {
					SetHandle (
							JNIEnv.StartCreateInstance (((object) this).GetType (), "([Ljava/lang/CharSequence;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "([Ljava/lang/CharSequence;)V", __args);
					return;
				}

				// Both array constructors share this cached ID because they call the same Java
				// constructor signature.
				if (id_ctor_arrayLjava_lang_CharSequence_ == IntPtr.Zero)
					id_ctor_arrayLjava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "<init>", "([Ljava/lang/CharSequence;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_arrayLjava_lang_CharSequence_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_arrayLjava_lang_CharSequence_, __args);
			} finally {
				// Any element changes the Java constructor made are copied back into p0 before the
				// local reference is freed. A null p0 skips both steps.
				if (p0 != null) {
					JNIEnv.CopyArray<global::Java.Lang.ICharSequence> (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Calls the same Java constructor as above, but takes plain strings, which are turned into
		/// a Java CharSequence array.
		/// </summary>
		[Register (".ctor", "([Ljava/lang/CharSequence;)V", "")]
		public unsafe ArrayWeekDayFormatter (string[] p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (((object) this).GetType () != typeof (ArrayWeekDayFormatter)) {
					SetHandle (
							JNIEnv.StartCreateInstance (((object) this).GetType (), "([Ljava/lang/CharSequence;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "([Ljava/lang/CharSequence;)V", __args);
					return;
				}

				if (id_ctor_arrayLjava_lang_CharSequence_ == IntPtr.Zero)
					id_ctor_arrayLjava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "<init>", "([Ljava/lang/CharSequence;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_arrayLjava_lang_CharSequence_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_arrayLjava_lang_CharSequence_, __args);
			} finally {
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// The delegate is created on first request and then cached. The Register attribute on
		/// FormatFormatted names GetFormat_IHandler, so the runtime can bind Java's format to
		/// n_Format_I.
		/// </summary>
		static Delegate cb_format_I;
		static Delegate GetFormat_IHandler ()
		{
			if (cb_format_I == null)
				cb_format_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_Format_I);
			return cb_format_I;
		}

		static IntPtr n_Format_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// DoNotTransfer is used because the reference belongs to the Java caller; the lookup
			// returns the existing managed peer.
			ArrayWeekDayFormatter __this = global::Java.Lang.Object.GetObject<ArrayWeekDayFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed result is handed back to Java as a local JNI reference.
			return CharSequence.ToLocalJniHandle (__this.FormatFormatted (p0));
		}

		static IntPtr id_format_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview.format']/class[@name='ArrayWeekDayFormatter']/method[@name='format' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("format", "(I)Ljava/lang/CharSequence;", "GetFormat_IHandler")]
		public virtual unsafe global::Java.Lang.ICharSequence FormatFormatted (int p0)
		{
			if (id_format_I == IntPtr.Zero)
				id_format_I = JNIEnv.GetMethodID (class_ref, "format", "(I)Ljava/lang/CharSequence;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// For an exact ArrayWeekDayFormatter, a normal virtual call is enough. For a
				// managed subclass, the call is non-virtual and pinned to this Java class, so an
				// override that calls base reaches the Java code instead of being dispatched back
				// into itself. Either way, the returned local reference is handed to the wrapper.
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
			// A null CharSequence from Java gives null here; otherwise the result is the
			// sequence's text.
			string __rsval = __result != null ? __result.ToString () : null;
			return __rsval;
		}

		public static class InterfaceConsts {

			static IntPtr DEFAULT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dorberel.materialcalendarview.format']/interface[@name='WeekDayFormatter']/field[@name='DEFAULT']"
			[Register ("DEFAULT")]
			public static global::Com.Dorberel.Materialcalendarview.Format.IWeekDayFormatter Default {
				get {
					// Only the field ID is cached. The field's value is read from Java on every
					// access, so each read can produce a new wrapper.
					if (DEFAULT_jfieldId == IntPtr.Zero)
						DEFAULT_jfieldId = JNIEnv.GetStaticFieldID (ArrayWeekDayFormatter.class_ref, "DEFAULT", "Lcom/dorberel/materialcalendarview/format/WeekDayFormatter;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (ArrayWeekDayFormatter.class_ref, DEFAULT_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Dorberel.Materialcalendarview.Format.IWeekDayFormatter> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}
		}
	}
}
