/*
 * Binds the Java MaterialCalendarView view for managed code: a constructor that creates the Java
 * view from a context and attribute set, JNI wrappers that select dates, set month titles and
 * week-day labels and register date and month listeners, and a virtual month-change dispatch. The
 * DateChanged and MonthChanged events sit on the listener setters, each through one shared
 * implementor that Java receives on the first subscription and loses when the last handler leaves.
 * The wrappers resolve Java method IDs on first call and cache them in static fields, relying on
 * the class reference cached in java_class_handle.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace MaterialCalendarLibrary {

	public partial class MaterialCalendarView {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/field[@name='SELECTION_MODE_MULTIPLE']"
		[Register ("SELECTION_MODE_MULTIPLE")]
		public const int SelectionModeMultiple = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/field[@name='SELECTION_MODE_RANGE']"
		[Register ("SELECTION_MODE_RANGE")]
		public const int SelectionModeRange = (int) 3;

		/// <summary>
		/// Set on the first read of class_ref and shared by every method-ID lookup in this class.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dorberel/materialcalendarview/MaterialCalendarView", ref java_class_handle);
			}
		}

		/// <summary>
		/// Compared with GetType in the dispatch method to tell calls on the bound type from calls
		/// on a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (MaterialCalendarView); }
		}

		/// <summary>
		/// Wraps an existing Java view; transfer decides who owns the JNI reference.
		/// </summary>
		protected MaterialCalendarView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/constructor[@name='MaterialCalendarView' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe MaterialCalendarView (global::Android.Content.Context p0, global::Android.Util.IAttributeSet p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Handle that is already set means a Java object exists for this peer, so
			// construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// For a managed subclass, the Java object is created from that subclass's own Java
				// class by signature, so its overrides are reachable from Java; the cached ID
				// below serves only MaterialCalendarView itself.
				if (GetType () != typeof (MaterialCalendarView)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __args);
					return;
				}

				// Resolved once, then reused by every later construction of a plain
				// MaterialCalendarView.
				if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;)V");
				// StartCreateInstance allocates the Java object and this wrapper takes over its
				// local reference; FinishCreateInstance then runs the Java constructor on it with
				// the same two arguments.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args);
			} finally {
			}
		}

		static IntPtr id_addDecorator_Lcom_dorberel_materialcalendarview_DayViewDecorator_;
		static IntPtr id_addDecorators_arrayLcom_dorberel_materialcalendarview_DayViewDecorator_;
		static IntPtr id_addDecorators_Ljava_util_Collection_;
		static IntPtr id_allowClickDaysOutsideCurrentMonth;
		static IntPtr id_canGoBack;
		static IntPtr id_canGoForward;
		static IntPtr id_clearSelection;
		static IntPtr id_dispatchOnDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_Z;
		static IntPtr id_getFirstDayOfWeek;
		static Delegate cb_getLeftArrowMask;
		static Delegate cb_setLeftArrowMask_Landroid_graphics_drawable_Drawable_;
		static IntPtr id_getLeftArrowMask;
		static IntPtr id_setLeftArrowMask_Landroid_graphics_drawable_Drawable_;
		static Delegate cb_getMaximumDate;
		static IntPtr id_getMaximumDate;
		static Delegate cb_getMinimumDate;
		static IntPtr id_getMinimumDate;
		static Delegate cb_isPagingEnabled;
		static Delegate cb_setPagingEnabled_Z;
		static IntPtr id_isPagingEnabled;
		static IntPtr id_setPagingEnabled_Z;
		static Delegate cb_getRightArrowMask;
		static Delegate cb_setRightArrowMask_Landroid_graphics_drawable_Drawable_;
		static IntPtr id_getRightArrowMask;
		static IntPtr id_setRightArrowMask_Landroid_graphics_drawable_Drawable_;
		static Delegate cb_getSelectedDate;
		static Delegate cb_setSelectedDate_Lcom_dorberel_materialcalendarview_CalendarDay_;
		static IntPtr id_getSelectedDate;
		static IntPtr id_setSelectedDate_Lcom_dorberel_materialcalendarview_CalendarDay_;
		static Delegate cb_getSelectedDates;
		static IntPtr id_getSelectedDates;
		static Delegate cb_getSelectionColor;
		static Delegate cb_setSelectionColor_I;
		static IntPtr id_getSelectionColor;
		static IntPtr id_setSelectionColor_I;
		static Delegate cb_getSelectionMode;
		static Delegate cb_setSelectionMode_I;
		static IntPtr id_getSelectionMode;
		static IntPtr id_setSelectionMode_I;
		static Delegate cb_getShowOtherDates;
		static Delegate cb_setShowOtherDates_I;
		static IntPtr id_getShowOtherDates;
		static IntPtr id_setShowOtherDates_I;
		static Delegate cb_getTileHeight;

		static IntPtr id_dispatchOnMonthChanged_Lcom_dorberel_materialcalendarview_CalendarDay_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='dispatchOnMonthChanged' and count(parameter)=1 and parameter[1][@type='com.dorberel.materialcalendarview.CalendarDay']]"
		[Register ("dispatchOnMonthChanged", "(Lcom/dorberel/materialcalendarview/CalendarDay;)V", "GetDispatchOnMonthChanged_Lcom_dorberel_materialcalendarview_CalendarDay_Handler")]
		protected virtual unsafe void DispatchOnMonthChanged (global::MaterialCalendarLibrary.CalendarDay p0)
		{
			// The ID cached here serves only the virtual call below; the subclass path looks its
			// ID up on ThresholdClass on every call.
			if (id_dispatchOnMonthChanged_Lcom_dorberel_materialcalendarview_CalendarDay_ == IntPtr.Zero)
				id_dispatchOnMonthChanged_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNIEnv.GetMethodID (class_ref, "dispatchOnMonthChanged", "(Lcom/dorberel/materialcalendarview/CalendarDay;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Called on MaterialCalendarView itself, this dispatches virtually in Java. Called
				// from a managed subclass, for example as a base call inside an override, it calls
				// the Java implementation non-virtually, so the call does not travel back through
				// Java into the override and recurse.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_dispatchOnMonthChanged_Lcom_dorberel_materialcalendarview_CalendarDay_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "dispatchOnMonthChanged", "(Lcom/dorberel/materialcalendarview/CalendarDay;)V"), __args);
			} finally {
			}
		}

		static IntPtr id_setDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='setDateSelected' and count(parameter)=2 and parameter[1][@type='com.dorberel.materialcalendarview.CalendarDay'] and parameter[2][@type='boolean']]"
		[Register ("setDateSelected", "(Lcom/dorberel/materialcalendarview/CalendarDay;Z)V", "")]
		public unsafe void SetDateSelected (global::MaterialCalendarLibrary.CalendarDay p0, bool p1)
		{
			// Not virtual, so it always calls through the cached ID, with no subclass check.
			if (id_setDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_Z == IntPtr.Zero)
				id_setDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_Z = JNIEnv.GetMethodID (class_ref, "setDateSelected", "(Lcom/dorberel/materialcalendarview/CalendarDay;Z)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod  (Handle, id_setDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_Z, __args);
			} finally {
			}
		}

		static IntPtr id_setTitleMonths_arrayLjava_lang_CharSequence_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='setTitleMonths' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence[]']]"
		[Register ("setTitleMonths", "([Ljava/lang/CharSequence;)V", "")]
		public unsafe void SetTitleMonths (string[] p0)
		{
			if (id_setTitleMonths_arrayLjava_lang_CharSequence_ == IntPtr.Zero)
				id_setTitleMonths_arrayLjava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "setTitleMonths", "([Ljava/lang/CharSequence;)V");
			// The managed strings are copied into a new Java array, since JNI passes only Java
			// objects; this local reference is released in the finally block.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod  (Handle, id_setTitleMonths_arrayLjava_lang_CharSequence_, __args);
			} finally {
				// With a non-null p0, any changes Java made to the array's elements are copied
				// back into p0 before the local reference is freed; with a null p0, both steps are
				// skipped.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		static IntPtr id_setWeekDayLabels_arrayLjava_lang_CharSequence_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='setWeekDayLabels' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence[]']]"
		[Register ("setWeekDayLabels", "([Ljava/lang/CharSequence;)V", "")]
		public unsafe void SetWeekDayLabels (string[] p0)
		{
			if (id_setWeekDayLabels_arrayLjava_lang_CharSequence_ == IntPtr.Zero)
				id_setWeekDayLabels_arrayLjava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "setWeekDayLabels", "([Ljava/lang/CharSequence;)V");
			// Same round trip as SetTitleMonths: a Java array is built from p0, passed, copied
			// back into p0 and released when p0 is not null.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod  (Handle, id_setWeekDayLabels_arrayLjava_lang_CharSequence_, __args);
			} finally {
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		static IntPtr id_setOnDateChangedListener_Lcom_dorberel_materialcalendarview_OnDateSelectedListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='setOnDateChangedListener' and count(parameter)=1 and parameter[1][@type='com.dorberel.materialcalendarview.OnDateSelectedListener']]"
		[Register ("setOnDateChangedListener", "(Lcom/dorberel/materialcalendarview/OnDateSelectedListener;)V", "")]
		public unsafe void SetOnDateChangedListener (global::MaterialCalendarLibrary.IOnDateSelectedListener p0)
		{
			// The remove accessor of DateChanged passes null here once no handlers remain.
			if (id_setOnDateChangedListener_Lcom_dorberel_materialcalendarview_OnDateSelectedListener_ == IntPtr.Zero)
				id_setOnDateChangedListener_Lcom_dorberel_materialcalendarview_OnDateSelectedListener_ = JNIEnv.GetMethodID (class_ref, "setOnDateChangedListener", "(Lcom/dorberel/materialcalendarview/OnDateSelectedListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod  (Handle, id_setOnDateChangedListener_Lcom_dorberel_materialcalendarview_OnDateSelectedListener_, __args);
			} finally {
			}
		}

		static IntPtr id_setOnMonthChangedListener_Lcom_dorberel_materialcalendarview_OnMonthChangedListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='setOnMonthChangedListener' and count(parameter)=1 and parameter[1][@type='com.dorberel.materialcalendarview.OnMonthChangedListener']]"
		[Register ("setOnMonthChangedListener", "(Lcom/dorberel/materialcalendarview/OnMonthChangedListener;)V", "")]
		public unsafe void SetOnMonthChangedListener (global::MaterialCalendarLibrary.IOnMonthChangedListener p0)
		{
			// The remove accessor of MonthChanged passes null here once no handlers remain.
			if (id_setOnMonthChangedListener_Lcom_dorberel_materialcalendarview_OnMonthChangedListener_ == IntPtr.Zero)
				id_setOnMonthChangedListener_Lcom_dorberel_materialcalendarview_OnMonthChangedListener_ = JNIEnv.GetMethodID (class_ref, "setOnMonthChangedListener", "(Lcom/dorberel/materialcalendarview/OnMonthChangedListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod  (Handle, id_setOnMonthChangedListener_Lcom_dorberel_materialcalendarview_OnMonthChangedListener_, __args);
			} finally {
			}
		}

#region "Event implementation for MaterialCalendarLibrary.IOnDateSelectedListener"
		public event EventHandler<global::MaterialCalendarLibrary.DateSelectedEventArgs> DateChanged {
			add {
				// EventHelper reuses the implementor held in
				// weak_implementor_SetOnDateChangedListener if it is still alive; otherwise it
				// creates one with __CreateIOnDateSelectedListenerImplementor, passes it to
				// SetOnDateChangedListener and stores it weakly, then adds the handler to it. All
				// subscribers therefore share one Java listener.
				global::Java.Interop.EventHelper.AddEventHandler<global::MaterialCalendarLibrary.IOnDateSelectedListener, global::MaterialCalendarLibrary.IOnDateSelectedListenerImplementor>(
						ref weak_implementor_SetOnDateChangedListener,
						__CreateIOnDateSelectedListenerImplementor,
						SetOnDateChangedListener,
						__h => __h.Handler += value);
			}
			remove {
				// The handler is removed from the shared implementor; when __IsEmpty reports that
				// no handlers are left, the Java listener is cleared with
				// SetOnDateChangedListener(null).
				global::Java.Interop.EventHelper.RemoveEventHandler<global::MaterialCalendarLibrary.IOnDateSelectedListener, global::MaterialCalendarLibrary.IOnDateSelectedListenerImplementor>(
						ref weak_implementor_SetOnDateChangedListener,
						global::MaterialCalendarLibrary.IOnDateSelectedListenerImplementor.__IsEmpty,
						__v => SetOnDateChangedListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Holds the date implementor weakly, so this field alone does not keep it alive; if it has
		/// been collected, the next subscription replaces it.
		/// </summary>
		WeakReference weak_implementor_SetOnDateChangedListener;

		/// <summary>
		/// Called by EventHelper only when no live implementor exists; the new one is constructed
		/// with this view.
		/// </summary>
		global::MaterialCalendarLibrary.IOnDateSelectedListenerImplementor __CreateIOnDateSelectedListenerImplementor ()
		{
			return new global::MaterialCalendarLibrary.IOnDateSelectedListenerImplementor (this);
		}
#endregion

#region "Event implementation for MaterialCalendarLibrary.IOnMonthChangedListener"
		public event EventHandler<global::MaterialCalendarLibrary.MonthChangedEventArgs> MonthChanged {
			add {
				// Same scheme as DateChanged, using the month implementor and
				// SetOnMonthChangedListener.
				global::Java.Interop.EventHelper.AddEventHandler<global::MaterialCalendarLibrary.IOnMonthChangedListener, global::MaterialCalendarLibrary.IOnMonthChangedListenerImplementor>(
						ref weak_implementor_SetOnMonthChangedListener,
						__CreateIOnMonthChangedListenerImplementor,
						SetOnMonthChangedListener,
						__h => __h.Handler += value);
			}
			remove {
				// Clears the Java month listener once the last handler has been removed.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::MaterialCalendarLibrary.IOnMonthChangedListener, global::MaterialCalendarLibrary.IOnMonthChangedListenerImplementor>(
						ref weak_implementor_SetOnMonthChangedListener,
						global::MaterialCalendarLibrary.IOnMonthChangedListenerImplementor.__IsEmpty,
						__v => SetOnMonthChangedListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Weak hold on the month implementor, as for dates.
		/// </summary>
		WeakReference weak_implementor_SetOnMonthChangedListener;

		global::MaterialCalendarLibrary.IOnMonthChangedListenerImplementor __CreateIOnMonthChangedListenerImplementor ()
		{
			return new global::MaterialCalendarLibrary.IOnMonthChangedListenerImplementor (this);
		}
#endregion

		public partial class StateBuilder {

			/// <summary>
			/// The $ in the JNI name marks StateBuilder as nested in MaterialCalendarView; its
			/// class reference is cached separately from the outer class's.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/dorberel/materialcalendarview/MaterialCalendarView$StateBuilder", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (StateBuilder); }
			}

			/// <summary>
			/// Wraps an existing Java StateBuilder; no constructor here creates a new one.
			/// </summary>
			protected StateBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static Delegate cb_setMinimumDate_Ljava_util_Calendar_;
			static IntPtr id_setMinimumDate_Ljava_util_Calendar_;
			static Delegate cb_setMinimumDate_Ljava_util_Date_;
			static IntPtr id_setMinimumDate_Ljava_util_Date_;
		}
	}
}
