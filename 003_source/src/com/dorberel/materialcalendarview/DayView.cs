/*
 * Wraps a Java calendar day view so managed code can create it and call its methods through JNI,
 * and so Java can call back into managed overrides. Each Java method has a pair of members. One is
 * a public or protected managed member that looks up and caches a JNI method ID, then calls into
 * Java. The other is a static n_ callback, handed out by the Get...Handler method named in the
 * member's Register attribute, which turns Java handles back into managed objects and calls the
 * virtual managed member. Calls dispatch virtually when the instance is exactly DayView and
 * non-virtually against the Java class otherwise, so a managed subclass that overrides a member
 * and calls base reaches the Java body instead of re-entering its own override.
 */
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Widget;
using Com.Dorberel.Materialcalendarview.Format;

namespace MaterialCalendarLibrary
{
	[Register("com/dorberel/materialcalendarview/DayView", DoNotGenerateAcw = true)]
	public partial class DayView : CheckedTextView
	{
		/// <summary>
		/// Java constructor signature taking a Context and a CalendarDay and returning void; both
		/// constructor paths below use it, so the lookup and the creation always agree.
		/// </summary>
		const string ConstructorSignature = "(Landroid/content/Context;Lcom/dorberel/materialcalendarview/CalendarDay;)V";

		/// <summary>
		/// Class reference filled by JNIEnv.FindClass on the first read of class_ref and reused on
		/// later reads.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Constructor method ID, looked up once on the first construction of an exact DayView.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Lcom_dorberel_materialcalendarview_CalendarDay_;
		/// <summary>
		/// Each cb_ field caches the delegate built by its handler method, and each id_ field
		/// caches a JNI method ID; null or zero means not yet built or looked up.
		/// </summary>
		static Delegate cb_getDate;
		static IntPtr id_getDate;
		static Delegate cb_getLabel;
		static IntPtr id_getLabel;
		static Delegate cb_setCustomBackground_Landroid_graphics_drawable_Drawable_;
		static IntPtr id_setCustomBackground_Landroid_graphics_drawable_Drawable_;
		static Delegate cb_setDay_Lcom_dorberel_materialcalendarview_CalendarDay_;
		static IntPtr id_setDay_Lcom_dorberel_materialcalendarview_CalendarDay_;
		static Delegate cb_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_;
		static IntPtr id_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_;
		static Delegate cb_setSelectionColor_I;
		static IntPtr id_setSelectionColor_I;
		static Delegate cb_setSelectionDrawable_Landroid_graphics_drawable_Drawable_;
		static IntPtr id_setSelectionDrawable_Landroid_graphics_drawable_Drawable_;
		static Delegate cb_setupSelection_IZZ;
		static IntPtr id_setupSelection_IZZ;

		/// <summary>
		/// Passing the field by ref lets FindClass fill java_class_handle on first use and return
		/// the cached value afterwards.
		/// </summary>
		internal static IntPtr class_ref
		{
			get { return JNIEnv.FindClass("com/dorberel/materialcalendarview/DayView", ref java_class_handle); }
		}

		/// <summary>
		/// Compared against GetType() in every member to choose between virtual and non-virtual
		/// Java calls.
		/// </summary>
		protected override IntPtr ThresholdClass
		{
			get { return class_ref; }
		}

		protected override Type ThresholdType
		{
			get { return typeof(DayView); }
		}

		/// <summary>
		/// Used when wrapping a Java object that already exists; transfer says whether this wrapper
		/// takes over the passed reference or leaves it with the caller.
		/// </summary>
		protected DayView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// Constructor registered for the Java &lt;init&gt; with ConstructorSignature, so Java-side
		/// creation and managed creation map to the same constructor.
		/// </summary>
		[Register(".ctor", ConstructorSignature, "")]
		public unsafe DayView(Context context, CalendarDay day) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java peer is already attached to this object, so it returns
			// without creating a second one.
			if (Handle != IntPtr.Zero)
				return;

			// Stack memory for the two JNI arguments; it stays valid only until the constructor
			// returns, which covers both create calls.
			JValue* args = stackalloc JValue[2];
			args[0] = new JValue(context);
			args[1] = new JValue(day);

