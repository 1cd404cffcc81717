/*
 * Makes a Java calendar week page usable from managed code as a subclass of CalendarPagerView,
 * with each member forwarded across JNI. Calls run both ways. Managed callers reach Java through
 * the overriding members, which look up a JNI method id on first use and then invoke it on Handle.
 * Java reaches managed code through the static n_ callbacks, whose delegates are built lazily by
 * the handler getters named in each Register attribute; a callback wraps the incoming Java
 * references and calls the virtual managed member, so a managed subclass's override is what runs.
 * Method ids, delegates and the Java class reference sit in static fields shared by all instances,
 * and every forwarding member chooses virtual or nonvirtual JNI dispatch by comparing GetType()
 * with ThresholdType.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Accessibility;
using Java.Lang;
using Java.Util;
using Com.Dorberel.Materialcalendarview;
using Com.Dorberel.Materialcalendarview.Format;

namespace MaterialCalendarLibrary
{
    [Register ("com/dorberel/materialcalendarview/WeekView", DoNotGenerateAcw=true)]
    // Metadata.xml XPath class reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='WeekView']"
    public partial class WeekView : global::MaterialCalendarLibrary.CalendarPagerView {
        /// <summary>
        /// Holds the JNI class reference that class_ref fills in on first lookup. The new modifier
        /// hides the base class field of the same name, so this type resolves its own Java class
        /// rather than CalendarPagerView's.
        /// </summary>
        internal new static IntPtr java_class_handle;
        /// <summary>
        /// Resolves the Java class by its JNI name and stores it in java_class_handle through the
        /// ref argument, reusing it once it is set. Every method id lookup in this class goes
        /// through this property, so it must be readable before any Java call is made.
        /// </summary>
        internal new static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/dorberel/materialcalendarview/WeekView", ref java_class_handle);
            }
        }

        /// <summary>
        /// Tells the binding machinery which Java class is this type's own. Together with
        /// ThresholdType it marks where a call has to bypass virtual dispatch and target this
        /// class's Java implementation directly.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get {
                return class_ref;
            }
        }

        /// <summary>
        /// Each forwarding member compares GetType() against this. If they are equal, the object is
        /// exactly WeekView and a plain virtual JNI call is correct; any other value means a
        /// managed subclass is in play.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get {
                return typeof (WeekView);
            }
        }

        /// <summary>
        /// Wraps an existing Java object handle instead of creating a new Java instance. The
        /// transfer value says whether the wrapper takes over the given reference or only borrows
        /// it.
        /// </summary>
        protected WeekView (IntPtr javaReference, JniHandleOwnership transfer) :
            base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Cached JNI id of the three-argument Java constructor. It is looked up only on the path
        /// that creates an exact WeekView, and it stays zero until that path first runs.
        /// </summary>
        static IntPtr id_ctor_Lcom_dorberel_materialcalendarview_MaterialCalendarView_Lcom_dorberel_materialcalendarview_CalendarDay_I;
        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='WeekView']/constructor[@name='WeekView' and count(parameter)=3 and parameter[1][@type='com.dorberel.materialcalendarview.MaterialCalendarView'] and parameter[2][@type='com.dorberel.materialcalendarview.CalendarDay'] and parameter[3][@type='int']]"
        [Register (".ctor", "(Lcom/dorberel/materialcalendarview/MaterialCalendarView;Lcom/dorberel/materialcalendarview/CalendarDay;I)V", "")]
        public unsafe WeekView (global::MaterialCalendarLibrary.MaterialCalendarView p0, global::MaterialCalendarLibrary.CalendarDay p1, int p2)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero Handle means a Java peer is already bound to this object, for instance
            // when Java created the instance and the runtime is now building its managed wrapper.
            // Going on would create a second, unrelated Java object.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // The three constructor arguments are packed into a stack-allocated JValue array
                // in Java parameter order: the calendar view, the day, then the int. The same
                // array serves both creation paths below.
                JValue* __args = stackalloc JValue [3];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (p1);
                __args [2] = new JValue (p2);
                // For a managed subclass, the Java object is created from the runtime type and not
                // from class_ref. This allocates the Java class that stands in for that subclass,
                // and the signature string picks its matching constructor.
                if (GetType () != typeof (WeekView)) {
                    // StartCreateInstance allocates the Java object and SetHandle binds it to this
                    // wrapper, taking over the local reference. FinishCreateInstance then runs the
                    // Java constructor, so any callback reached from inside that constructor can
                    // already find this managed object.
                    SetHandle (
                        global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/dorberel/materialcalendarview/MaterialCalendarView;Lcom/dorberel/materialcalendarview/CalendarDay;I)V", __args),
                        JniHandleOwnership.TransferLocalRef);
                    // Finish must follow SetHandle. If the order were reversed, the Java
                    // constructor would run while Handle is still zero.
                    global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/dorberel/materialcalendarview/MaterialCalendarView;Lcom/dorberel/materialcalendarview/CalendarDay;I)V", __args);
                    // Returning here keeps the exact-type path below from creating a second Java
                    // instance for the same wrapper.
                    return;
                }

                // The first exact-type construction looks up the constructor id under the JNI name
                // <init>. Later constructions reuse the static id.
                if (id_ctor_Lcom_dorberel_materialcalendarview_MaterialCalendarView_Lcom_dorberel_materialcalendarview_CalendarDay_I == IntPtr.Zero)
                    id_ctor_Lcom_dorberel_materialcalendarview_MaterialCalendarView_Lcom_dorberel_materialcalendarview_CalendarDay_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/dorberel/materialcalendarview/MaterialCalendarView;Lcom/dorberel/materialcalendarview/CalendarDay;I)V");
                // Uses the same two-phase allocate-then-construct sequence as the subclass path,
                // but against class_ref and the cached constructor id.
                SetHandle (
                    global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_dorberel_materialcalendarview_MaterialCalendarView_Lcom_dorberel_materialcalendarview_CalendarDay_I, __args),
                    JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_dorberel_materialcalendarview_MaterialCalendarView_Lcom_dorberel_materialcalendarview_CalendarDay_I, __args);
            } finally {
            }
        }

        /// <summary>
        /// Delegate given to the runtime when Java's native getRows is bound. A static field keeps
        /// it reachable for as long as that binding exists.
        /// </summary>
        static Delegate cb_getRows;
#pragma warning disable 0169
        /// <summary>
        /// The Register attribute on Rows names this getter. The runtime calls it to get the
        /// callback for Java's getRows, and it builds the wrapper around n_GetRows with
        /// JNINativeWrapper.CreateDelegate.
        /// </summary>
        static Delegate GetGetRowsHandler ()
        {
            // The delegate is built only while the field is null. Every later request returns the
            // same instance.
            if (cb_getRows == null)
                cb_getRows = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetRows);
            return cb_getRows;
        }

        /// <summary>
        /// Runs when Java calls getRows on an object that has a managed peer. It recovers the
        /// managed WeekView from native__this without taking ownership of that reference, then
        /// reads Rows, so Java sees the value from any managed override.
        /// </summary>
        static int n_GetRows (IntPtr jnienv, IntPtr native__this)
        {
            global::MaterialCalendarLibrary.WeekView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.WeekView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Rows;
        }
#pragma warning restore 0169

        /// <summary>
        /// JNI id of getRows, zero until the Rows getter first runs.
        /// </summary>
        static IntPtr id_getRows;
        /// <summary>
        /// Gives back the row count reported by the Java implementation, passed through JNI as a
        /// plain int.
        /// </summary>
        protected override unsafe int Rows {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='WeekView']/method[@name='getRows' and count(parameter)=0]"
            [Register ("getRows", "()I", "GetGetRowsHandler")]
            get {
                // The id is looked up against class_ref once, then kept in the static field for
                // all instances.
                if (id_getRows == IntPtr.Zero)
                    id_getRows = JNIEnv.GetMethodID (class_ref, "getRows", "()I");
                try {
                    // For an exact WeekView a virtual call is correct. For a subclass, a virtual
                    // call would land in n_GetRows and then in the subclass's override again,
                    // looping whenever that override reads base.Rows. The nonvirtual call runs the
                    // Java class's own getRows, with its id fetched from ThresholdClass on each
                    // call.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallIntMethod (Handle, id_getRows);
                    else
                        return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRows", "()I"));
                } finally {
                }
            }
        }

        /// <summary>
        /// Delegate for Java's buildDayViews callback, created the first time the runtime asks for
        /// it.
        /// </summary>
        static Delegate cb_buildDayViews_Ljava_util_Collection_Ljava_util_Calendar_;
#pragma warning disable 0169
        /// <summary>
        /// Returns the buildDayViews callback, creating it on first use so Java can reach
        /// n_BuildDayViews_Ljava_util_Collection_Ljava_util_Calendar_.
        /// </summary>
        static Delegate GetBuildDayViews_Ljava_util_Collection_Ljava_util_Calendar_Handler ()
        {
            if (cb_buildDayViews_Ljava_util_Collection_Ljava_util_Calendar_ == null)
                cb_buildDayViews_Ljava_util_Collection_Ljava_util_Calendar_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_BuildDayViews_Ljava_util_Collection_Ljava_util_Calendar_);
            return cb_buildDayViews_Ljava_util_Collection_Ljava_util_Calendar_;
        }

        /// <summary>
        /// Recovers the instance, wraps the Java collection and Calendar handles, and calls the
        /// managed BuildDayViews. Because every wrapper uses DoNotTransfer, the references Java
        /// passed in are only borrowed and stay the Java caller's to release.
        /// </summary>
        static void n_BuildDayViews_Ljava_util_Collection_Ljava_util_Calendar_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::MaterialCalendarLibrary.WeekView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.WeekView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The java.util.Collection handle is exposed as an ICollection of DayView through
            // JavaCollection, so managed code can work with it using the usual collection
            // interface.
            global::System.Collections.Generic.ICollection<global::MaterialCalendarLibrary.DayView> p0 = global::Android.Runtime.JavaCollection<global::MaterialCalendarLibrary.DayView>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
            // The Calendar argument is wrapped as a Java.Util.Calendar object around the borrowed
            // handle.
            global::Java.Util.Calendar p1 = global::Java.Lang.Object.GetObject<global::Java.Util.Calendar> (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.BuildDayViews (p0, p1);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached id of buildDayViews, keyed by its full JNI signature.
        /// </summary>
        static IntPtr id_buildDayViews_Ljava_util_Collection_Ljava_util_Calendar_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='WeekView']/method[@name='buildDayViews' and count(parameter)=2 and parameter[1][@type='java.util.Collection&lt;com.dorberel.materialcalendarview.DayView&gt;'] and parameter[2][@type='java.util.Calendar']]"
        [Register ("buildDayViews", "(Ljava/util/Collection;Ljava/util/Calendar;)V", "GetBuildDayViews_Ljava_util_Collection_Ljava_util_Calendar_Handler")]
        protected override unsafe void BuildDayViews (global::System.Collections.Generic.ICollection<global::MaterialCalendarLibrary.DayView> p0, global::Java.Util.Calendar p1)
        {
            // The descriptor lists a Collection, then a Calendar, then a void return. GetMethodID
            // needs it to match the Java declaration exactly.
            if (id_buildDayViews_Ljava_util_Collection_Ljava_util_Calendar_ == IntPtr.Zero)
                id_buildDayViews_Ljava_util_Collection_Ljava_util_Calendar_ = JNIEnv.GetMethodID (class_ref, "buildDayViews", "(Ljava/util/Collection;Ljava/util/Calendar;)V");
            // Turns the managed collection into a local JNI reference so it can be passed as a
            // java.util.Collection argument. The finally block below releases it.
            IntPtr native_p0 = global::Android.Runtime.JavaCollection<global::MaterialCalendarLibrary.DayView>.ToLocalJniHandle (p0);
            try {
                // Two slots hold the collection reference and the Calendar, in the order the
                // descriptor lists them.
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (native_p0);
                __args [1] = new JValue (p1);
                // Follows the same dispatch rule as Rows: virtual for an exact WeekView,
                // nonvirtual for subclasses, so a base call reaches the Java implementation
                // without re-entering managed code.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_buildDayViews_Ljava_util_Collection_Ljava_util_Calendar_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "buildDayViews", "(Ljava/util/Collection;Ljava/util/Calendar;)V"), __args);
            } finally {
                // Deleting the local reference in finally releases it even if the Java call
                // throws. Without this, repeated calls on a long-lived thread would pile up local
                // references.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Delegate for Java's generateLayoutParams callback, built once.
        /// </summary>
        static Delegate cb_generateLayoutParams_Landroid_util_AttributeSet_;
#pragma warning disable 0169
        /// <summary>
        /// Supplies the generateLayoutParams callback to the runtime, creating the wrapper around
        /// n_GenerateLayoutParams_Landroid_util_AttributeSet_ on first request.
        /// </summary>
        static Delegate GetGenerateLayoutParams_Landroid_util_AttributeSet_Handler ()
        {
            if (cb_generateLayoutParams_Landroid_util_AttributeSet_ == null)
                cb_generateLayoutParams_Landroid_util_AttributeSet_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GenerateLayoutParams_Landroid_util_AttributeSet_);
            return cb_generateLayoutParams_Landroid_util_AttributeSet_;
        }

        /// <summary>
        /// Marshals the AttributeSet handle, calls the managed GenerateLayoutParams, and converts
        /// the result into the value Java receives.
        /// </summary>
        static IntPtr n_GenerateLayoutParams_Landroid_util_AttributeSet_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::MaterialCalendarLibrary.WeekView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.WeekView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The attribute set arrives as an interface, so GetObject gives back an IAttributeSet
            // wrapper around the borrowed handle.
            global::Android.Util.IAttributeSet p0 = global::Java.Lang.Object.GetObject<global::Android.Util.IAttributeSet> (native_p0, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle gives Java a new local reference to the Java object behind the
            // managed result. That reference is what this callback returns.
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GenerateLayoutParams (p0));
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached id for generateLayoutParams. Unlike most members here, it backs a method declared
        /// virtual instead of override.
        /// </summary>
        static IntPtr id_generateLayoutParams_Landroid_util_AttributeSet_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='WeekView']/method[@name='generateLayoutParams' and count(parameter)=1 and parameter[1][@type='android.util.AttributeSet']]"
        [Register ("generateLayoutParams", "(Landroid/util/AttributeSet;)Lcom/dorberel/materialcalendarview/CalendarPagerView$LayoutParams;", "GetGenerateLayoutParams_Landroid_util_AttributeSet_Handler")]
        public virtual unsafe global::MaterialCalendarLibrary.CalendarPagerView.LayoutParams GenerateLayoutParams (global::Android.Util.IAttributeSet p0)
        {
            // The descriptor's return part names the nested class CalendarPagerView$LayoutParams.
            // It has to match the Java declaration exactly, or the id lookup fails.
            if (id_generateLayoutParams_Landroid_util_AttributeSet_ == IntPtr.Zero)
                id_generateLayoutParams_Landroid_util_AttributeSet_ = JNIEnv.GetMethodID (class_ref, "generateLayoutParams", "(Landroid/util/AttributeSet;)Lcom/dorberel/materialcalendarview/CalendarPagerView$LayoutParams;");
            try {
                // The single slot holds the AttributeSet that is passed on to Java.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                global::MaterialCalendarLibrary.CalendarPagerView.LayoutParams __ret;
                // The Java call returns a local reference. TransferLocalRef lets the LayoutParams
                // wrapper take it over, so no separate delete is needed here.
                if (GetType () == ThresholdType)
                    __ret = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.CalendarPagerView.LayoutParams> (JNIEnv.CallObjectMethod  (Handle, id_generateLayoutParams_Landroid_util_AttributeSet_, __args), JniHandleOwnership.TransferLocalRef);
                else
                    __ret = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.CalendarPagerView.LayoutParams> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "generateLayoutParams", "(Landroid/util/AttributeSet;)Lcom/dorberel/materialcalendarview/CalendarPagerView$LayoutParams;"), __args), JniHandleOwnership.TransferLocalRef);
                // Returns whichever wrapper the chosen dispatch branch produced.
                return __ret;
            } finally {
            }
        }

        /// <summary>
        /// Delegate for Java's isDayEnabled callback.
        /// </summary>
        static Delegate cb_isDayEnabled_Lcom_dorberel_materialcalendarview_CalendarDay_;
#pragma warning disable 0169
        /// <summary>
        /// Builds the isDayEnabled callback once, as a Func that returns bool across JNI.
        /// </summary>
        static Delegate GetIsDayEnabled_Lcom_dorberel_materialcalendarview_CalendarDay_Handler ()
        {
            if (cb_isDayEnabled_Lcom_dorberel_materialcalendarview_CalendarDay_ == null)
                cb_isDayEnabled_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsDayEnabled_Lcom_dorberel_materialcalendarview_CalendarDay_);
            return cb_isDayEnabled_Lcom_dorberel_materialcalendarview_CalendarDay_;
        }

        /// <summary>
        /// Java asks whether a given day is enabled. The CalendarDay handle is wrapped and the
        /// managed IsDayEnabled gives the answer, so a subclass's override decides what the Java
        /// side sees.
        /// </summary>
        static bool n_IsDayEnabled_Lcom_dorberel_materialcalendarview_CalendarDay_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::MaterialCalendarLibrary.WeekView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.WeekView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The day argument is wrapped as a CalendarDay without taking ownership of Java's
            // reference.
            global::MaterialCalendarLibrary.CalendarDay p0 = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.CalendarDay> (native_p0, JniHandleOwnership.DoNotTransfer);
            bool __ret = __this.IsDayEnabled (p0);
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached id for isDayEnabled.
        /// </summary>
        static IntPtr id_isDayEnabled_Lcom_dorberel_materialcalendarview_CalendarDay_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='WeekView']/method[@name='isDayEnabled' and count(parameter)=1 and parameter[1][@type='com.dorberel.materialcalendarview.CalendarDay']]"
        [Register ("isDayEnabled", "(Lcom/dorberel/materialcalendarview/CalendarDay;)Z", "GetIsDayEnabled_Lcom_dorberel_materialcalendarview_CalendarDay_Handler")]
        protected override unsafe bool IsDayEnabled (global::MaterialCalendarLibrary.CalendarDay p0)
        {
            // The trailing Z in the descriptor is the JNI code for a boolean return, which the
            // call methods below read as bool.
            if (id_isDayEnabled_Lcom_dorberel_materialcalendarview_CalendarDay_ == IntPtr.Zero)
                id_isDayEnabled_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNIEnv.GetMethodID (class_ref, "isDayEnabled", "(Lcom/dorberel/materialcalendarview/CalendarDay;)Z");
            try {
                // The only argument is the CalendarDay being checked.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                bool __ret;
                // Uses CallBooleanMethod for an exact WeekView and the nonvirtual variant for
                // subclasses, so base.IsDayEnabled inside an override reaches the Java logic.
                if (GetType () == ThresholdType)
                    __ret = JNIEnv.CallBooleanMethod  (Handle, id_isDayEnabled_Lcom_dorberel_materialcalendarview_CalendarDay_, __args);
                else
                    __ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isDayEnabled", "(Lcom/dorberel/materialcalendarview/CalendarDay;)Z"), __args);
                // The value comes straight from the branch that ran, with no further conversion.
                return __ret;
            } finally {
            }
        }

        /// <summary>
        /// Delegate for Java's onClick callback.
        /// </summary>
        static Delegate cb_onClick_Landroid_view_View_;
#pragma warning disable 0169
        /// <summary>
        /// Provides the onClick callback, created once around n_OnClick_Landroid_view_View_.
        /// </summary>
        static Delegate GetOnClick_Landroid_view_View_Handler ()
        {
            if (cb_onClick_Landroid_view_View_ == null)
                cb_onClick_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnClick_Landroid_view_View_);
            return cb_onClick_Landroid_view_View_;
        }

        /// <summary>
        /// Java calls onClick with a View. The handle is wrapped as an Android View and passed to
        /// the managed OnClick, so an override sees that view.
        /// </summary>
        static void n_OnClick_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::MaterialCalendarLibrary.WeekView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.WeekView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnClick (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached id for onClick with its one View parameter.
        /// </summary>
        static IntPtr id_onClick_Landroid_view_View_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='WeekView']/method[@name='onClick' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
        [Register ("onClick", "(Landroid/view/View;)V", "GetOnClick_Landroid_view_View_Handler")]
        public override unsafe void OnClick (global::Android.Views.View p0)
        {
            // Looked up against class_ref on the first call only.
            if (id_onClick_Landroid_view_View_ == IntPtr.Zero)
                id_onClick_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "onClick", "(Landroid/view/View;)V");
            try {
                // The View is the single argument handed to the Java method.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // Subclasses get a nonvirtual call so their overrides can chain to the Java
                // onClick without recursing through n_OnClick_Landroid_view_View_.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_onClick_Landroid_view_View_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onClick", "(Landroid/view/View;)V"), __args);
            } finally {
            }
        }

        /// <summary>
        /// Delegate for Java's onInitializeAccessibilityEvent callback.
        /// </summary>
        static Delegate cb_onInitializeAccessibilityEvent_Landroid_view_accessibility_AccessibilityEvent_;
#pragma warning disable 0169
        /// <summary>
        /// Returns the accessibility-event callback, creating it on first use.
        /// </summary>
        static Delegate GetOnInitializeAccessibilityEvent_Landroid_view_accessibility_AccessibilityEvent_Handler ()
        {
            if (cb_onInitializeAccessibilityEvent_Landroid_view_accessibility_AccessibilityEvent_ == null)
                cb_onInitializeAccessibilityEvent_Landroid_view_accessibility_AccessibilityEvent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnInitializeAccessibilityEvent_Landroid_view_accessibility_AccessibilityEvent_);
            return cb_onInitializeAccessibilityEvent_Landroid_view_accessibility_AccessibilityEvent_;
        }

        /// <summary>
        /// Recovers the instance, wraps the AccessibilityEvent handle, and forwards it to the
        /// managed override, which can then fill in the event before Java continues with it.
        /// </summary>
        static void n_OnInitializeAccessibilityEvent_Landroid_view_accessibility_AccessibilityEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::MaterialCalendarLibrary.WeekView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.WeekView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Views.Accessibility.AccessibilityEvent p0 = global::Java.Lang.Object.GetObject<global::Android.Views.Accessibility.AccessibilityEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnInitializeAccessibilityEvent (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached id for onInitializeAccessibilityEvent.
        /// </summary>
        static IntPtr id_onInitializeAccessibilityEvent_Landroid_view_accessibility_AccessibilityEvent_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='WeekView']/method[@name='onInitializeAccessibilityEvent' and count(parameter)=1 and parameter[1][@type='android.view.accessibility.AccessibilityEvent']]"
        [Register ("onInitializeAccessibilityEvent", "(Landroid/view/accessibility/AccessibilityEvent;)V", "GetOnInitializeAccessibilityEvent_Landroid_view_accessibility_AccessibilityEvent_Handler")]
        public override unsafe void OnInitializeAccessibilityEvent (global::Android.Views.Accessibility.AccessibilityEvent p0)
        {
            // The descriptor names android.view.accessibility.AccessibilityEvent as the sole
            // parameter and void as the return.
            if (id_onInitializeAccessibilityEvent_Landroid_view_accessibility_AccessibilityEvent_ == IntPtr.Zero)
                id_onInitializeAccessibilityEvent_Landroid_view_accessibility_AccessibilityEvent_ = JNIEnv.GetMethodID (class_ref, "onInitializeAccessibilityEvent", "(Landroid/view/accessibility/AccessibilityEvent;)V");
            try {
                // One slot, for the event object.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // Chooses virtual or nonvirtual dispatch with the same test used by the other
                // members.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_onInitializeAccessibilityEvent_Landroid_view_accessibility_AccessibilityEvent_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onInitializeAccessibilityEvent", "(Landroid/view/accessibility/AccessibilityEvent;)V"), __args);
            } finally {
            }
        }

        /// <summary>
        /// Delegate for Java's onInitializeAccessibilityNodeInfo callback.
        /// </summary>
        static Delegate cb_onInitializeAccessibilityNodeInfo_Landroid_view_accessibility_AccessibilityNodeInfo_;
#pragma warning disable 0169
        /// <summary>
        /// Builds the node-info callback on first request and reuses it after that.
        /// </summary>
        static Delegate GetOnInitializeAccessibilityNodeInfo_Landroid_view_accessibility_AccessibilityNodeInfo_Handler ()
        {
            if (cb_onInitializeAccessibilityNodeInfo_Landroid_view_accessibility_AccessibilityNodeInfo_ == null)
                cb_onInitializeAccessibilityNodeInfo_Landroid_view_accessibility_AccessibilityNodeInfo_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnInitializeAccessibilityNodeInfo_Landroid_view_accessibility_AccessibilityNodeInfo_);
            return cb_onInitializeAccessibilityNodeInfo_Landroid_view_accessibility_AccessibilityNodeInfo_;
        }

        /// <summary>
        /// Wraps the AccessibilityNodeInfo handle and hands it to the managed
        /// OnInitializeAccessibilityNodeInfo, so an override can add to the node that Java is
        /// filling in.
        /// </summary>
        static void n_OnInitializeAccessibilityNodeInfo_Landroid_view_accessibility_AccessibilityNodeInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::MaterialCalendarLibrary.WeekView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.WeekView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Views.Accessibility.AccessibilityNodeInfo p0 = global::Java.Lang.Object.GetObject<global::Android.Views.Accessibility.AccessibilityNodeInfo> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnInitializeAccessibilityNodeInfo (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached id for onInitializeAccessibilityNodeInfo.
        /// </summary>
        static IntPtr id_onInitializeAccessibilityNodeInfo_Landroid_view_accessibility_AccessibilityNodeInfo_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='WeekView']/method[@name='onInitializeAccessibilityNodeInfo' and count(parameter)=1 and parameter[1][@type='android.view.accessibility.AccessibilityNodeInfo']]"
        [Register ("onInitializeAccessibilityNodeInfo", "(Landroid/view/accessibility/AccessibilityNodeInfo;)V", "GetOnInitializeAccessibilityNodeInfo_Landroid_view_accessibility_AccessibilityNodeInfo_Handler")]
        public override unsafe void OnInitializeAccessibilityNodeInfo (global::Android.Views.Accessibility.AccessibilityNodeInfo p0)
        {
            // Looked up once per process through class_ref, then shared by all instances.
            if (id_onInitializeAccessibilityNodeInfo_Landroid_view_accessibility_AccessibilityNodeInfo_ == IntPtr.Zero)
                id_onInitializeAccessibilityNodeInfo_Landroid_view_accessibility_AccessibilityNodeInfo_ = JNIEnv.GetMethodID (class_ref, "onInitializeAccessibilityNodeInfo", "(Landroid/view/accessibility/AccessibilityNodeInfo;)V");
            try {
                // The node info is the only argument.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // Subclasses bypass virtual dispatch so a base call runs the Java method directly.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_onInitializeAccessibilityNodeInfo_Landroid_view_accessibility_AccessibilityNodeInfo_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onInitializeAccessibilityNodeInfo", "(Landroid/view/accessibility/AccessibilityNodeInfo;)V"), __args);
            } finally {
            }
        }

        /// <summary>
        /// Delegate for Java's setDateTextAppearance callback.
        /// </summary>
        static Delegate cb_setDateTextAppearance_I;
#pragma warning disable 0169
        /// <summary>
        /// Creates the callback for setDateTextAppearance, typed to take a plain int.
        /// </summary>
        static Delegate GetSetDateTextAppearance_IHandler ()
        {
            if (cb_setDateTextAppearance_I == null)
                cb_setDateTextAppearance_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetDateTextAppearance_I);
            return cb_setDateTextAppearance_I;
        }

        /// <summary>
        /// The int argument needs no wrapping. Only the instance is recovered from native__this
        /// before the managed setter is called.
        /// </summary>
        static void n_SetDateTextAppearance_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::MaterialCalendarLibrary.WeekView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.WeekView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetDateTextAppearance (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached id for setDateTextAppearance, whose descriptor (I)V is one int in and no return
        /// value.
        /// </summary>
        static IntPtr id_setDateTextAppearance_I;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='WeekView']/method[@name='setDateTextAppearance' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register ("setDateTextAppearance", "(I)V", "GetSetDateTextAppearance_IHandler")]
        public override unsafe void SetDateTextAppearance (int p0)
        {
            // Filled on the first call and shared from then on.
            if (id_setDateTextAppearance_I == IntPtr.Zero)
                id_setDateTextAppearance_I = JNIEnv.GetMethodID (class_ref, "setDateTextAppearance", "(I)V");
            try {
                JValue* __args = stackalloc JValue [1];
                // The int value goes to Java unchanged inside a JValue.
                __args [0] = new JValue (p0);
                // Uses the same exact-type check as the other members to choose the JNI call form.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_setDateTextAppearance_I, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDateTextAppearance", "(I)V"), __args);
            } finally {
            }
        }

        /// <summary>
        /// Delegate for Java's setDayFormatter callback.
        /// </summary>
        static Delegate cb_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_;
#pragma warning disable 0169
        /// <summary>
        /// Returns the setDayFormatter callback, creating it once.
        /// </summary>
        static Delegate GetSetDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_Handler ()
        {
            if (cb_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_ == null)
                cb_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_);
            return cb_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_;
        }

        /// <summary>
        /// The formatter arrives as a Java interface reference and is wrapped as IDayFormatter
        /// before the managed setter runs.
        /// </summary>
        static void n_SetDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::MaterialCalendarLibrary.WeekView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.WeekView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Dorberel.Materialcalendarview.Format.IDayFormatter p0 = global::Java.Lang.Object.GetObject<global::Com.Dorberel.Materialcalendarview.Format.IDayFormatter> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetDayFormatter (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached id for setDayFormatter.
        /// </summary>
        static IntPtr id_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='WeekView']/method[@name='setDayFormatter' and count(parameter)=1 and parameter[1][@type='com.dorberel.materialcalendarview.format.DayFormatter']]"
        [Register ("setDayFormatter", "(Lcom/dorberel/materialcalendarview/format/DayFormatter;)V", "GetSetDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_Handler")]
        public override unsafe void SetDayFormatter (global::Com.Dorberel.Materialcalendarview.Format.IDayFormatter p0)
        {
            // The parameter type in the descriptor is the Java DayFormatter interface in the
            // format subpackage.
            if (id_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_ == IntPtr.Zero)
                id_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_ = JNIEnv.GetMethodID (class_ref, "setDayFormatter", "(Lcom/dorberel/materialcalendarview/format/DayFormatter;)V");
            try {
                JValue* __args = stackalloc JValue [1];
                // JValue carries the formatter's Java reference to the call.
                __args [0] = new JValue (p0);
                // For an exact WeekView the virtual call is used; otherwise the call is nonvirtual
                // on ThresholdClass.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDayFormatter", "(Lcom/dorberel/materialcalendarview/format/DayFormatter;)V"), __args);
            } finally {
            }
        }

        /// <summary>
        /// Delegate for Java's setMaximumDate callback.
        /// </summary>
        static Delegate cb_setMaximumDate_Lcom_dorberel_materialcalendarview_CalendarDay_;
#pragma warning disable 0169
        /// <summary>
        /// Builds the setMaximumDate callback once and reuses it.
        /// </summary>
        static Delegate GetSetMaximumDate_Lcom_dorberel_materialcalendarview_CalendarDay_Handler ()
        {
            if (cb_setMaximumDate_Lcom_dorberel_materialcalendarview_CalendarDay_ == null)
                cb_setMaximumDate_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMaximumDate_Lcom_dorberel_materialcalendarview_CalendarDay_);
            return cb_setMaximumDate_Lcom_dorberel_materialcalendarview_CalendarDay_;
        }

        /// <summary>
        /// Wraps the incoming CalendarDay handle and passes it to the managed SetMaximumDate, so an
        /// override sees the upper bound that Java supplied.
        /// </summary>
        static void n_SetMaximumDate_Lcom_dorberel_materialcalendarview_CalendarDay_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::MaterialCalendarLibrary.WeekView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.WeekView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::MaterialCalendarLibrary.CalendarDay p0 = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.CalendarDay> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetMaximumDate (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached id for setMaximumDate.
        /// </summary>
        static IntPtr id_setMaximumDate_Lcom_dorberel_materialcalendarview_CalendarDay_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='WeekView']/method[@name='setMaximumDate' and count(parameter)=1 and parameter[1][@type='com.dorberel.materialcalendarview.CalendarDay']]"
        [Register ("setMaximumDate", "(Lcom/dorberel/materialcalendarview/CalendarDay;)V", "GetSetMaximumDate_Lcom_dorberel_materialcalendarview_CalendarDay_Handler")]
        public override unsafe void SetMaximumDate (global::MaterialCalendarLibrary.CalendarDay p0)
        {
            // Looked up on the first call only.
            if (id_setMaximumDate_Lcom_dorberel_materialcalendarview_CalendarDay_ == IntPtr.Zero)
                id_setMaximumDate_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNIEnv.GetMethodID (class_ref, "setMaximumDate", "(Lcom/dorberel/materialcalendarview/CalendarDay;)V");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // Subclass instances use the nonvirtual form so their base calls reach Java.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_setMaximumDate_Lcom_dorberel_materialcalendarview_CalendarDay_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMaximumDate", "(Lcom/dorberel/materialcalendarview/CalendarDay;)V"), __args);
            } finally {
            }
        }

        /// <summary>
        /// Delegate for Java's setMinimumDate callback.
        /// </summary>
        static Delegate cb_setMinimumDate_Lcom_dorberel_materialcalendarview_CalendarDay_;
#pragma warning disable 0169
        /// <summary>
        /// Builds the setMinimumDate callback on first request.
        /// </summary>
        static Delegate GetSetMinimumDate_Lcom_dorberel_materialcalendarview_CalendarDay_Handler ()
        {
            if (cb_setMinimumDate_Lcom_dorberel_materialcalendarview_CalendarDay_ == null)
                cb_setMinimumDate_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMinimumDate_Lcom_dorberel_materialcalendarview_CalendarDay_);
            return cb_setMinimumDate_Lcom_dorberel_materialcalendarview_CalendarDay_;
        }

        /// <summary>
        /// Mirrors the maximum-date callback: the CalendarDay handle is borrowed, wrapped, and
        /// handed to the managed SetMinimumDate.
        /// </summary>
        static void n_SetMinimumDate_Lcom_dorberel_materialcalendarview_CalendarDay_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::MaterialCalendarLibrary.WeekView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.WeekView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::MaterialCalendarLibrary.CalendarDay p0 = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.CalendarDay> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetMinimumDate (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached id for setMinimumDate.
        /// </summary>
        static IntPtr id_setMinimumDate_Lcom_dorberel_materialcalendarview_CalendarDay_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='WeekView']/method[@name='setMinimumDate' and count(parameter)=1 and parameter[1][@type='com.dorberel.materialcalendarview.CalendarDay']]"
        [Register ("setMinimumDate", "(Lcom/dorberel/materialcalendarview/CalendarDay;)V", "GetSetMinimumDate_Lcom_dorberel_materialcalendarview_CalendarDay_Handler")]
        public override unsafe void SetMinimumDate (global::MaterialCalendarLibrary.CalendarDay p0)
        {
            // The descriptor matches setMaximumDate's except for the method name.
            if (id_setMinimumDate_Lcom_dorberel_materialcalendarview_CalendarDay_ == IntPtr.Zero)
                id_setMinimumDate_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNIEnv.GetMethodID (class_ref, "setMinimumDate", "(Lcom/dorberel/materialcalendarview/CalendarDay;)V");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // Dispatch is chosen the same way as for setMaximumDate.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_setMinimumDate_Lcom_dorberel_materialcalendarview_CalendarDay_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMinimumDate", "(Lcom/dorberel/materialcalendarview/CalendarDay;)V"), __args);
            } finally {
            }
        }

        /// <summary>
        /// Delegate for Java's setSelectedDates callback.
        /// </summary>
        static Delegate cb_setSelectedDates_Ljava_util_Collection_;
#pragma warning disable 0169
        /// <summary>
        /// Returns the setSelectedDates callback, created once around
        /// n_SetSelectedDates_Ljava_util_Collection_.
        /// </summary>
        static Delegate GetSetSelectedDates_Ljava_util_Collection_Handler ()
        {
            if (cb_setSelectedDates_Ljava_util_Collection_ == null)
                cb_setSelectedDates_Ljava_util_Collection_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSelectedDates_Ljava_util_Collection_);
            return cb_setSelectedDates_Ljava_util_Collection_;
        }

        /// <summary>
        /// Exposes the Java collection of days as an ICollection of CalendarDay and passes it to
        /// the managed SetSelectedDates.
        /// </summary>
        static void n_SetSelectedDates_Ljava_util_Collection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::MaterialCalendarLibrary.WeekView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.WeekView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::System.Collections.Generic.ICollection<global::MaterialCalendarLibrary.CalendarDay> p0 = global::Android.Runtime.JavaCollection<global::MaterialCalendarLibrary.CalendarDay>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetSelectedDates (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached id for setSelectedDates.
        /// </summary>
        static IntPtr id_setSelectedDates_Ljava_util_Collection_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='WeekView']/method[@name='setSelectedDates' and count(parameter)=1 and parameter[1][@type='java.util.Collection&lt;com.dorberel.materialcalendarview.CalendarDay&gt;']]"
        [Register ("setSelectedDates", "(Ljava/util/Collection;)V", "GetSetSelectedDates_Ljava_util_Collection_Handler")]
        public override unsafe void SetSelectedDates (global::System.Collections.Generic.ICollection<global::MaterialCalendarLibrary.CalendarDay> p0)
        {
            // The descriptor carries only the raw java.util.Collection type. The element type
            // appears only in the managed signature.
            if (id_setSelectedDates_Ljava_util_Collection_ == IntPtr.Zero)
                id_setSelectedDates_Ljava_util_Collection_ = JNIEnv.GetMethodID (class_ref, "setSelectedDates", "(Ljava/util/Collection;)V");
            // The managed collection becomes a local JNI reference for the duration of the call.
            IntPtr native_p0 = global::Android.Runtime.JavaCollection<global::MaterialCalendarLibrary.CalendarDay>.ToLocalJniHandle (p0);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                // Uses the standard virtual-or-nonvirtual choice, with the collection reference as
                // the only argument.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_setSelectedDates_Ljava_util_Collection_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSelectedDates", "(Ljava/util/Collection;)V"), __args);
            } finally {
                // Released in finally, as in BuildDayViews, so an exception from Java does not
                // leak the local reference.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Delegate for Java's setSelectionColor callback.
        /// </summary>
        static Delegate cb_setSelectionColor_I;
#pragma warning disable 0169
        /// <summary>
        /// Builds the setSelectionColor callback once.
        /// </summary>
        static Delegate GetSetSelectionColor_IHandler ()
        {
            if (cb_setSelectionColor_I == null)
                cb_setSelectionColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSelectionColor_I);
            return cb_setSelectionColor_I;
        }

        /// <summary>
        /// The color is a plain int, so only the instance needs recovering before the managed
        /// setter is called.
        /// </summary>
        static void n_SetSelectionColor_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::MaterialCalendarLibrary.WeekView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.WeekView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetSelectionColor (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached id for setSelectionColor.
        /// </summary>
        static IntPtr id_setSelectionColor_I;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='WeekView']/method[@name='setSelectionColor' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register ("setSelectionColor", "(I)V", "GetSetSelectionColor_IHandler")]
        public override unsafe void SetSelectionColor (int p0)
        {
            // Filled on the first call.
            if (id_setSelectionColor_I == IntPtr.Zero)
                id_setSelectionColor_I = JNIEnv.GetMethodID (class_ref, "setSelectionColor", "(I)V");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // Subclasses call Java's setSelectionColor nonvirtually to avoid re-entering their
                // own override.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_setSelectionColor_I, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSelectionColor", "(I)V"), __args);
            } finally {
            }
        }

        /// <summary>
        /// Delegate for Java's setSelectionEnabled callback.
        /// </summary>
        static Delegate cb_setSelectionEnabled_Z;
#pragma warning disable 0169
        /// <summary>
        /// Creates the callback for setSelectionEnabled with a bool parameter.
        /// </summary>
        static Delegate GetSetSelectionEnabled_ZHandler ()
        {
            if (cb_setSelectionEnabled_Z == null)
                cb_setSelectionEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetSelectionEnabled_Z);
            return cb_setSelectionEnabled_Z;
        }

        /// <summary>
        /// The boolean arrives as a managed bool and is passed on unchanged to SetSelectionEnabled.
        /// </summary>
        static void n_SetSelectionEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            global::MaterialCalendarLibrary.WeekView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.WeekView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetSelectionEnabled (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached id for setSelectionEnabled, whose descriptor (Z)V means one boolean parameter.
        /// </summary>
        static IntPtr id_setSelectionEnabled_Z;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='WeekView']/method[@name='setSelectionEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register ("setSelectionEnabled", "(Z)V", "GetSetSelectionEnabled_ZHandler")]
        public override unsafe void SetSelectionEnabled (bool p0)
        {
            // Looked up once through class_ref.
            if (id_setSelectionEnabled_Z == IntPtr.Zero)
                id_setSelectionEnabled_Z = JNIEnv.GetMethodID (class_ref, "setSelectionEnabled", "(Z)V");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // Uses the same exact-type test to choose between virtual and nonvirtual calls.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_setSelectionEnabled_Z, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSelectionEnabled", "(Z)V"), __args);
            } finally {
            }
        }

        /// <summary>
        /// Delegate for Java's setShowOtherDates callback.
        /// </summary>
        static Delegate cb_setShowOtherDates_I;
#pragma warning disable 0169
        /// <summary>
        /// Builds the setShowOtherDates callback on first use.
        /// </summary>
        static Delegate GetSetShowOtherDates_IHandler ()
        {
            if (cb_setShowOtherDates_I == null)
                cb_setShowOtherDates_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetShowOtherDates_I);
            return cb_setShowOtherDates_I;
        }

        /// <summary>
        /// Passes the int straight to the managed SetShowOtherDates after recovering the instance.
        /// </summary>
        static void n_SetShowOtherDates_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::MaterialCalendarLibrary.WeekView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.WeekView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetShowOtherDates (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached id for setShowOtherDates.
        /// </summary>
        static IntPtr id_setShowOtherDates_I;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='WeekView']/method[@name='setShowOtherDates' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register ("setShowOtherDates", "(I)V", "GetSetShowOtherDates_IHandler")]
        public override unsafe void SetShowOtherDates (int p0)
        {
            // Filled on the first call, then reused.
            if (id_setShowOtherDates_I == IntPtr.Zero)
                id_setShowOtherDates_I = JNIEnv.GetMethodID (class_ref, "setShowOtherDates", "(I)V");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // Subclass instances go through CallNonvirtualVoidMethod on ThresholdClass.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_setShowOtherDates_I, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setShowOtherDates", "(I)V"), __args);
            } finally {
            }
        }

        /// <summary>
        /// Delegate for Java's setWeekDayFormatter callback.
        /// </summary>
        static Delegate cb_setWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_;
#pragma warning disable 0169
        /// <summary>
        /// Returns the setWeekDayFormatter callback, creating it once.
        /// </summary>
        static Delegate GetSetWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_Handler ()
        {
            if (cb_setWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_ == null)
                cb_setWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_);
            return cb_setWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_;
        }

        /// <summary>
        /// Wraps the Java WeekDayFormatter reference as IWeekDayFormatter and passes it to the
        /// managed setter.
        /// </summary>
        static void n_SetWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::MaterialCalendarLibrary.WeekView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.WeekView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Dorberel.Materialcalendarview.Format.IWeekDayFormatter p0 = global::Java.Lang.Object.GetObject<global::Com.Dorberel.Materialcalendarview.Format.IWeekDayFormatter> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetWeekDayFormatter (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached id for setWeekDayFormatter.
        /// </summary>
        static IntPtr id_setWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='WeekView']/method[@name='setWeekDayFormatter' and count(parameter)=1 and parameter[1][@type='com.dorberel.materialcalendarview.format.WeekDayFormatter']]"
        [Register ("setWeekDayFormatter", "(Lcom/dorberel/materialcalendarview/format/WeekDayFormatter;)V", "GetSetWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_Handler")]
        public override unsafe void SetWeekDayFormatter (global::Com.Dorberel.Materialcalendarview.Format.IWeekDayFormatter p0)
        {
            // The descriptor names the Java WeekDayFormatter interface in the format subpackage.
            if (id_setWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_ == IntPtr.Zero)
                id_setWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_ = JNIEnv.GetMethodID (class_ref, "setWeekDayFormatter", "(Lcom/dorberel/materialcalendarview/format/WeekDayFormatter;)V");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // Dispatch follows the shared rule so that a base call from an override reaches
                // Java.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_setWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setWeekDayFormatter", "(Lcom/dorberel/materialcalendarview/format/WeekDayFormatter;)V"), __args);
            } finally {
            }
        }

        /// <summary>
        /// Delegate for Java's setWeekDayTextAppearance callback.
        /// </summary>
        static Delegate cb_setWeekDayTextAppearance_I;
#pragma warning disable 0169
        /// <summary>
        /// Builds the setWeekDayTextAppearance callback once.
        /// </summary>
        static Delegate GetSetWeekDayTextAppearance_IHandler ()
        {
            if (cb_setWeekDayTextAppearance_I == null)
                cb_setWeekDayTextAppearance_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetWeekDayTextAppearance_I);
            return cb_setWeekDayTextAppearance_I;
        }

        /// <summary>
        /// Recovers the instance and forwards the int to the managed SetWeekDayTextAppearance.
        /// </summary>
        static void n_SetWeekDayTextAppearance_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::MaterialCalendarLibrary.WeekView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.WeekView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetWeekDayTextAppearance (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached id for setWeekDayTextAppearance.
        /// </summary>
        static IntPtr id_setWeekDayTextAppearance_I;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='WeekView']/method[@name='setWeekDayTextAppearance' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register ("setWeekDayTextAppearance", "(I)V", "GetSetWeekDayTextAppearance_IHandler")]
        public override unsafe void SetWeekDayTextAppearance (int p0)
        {
            // Looked up on the first call only.
            if (id_setWeekDayTextAppearance_I == IntPtr.Zero)
                id_setWeekDayTextAppearance_I = JNIEnv.GetMethodID (class_ref, "setWeekDayTextAppearance", "(I)V");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // Subclasses use the nonvirtual form, as with setDateTextAppearance.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_setWeekDayTextAppearance_I, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setWeekDayTextAppearance", "(I)V"), __args);
            } finally {
            }
        }

        /// <summary>
        /// Delegate for Java's shouldDelayChildPressedState callback.
        /// </summary>
        static Delegate cb_shouldDelayChildPressedState;
#pragma warning disable 0169
        /// <summary>
        /// Creates the no-argument callback, which returns bool, on first request.
        /// </summary>
        static Delegate GetShouldDelayChildPressedStateHandler ()
        {
            if (cb_shouldDelayChildPressedState == null)
                cb_shouldDelayChildPressedState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_ShouldDelayChildPressedState);
            return cb_shouldDelayChildPressedState;
        }

        /// <summary>
        /// Takes no arguments apart from the instance and returns the managed answer directly as
        /// the Java boolean.
        /// </summary>
        static bool n_ShouldDelayChildPressedState (IntPtr jnienv, IntPtr native__this)
        {
            global::MaterialCalendarLibrary.WeekView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.WeekView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ShouldDelayChildPressedState ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached id for shouldDelayChildPressedState.
        /// </summary>
        static IntPtr id_shouldDelayChildPressedState;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='WeekView']/method[@name='shouldDelayChildPressedState' and count(parameter)=0]"
        [Register ("shouldDelayChildPressedState", "()Z", "GetShouldDelayChildPressedStateHandler")]
        public override bool ShouldDelayChildPressedState ()
        {
            // Unlike the other forwarding members this one is not marked unsafe, since it builds
            // no stack-allocated argument array.
            if (id_shouldDelayChildPressedState == IntPtr.Zero)
                id_shouldDelayChildPressedState = JNIEnv.GetMethodID (class_ref, "shouldDelayChildPressedState", "()Z");
            try {
                // With no arguments the call overloads take only the handle and id. Subclasses
                // still get the nonvirtual form so a base call reaches Java's own implementation.
                if (GetType () == ThresholdType)
                    return JNIEnv.CallBooleanMethod  (Handle, id_shouldDelayChildPressedState);
                else
                    return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "shouldDelayChildPressedState", "()Z"));
            } finally {
            }
        }
    }
}
