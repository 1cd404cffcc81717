/*
 * Wraps the Java class MonthArrayTitleFormatter, an ITitleFormatter built from a CharSequence
 * array, so C# can create it and call format. Two constructors, one taking ICharSequence[] and one
 * taking string[], each turn their argument into a Java array and call the same Java constructor.
 * FormatFormatted calls Java format and wraps the CharSequence it returns, and Format turns that
 * into a string. When Java calls format on a C# subclass, it reaches
 * n_Format_Lcom_dorberel_materialcalendarview_CalendarDay_ through the handler named in the
 * Register attribute, which runs FormatFormatted.
 */
using System;
using Android.Runtime;

namespace Com.Dorberel.Materialcalendarview.Format
{
	[global::Android.Runtime.Register ("com/dorberel/materialcalendarview/format/MonthArrayTitleFormatter", DoNotGenerateAcw=true)]
	public class MonthArrayTitleFormatter : global::Java.Lang.Object, global::Com.Dorberel.Materialcalendarview.Format.ITitleFormatter
	{
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor_arrayLjava_lang_CharSequence_;
		static Delegate cb_format_Lcom_dorberel_materialcalendarview_CalendarDay_;
		static IntPtr id_format_Lcom_dorberel_materialcalendarview_CalendarDay_;

		/// <summary>
		/// java_class_handle is passed by ref so the class lookup is stored and shared by every
		/// member.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dorberel/materialcalendarview/format/MonthArrayTitleFormatter", ref java_class_handle);
			}
		}

		/// <summary>
		/// These two properties let FormatFormatted tell an exact MonthArrayTitleFormatter from a
		/// managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (MonthArrayTitleFormatter); }
		}

		/// <summary>
		/// Wraps a Java object that already exists, with the given ownership, instead of creating a
		/// new one.
		/// </summary>
		protected MonthArrayTitleFormatter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "([Ljava/lang/CharSequence;)V", "")]
		public unsafe MonthArrayTitleFormatter (global::Java.Lang.ICharSequence[] p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means the Java peer already exists, so construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			// NewArray copies the managed elements into a new Java array, held as a local
			// reference.
			IntPtr native_p0 = JNIEnv.NewArray<global::Java.Lang.ICharSequence> (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// A managed subclass is created through its own Java type by signature, not
				// through the cached constructor ID.
				if (GetType () != typeof (MonthArrayTitleFormatter)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "([Ljava/lang/CharSequence;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "([Ljava/lang/CharSequence;)V", __args);
					return;
				}

				// The constructor ID is looked up once and reused. Both constructors share it
				// because they bind the same Java signature.
				if (id_ctor_arrayLjava_lang_CharSequence_ == IntPtr.Zero)
					id_ctor_arrayLjava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "<init>", "([Ljava/lang/CharSequence;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_arrayLjava_lang_CharSequence_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_arrayLjava_lang_CharSequence_, __args);
			} finally {
				// Runs after either return and on exceptions: the Java array's contents are copied
				// back into p0, then its local reference is released.
				if (p0 != null) {
					JNIEnv.CopyArray<global::Java.Lang.ICharSequence> (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Java strings are CharSequences, so a Java String array fits the same CharSequence[]
		/// constructor signature.
		/// </summary>
		[Register (".ctor", "([Ljava/lang/CharSequence;)V", "")]
		public unsafe MonthArrayTitleFormatter (string[] p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () != typeof (MonthArrayTitleFormatter)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "([Ljava/lang/CharSequence;)V", __args),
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
		/// The delegate is built once and cached, and the runtime fetches it by this method's name
		/// when Java format is bound.
		/// </summary>
		static Delegate GetFormat_Lcom_dorberel_materialcalendarview_CalendarDay_Handler ()
		{
			if (cb_format_Lcom_dorberel_materialcalendarview_CalendarDay_ == null)
				cb_format_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Format_Lcom_dorberel_materialcalendarview_CalendarDay_);
			return cb_format_Lcom_dorberel_materialcalendarview_CalendarDay_;
		}

		/// <summary>
		/// Both handles are wrapped without taking ownership, because Java still holds them.
		/// </summary>
		static IntPtr n_Format_Lcom_dorberel_materialcalendarview_CalendarDay_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			MonthArrayTitleFormatter __this = global::Java.Lang.Object.GetObject<MonthArrayTitleFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			MaterialCalendarLibrary.CalendarDay day = global::Java.Lang.Object.GetObject<MaterialCalendarLibrary.CalendarDay> (native_p0, JniHandleOwnership.DoNotTransfer);
			// A C# override of FormatFormatted therefore answers Java's format call, and its
			// result goes back as a local JNI reference.
			IntPtr __ret = CharSequence.ToLocalJniHandle (__this.FormatFormatted (day));
			return __ret;
		}

		[Register ("format", "(Lcom/dorberel/materialcalendarview/CalendarDay;)Ljava/lang/CharSequence;", "GetFormat_Lcom_dorberel_materialcalendarview_CalendarDay_Handler")]
		public virtual unsafe global::Java.Lang.ICharSequence FormatFormatted (MaterialCalendarLibrary.CalendarDay day)
		{
			// The method ID is cached on first use.
			if (id_format_Lcom_dorberel_materialcalendarview_CalendarDay_ == IntPtr.Zero)
				id_format_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNIEnv.GetMethodID (class_ref, "format", "(Lcom/dorberel/materialcalendarview/CalendarDay;)Ljava/lang/CharSequence;");

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (day);

			global::Java.Lang.ICharSequence __ret;
			// Exact type: virtual call. Subclass: non-virtual call to the Java format, so an
			// override calling base does not loop back through Java. TransferLocalRef gives the
			// wrapper ownership of the returned reference.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (JNIEnv.CallObjectMethod (Handle, id_format_Lcom_dorberel_materialcalendarview_CalendarDay_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "format", "(Lcom/dorberel/materialcalendarview/CalendarDay;)Ljava/lang/CharSequence;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// A convenience over FormatFormatted: a null result gives null, otherwise the text from
		/// ToString().
		/// </summary>
		public string Format (MaterialCalendarLibrary.CalendarDay day)
		{
			global::Java.Lang.ICharSequence __result = FormatFormatted (day);
			string __rsval = __result != null ? __result.ToString () : null;
			return __rsval;
		}
	}
}