			// A managed subclass needs a Java instance of its own registered Java type, so
			// creation goes by managed type rather than through DayView's class and cached
			// constructor ID.
			if (GetType() != typeof(DayView))
			{
				SetHandle(JNIEnv.StartCreateInstance(GetType(), ConstructorSignature, args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, ConstructorSignature, args);
				return;
			}

			// Only the exact DayView path caches the constructor ID; the subclass path above
			// resolves its constructor through the type each time.
			if (id_ctor_Landroid_content_Context_Lcom_dorberel_materialcalendarview_CalendarDay_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNIEnv.GetMethodID(class_ref, "<init>", ConstructorSignature);
			// Allocation and the Java constructor call are split so SetHandle can attach the new
			// local reference to this wrapper before the Java constructor body runs.
			SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Landroid_content_Context_Lcom_dorberel_materialcalendarview_CalendarDay_, args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Landroid_content_Context_Lcom_dorberel_materialcalendarview_CalendarDay_, args);
		}

		/// <summary>
		/// Named in the Register attribute on the Date getter; it builds the native callback
		/// delegate once and returns the same instance on later calls.
		/// </summary>
		static Delegate GetGetDateHandler()
		{
			if (cb_getDate == null)
				cb_getDate = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetDate));
			return cb_getDate;
		}

		/// <summary>
		/// Java-to-managed entry for getDate: the view is wrapped without taking ownership of the
		/// caller's reference, and the virtual Date is read so a managed override runs. The result
		/// goes back as a new local reference for Java to own.
		/// </summary>
		static IntPtr n_GetDate(IntPtr jnienv, IntPtr native__this)
		{
			var view = GetObject<DayView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(view.Date);
		}

		public virtual CalendarDay Date
		{
			[Register("getDate", "()Lcom/dorberel/materialcalendarview/CalendarDay;", "GetGetDateHandler")]
			get
			{
				const string signature = "()Lcom/dorberel/materialcalendarview/CalendarDay;";
				if (id_getDate == IntPtr.Zero)
					id_getDate = JNIEnv.GetMethodID(class_ref, "getDate", signature);

				IntPtr result;
				// Only an exact DayView uses the cached ID; a subclass looks up getDate on
				// ThresholdClass on every call, because that non-virtual call must reach the Java
				// implementation.
				if (GetType() == ThresholdType)
					result = JNIEnv.CallObjectMethod(Handle, id_getDate);
				else
					result = JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getDate", signature));
				// TransferLocalRef gives the local reference returned by Java to the wrapper, so
				// the caller does not release it.
				return GetObject<CalendarDay>(result, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetLabelHandler()
		{
			if (cb_getLabel == null)
				cb_getLabel = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetLabel));
			return cb_getLabel;
		}

		static IntPtr n_GetLabel(IntPtr jnienv, IntPtr native__this)
		{
			// Same wrapping as n_GetDate; the managed string is then copied into a new Java string
			// for the caller.
			var view = GetObject<DayView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString(view.Label);
		}

		public virtual string Label
		{
			[Register("getLabel", "()Ljava/lang/String;", "GetGetLabelHandler")]
			get
			{
				const string signature = "()Ljava/lang/String;";
				if (id_getLabel == IntPtr.Zero)
					id_getLabel = JNIEnv.GetMethodID(class_ref, "getLabel", signature);

				IntPtr result;
				if (GetType() == ThresholdType)
					result = JNIEnv.CallObjectMethod(Handle, id_getLabel);
				else
					result = JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getLabel", signature));
				// GetString converts the Java string to a managed one and, with TransferLocalRef,
				// takes over the returned local reference.
				return JNIEnv.GetString(result, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetSetCustomBackground_Landroid_graphics_drawable_Drawable_Handler()
		{
			if (cb_setCustomBackground_Landroid_graphics_drawable_Drawable_ == null)
				cb_setCustomBackground_Landroid_graphics_drawable_Drawable_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_SetCustomBackground_Landroid_graphics_drawable_Drawable_));
			return cb_setCustomBackground_Landroid_graphics_drawable_Drawable_;
		}

		/// <summary>
		/// Both objects are wrapped with DoNotTransfer because their references belong to the Java
		/// caller's frame.
		/// </summary>
		static void n_SetCustomBackground_Landroid_graphics_drawable_Drawable_(IntPtr jnienv, IntPtr native__this, IntPtr native_drawable)
		{
			var view = GetObject<DayView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var drawable = GetObject<Drawable>(native_drawable, JniHandleOwnership.DoNotTransfer);
			view.SetCustomBackground(drawable);
		}

		[Register("setCustomBackground", "(Landroid/graphics/drawable/Drawable;)V", "GetSetCustomBackground_Landroid_graphics_drawable_Drawable_Handler")]
		public virtual unsafe void SetCustomBackground(Drawable drawable)
		{
			const string signature = "(Landroid/graphics/drawable/Drawable;)V";
			if (id_setCustomBackground_Landroid_graphics_drawable_Drawable_ == IntPtr.Zero)
				id_setCustomBackground_Landroid_graphics_drawable_Drawable_ = JNIEnv.GetMethodID(class_ref, "setCustomBackground", signature);

			// One-slot argument block; the drawable's handle is passed as the single object
			// argument the signature declares.
			JValue* args = stackalloc JValue[1];
			args[0] = new JValue(drawable);
			if (GetType() == ThresholdType)
				JNIEnv.CallVoidMethod(Handle, id_setCustomBackground_Landroid_graphics_drawable_Drawable_, args);
			else
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setCustomBackground", signature), args);
		}

		static Delegate GetSetDay_Lcom_dorberel_materialcalendarview_CalendarDay_Handler()
		{
			if (cb_setDay_Lcom_dorberel_materialcalendarview_CalendarDay_ == null)
				cb_setDay_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_SetDay_Lcom_dorberel_materialcalendarview_CalendarDay_));
			return cb_setDay_Lcom_dorberel_materialcalendarview_CalendarDay_;
		}

		/// <summary>
		/// Java-to-managed entry for setDay; it calls the virtual SetDay so a managed override
		/// receives the day.
		/// </summary>
		static void n_SetDay_Lcom_dorberel_materialcalendarview_CalendarDay_(IntPtr jnienv, IntPtr native__this, IntPtr native_day)
		{
			var view = GetObject<DayView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var day = GetObject<CalendarDay>(native_day, JniHandleOwnership.DoNotTransfer);
			view.SetDay(day);
		}

		[Register("setDay", "(Lcom/dorberel/materialcalendarview/CalendarDay;)V", "GetSetDay_Lcom_dorberel_materialcalendarview_CalendarDay_Handler")]
		public virtual unsafe void SetDay(CalendarDay day)
		{
			const string signature = "(Lcom/dorberel/materialcalendarview/CalendarDay;)V";
			if (id_setDay_Lcom_dorberel_materialcalendarview_CalendarDay_ == IntPtr.Zero)
				id_setDay_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNIEnv.GetMethodID(class_ref, "setDay", signature);

			// The day's handle becomes the single argument; the call dispatch matches the other
			// setters.
			JValue* args = stackalloc JValue[1];
			args[0] = new JValue(day);
			if (GetType() == ThresholdType)
				JNIEnv.CallVoidMethod(Handle, id_setDay_Lcom_dorberel_materialcalendarview_CalendarDay_, args);
			else
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setDay", signature), args);
		}

		static Delegate GetSetDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_Handler()
		{
			if (cb_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_ == null)
				cb_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_SetDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_));
			return cb_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_;
		}

		/// <summary>
		/// The formatter reference is wrapped as IDayFormatter, so an object passed from Java is
		/// usable through the interface type.
		/// </summary>
		static void n_SetDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_(IntPtr jnienv, IntPtr native__this, IntPtr native_formatter)
		{
			var view = GetObject<DayView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var formatter = GetObject<IDayFormatter>(native_formatter, JniHandleOwnership.DoNotTransfer);
			view.SetDayFormatter(formatter);
		}

		[Register("setDayFormatter", "(Lcom/dorberel/materialcalendarview/format/DayFormatter;)V", "GetSetDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_Handler")]
		public virtual unsafe void SetDayFormatter(IDayFormatter formatter)
		{
			const string signature = "(Lcom/dorberel/materialcalendarview/format/DayFormatter;)V";
			if (id_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_ == IntPtr.Zero)
				id_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_ = JNIEnv.GetMethodID(class_ref, "setDayFormatter", signature);

			JValue* args = stackalloc JValue[1];
			// The formatter is passed to Java by its handle, so a managed implementation must have
			// a Java peer for this to work.
			args[0] = new JValue(formatter);
			if (GetType() == ThresholdType)
				JNIEnv.CallVoidMethod(Handle, id_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_, args);
			else
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setDayFormatter", signature), args);
		}

		static Delegate GetSetSelectionColor_IHandler()
		{
			if (cb_setSelectionColor_I == null)
				cb_setSelectionColor_I = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, int>(n_SetSelectionColor_I));
			return cb_setSelectionColor_I;
		}

		/// <summary>
		/// The int colour needs no wrapping and passes straight through to the virtual managed
		/// setter.
		/// </summary>
		static void n_SetSelectionColor_I(IntPtr jnienv, IntPtr native__this, int color)
		{
			var view = GetObject<DayView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			view.SetSelectionColor(color);
		}

		[Register("setSelectionColor", "(I)V", "GetSetSelectionColor_IHandler")]
		public virtual unsafe void SetSelectionColor(int color)
		{
			const string signature = "(I)V";
			if (id_setSelectionColor_I == IntPtr.Zero)
				id_setSelectionColor_I = JNIEnv.GetMethodID(class_ref, "setSelectionColor", signature);

			JValue* args = stackalloc JValue[1];
			// The colour travels unchanged as a Java int, matching the (I)V signature.
			args[0] = new JValue(color);
			if (GetType() == ThresholdType)
				JNIEnv.CallVoidMethod(Handle, id_setSelectionColor_I, args);
			else
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setSelectionColor", signature), args);
		}

		static Delegate GetSetSelectionDrawable_Landroid_graphics_drawable_Drawable_Handler()
		{
			if (cb_setSelectionDrawable_Landroid_graphics_drawable_Drawable_ == null)
				cb_setSelectionDrawable_Landroid_graphics_drawable_Drawable_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_SetSelectionDrawable_Landroid_graphics_drawable_Drawable_));
			return cb_setSelectionDrawable_Landroid_graphics_drawable_Drawable_;
		}

		static void n_SetSelectionDrawable_Landroid_graphics_drawable_Drawable_(IntPtr jnienv, IntPtr native__this, IntPtr native_drawable)
		{
			var view = GetObject<DayView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var drawable = GetObject<Drawable>(native_drawable, JniHandleOwnership.DoNotTransfer);
			view.SetSelectionDrawable(drawable);
		}

		[Register("setSelectionDrawable", "(Landroid/graphics/drawable/Drawable;)V", "GetSetSelectionDrawable_Landroid_graphics_drawable_Drawable_Handler")]
		public virtual unsafe void SetSelectionDrawable(Drawable drawable)
		{
			const string signature = "(Landroid/graphics/drawable/Drawable;)V";
			if (id_setSelectionDrawable_Landroid_graphics_drawable_Drawable_ == IntPtr.Zero)
				id_setSelectionDrawable_Landroid_graphics_drawable_Drawable_ = JNIEnv.GetMethodID(class_ref, "setSelectionDrawable", signature);

			JValue* args = stackalloc JValue[1];
			args[0] = new JValue(drawable);
			if (GetType() == ThresholdType)
				JNIEnv.CallVoidMethod(Handle, id_setSelectionDrawable_Landroid_graphics_drawable_Drawable_, args);
			else
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setSelectionDrawable", signature), args);
		}

		static Delegate GetSetupSelection_IZZHandler()
		{
			if (cb_setupSelection_IZZ == null)
				cb_setupSelection_IZZ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, int, bool, bool>(n_SetupSelection_IZZ));
			return cb_setupSelection_IZZ;
		}

		/// <summary>
		/// Java booleans arrive already converted to bool, and the int flag value arrives
		/// unchanged; the view itself is the only object that needs wrapping.
		/// </summary>
		static void n_SetupSelection_IZZ(IntPtr jnienv, IntPtr native__this, int showOtherDates, bool inRange, bool inMonth)
		{
			var view = GetObject<DayView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			view.SetupSelection(showOtherDates, inRange, inMonth);
		}

		/// <summary>
		/// The IntDef attribute marks showOtherDates as a flag set built from the listed
		/// MaterialCalendarView constants, so values can be combined bitwise. Being protected, this
		/// is reached from subclasses and, through the registered handler, from Java.
		/// </summary>
		[Register("setupSelection", "(IZZ)V", "GetSetupSelection_IZZHandler")]
		protected virtual unsafe void SetupSelection(
			[IntDef(Flag = true, Type = "MaterialCalendarLibrary.MaterialCalendarView", Fields = new string[] { "ShowNone", "ShowAll", "ShowDefaults", "ShowOutOfRange", "ShowOtherMonths", "ShowDecoratedDisabled" })] int showOtherDates,
			bool inRange,
			bool inMonth)
		{
			const string signature = "(IZZ)V";
			if (id_setupSelection_IZZ == IntPtr.Zero)
				id_setupSelection_IZZ = JNIEnv.GetMethodID(class_ref, "setupSelection", signature);

			// Arguments are filled in the order the (IZZ)V signature declares: the int flags
			// first, then inRange and inMonth; swapping the slots would pass values into the wrong
			// Java parameters.
			JValue* args = stackalloc JValue[3];
			args[0] = new JValue(showOtherDates);
			args[1] = new JValue(inRange);
			args[2] = new JValue(inMonth);
			// As in the other members, a subclass takes the non-virtual branch and re-looks up
			// setupSelection on each call.
			if (GetType() == ThresholdType)
				JNIEnv.CallVoidMethod(Handle, id_setupSelection_IZZ, args);
			else
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setupSelection", signature), args);
		}
	}
}
