/*
 * Exposes a Java calendar page view, a ViewGroup subclass, to C# through JNI, together with its
 * nested layout parameters type. Calls from C# resolve the Java class through class_ref, cache a
 * method or field ID in a static field on first use, pack arguments into a stack array of JValue
 * and invoke the Java method on this object's Handle. Calls from Java into overridden or abstract
 * members arrive at static n_ callbacks, whose delegates are built lazily by the Get...Handler
 * methods named in each Register attribute. The class handle, IDs and delegates are static, so
 * once filled they are shared by all instances.
 */
using Android.Runtime;
using Android.Views;
using Com.Dorberel.Materialcalendarview.Format;
using Java.Lang;
using Java.Util;
using System;
using System.Collections.Generic;

namespace MaterialCalendarLibrary
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']"
    [global::Android.Runtime.Register("com/dorberel/materialcalendarview/CalendarPagerView", DoNotGenerateAcw = true)]
    public abstract partial class CalendarPagerView : global::Android.Views.ViewGroup, global::Android.Views.View.IOnClickListener
    {
        /// <summary>
        /// Ordinal representing the row for day names
        /// </summary>
        // Metadata.xml XPath field reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']/field[@name='DAY_NAMES_ROW']"
        [Register("DAY_NAMES_ROW")]
        protected const int DayNamesRow = (int)1;

        /// <summary>
        /// Constant for specifying the days in a week.
        /// 
        /// This should be used when we aim to have a rectangular shape of month day view.
        /// </summary>
        // Metadata.xml XPath field reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']/field[@name='DEFAULT_DAYS_IN_WEEK']"
        [Register("DEFAULT_DAYS_IN_WEEK")]
        protected const int DefaultDaysInWeek = (int)7;

        /// <summary>
        /// Constant for specifying the maximum amount of weeks in a month.
        /// 
        /// This should be used when we need to have a rectangular shape for month day view.
        /// </summary>
        // Metadata.xml XPath field reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']/field[@name='DEFAULT_MAX_WEEKS']"
        [Register("DEFAULT_MAX_WEEKS")]
        protected const int DefaultMaxWeeks = (int)6;
        /// <summary>
        /// JNI field ID for the Java int field showOtherDates. It stays zero until ShowOtherDates
        /// is first read or written, then all instances reuse it, because a field ID belongs to the
        /// class rather than to one object.
        /// </summary>
        static IntPtr showOtherDates_jfieldId;

        /// <summary>
        /// Gets or sets the flags specifying which dates show.
        /// </summary>
        /// <remarks>
        /// Metadata.xml XPath field reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']/field[@name='showOtherDates']"
        /// </remarks>
        [Register("showOtherDates")]
        protected int ShowOtherDates
        {
            // Reads the Java field through JNI on this object's Handle instead of calling a Java
            // method, so the result is whatever int was last stored there, either by Java code or
            // by the setter below.
            get
            {
                // Resolving the ID also resolves the class first through class_ref; the signature
                // "I" marks the field as a Java int, and the lookup runs only while the cache is
                // still zero.
                if (showOtherDates_jfieldId == IntPtr.Zero)
                    showOtherDates_jfieldId = JNIEnv.GetFieldID(class_ref, "showOtherDates", "I");
                // Handle is this wrapper's reference to its Java object; the read happens on that
                // object, not on the class.
                return JNIEnv.GetIntField(Handle, showOtherDates_jfieldId);
            }
            // Writes the Java field directly and does not call setShowOtherDates. Any int is
            // stored as given, with no check here that it is a valid combination of the show
            // flags.
            set
            {
                // Same lazy lookup as in the getter; whichever accessor runs first fills the
                // shared cache for the other.
                if (showOtherDates_jfieldId == IntPtr.Zero)
                    showOtherDates_jfieldId = JNIEnv.GetFieldID(class_ref, "showOtherDates", "I");
                try
                {

                    JNIEnv.SetField(Handle, showOtherDates_jfieldId, value);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Reference to the Java class, zero until the first class_ref access. FindClass fills it
        /// through its ref parameter, so later lookups reuse the stored handle instead of searching
        /// again.
        /// </summary>
        internal static IntPtr java_class_handle;
        /// <summary>
        /// Each read calls FindClass, which does the real lookup only while java_class_handle is
        /// still zero. The method and field ID lookups in this class go through it, so the class is
        /// resolved before any ID is requested.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return JNIEnv.FindClass("com/dorberel/materialcalendarview/CalendarPagerView", ref java_class_handle); }
        }

        /// <summary>
        /// Target class for the nonvirtual calls in the wrappers below. It is this binding's Java
        /// class, not the Java class registered for a managed subclass, which is what lets a base
        /// call reach the Java implementation.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        /// <summary>
        /// Compared with GetType() in the wrappers. When they are equal the object is exactly this
        /// type and a normal virtual JNI call is made; otherwise the object is a managed subclass
        /// and the call is made nonvirtually.
        /// </summary>
        protected override global::System.Type ThresholdType
        {
            get { return typeof(CalendarPagerView); }
        }

        /// <summary>
        /// Used by the runtime to wrap a Java object that already exists. The transfer value tells
        /// the base class whether it takes over the given reference or must make its own.
        /// </summary>
        protected CalendarPagerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Cached constructor ID for the overload taking a MaterialCalendarView, a CalendarDay and
        /// an int; looked up once on the exact-type path and reused by later constructions.
        /// </summary>
        static IntPtr id_ctor_Lcom_dorberel_materialcalendarview_MaterialCalendarView_Lcom_dorberel_materialcalendarview_CalendarDay_I;
        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']/constructor[@name='CalendarPagerView' and count(parameter)=3 and parameter[1][@type='com.dorberel.materialcalendarview.MaterialCalendarView'] and parameter[2][@type='com.dorberel.materialcalendarview.CalendarDay'] and parameter[3][@type='int']]"
        [Register(".ctor", "(Lcom/dorberel/materialcalendarview/MaterialCalendarView;Lcom/dorberel/materialcalendarview/CalendarDay;I)V", "")]
        public unsafe CalendarPagerView(MaterialCalendarView p0, CalendarDay p1, int p2) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero Handle means a Java object is already bound to this wrapper, for example
            // when the Java side created the object first. Returning early keeps one Java object
            // per managed instance instead of allocating a second.
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                // The arguments live on the stack only while this constructor runs and must follow
                // the order of the JNI signature: p0 as the view, p1 as the day, p2 as the int.
                JValue* __args = stackalloc JValue[3];
                __args[0] = new JValue(p0);
                __args[1] = new JValue(p1);
                __args[2] = new JValue(p2);
                // A managed subclass needs an instance of the Java class registered for that
                // subclass, so that its overrides receive Java's calls. StartCreateInstance
                // therefore creates by runtime type and signature rather than by this class's
                // constructor ID.
                if (GetType() != typeof(CalendarPagerView))
                {
                    // TransferLocalRef hands the new local reference to SetHandle, which takes
                    // ownership of it, so no separate DeleteLocalRef is needed here.
                    SetHandle(
                        JNIEnv.StartCreateInstance(GetType(), "(Lcom/dorberel/materialcalendarview/MaterialCalendarView;Lcom/dorberel/materialcalendarview/CalendarDay;I)V", __args),
                        JniHandleOwnership.TransferLocalRef);
                    // Creation is split in two so Handle is already set when the Java constructor
                    // body runs. A callback into managed code made from inside that constructor
                    // can then find this object.
                    JNIEnv.FinishCreateInstance(Handle, "(Lcom/dorberel/materialcalendarview/MaterialCalendarView;Lcom/dorberel/materialcalendarview/CalendarDay;I)V", __args);
                    // Returning here keeps the exact-type code below from creating a second Java
                    // object for the same wrapper.
                    return;
                }

                // Exact-type path: the <init> method ID is fetched once against class_ref and
                // cached in the static field for every later construction.
                if (id_ctor_Lcom_dorberel_materialcalendarview_MaterialCalendarView_Lcom_dorberel_materialcalendarview_CalendarDay_I == IntPtr.Zero)
                    id_ctor_Lcom_dorberel_materialcalendarview_MaterialCalendarView_Lcom_dorberel_materialcalendarview_CalendarDay_I = JNIEnv.GetMethodID(class_ref, "<init>", "(Lcom/dorberel/materialcalendarview/MaterialCalendarView;Lcom/dorberel/materialcalendarview/CalendarDay;I)V");
                // Allocates through class_ref with the cached ID and again lets SetHandle take
                // ownership of the returned local reference.
                SetHandle(
                    JNIEnv.StartCreateInstance(class_ref, id_ctor_Lcom_dorberel_materialcalendarview_MaterialCalendarView_Lcom_dorberel_materialcalendarview_CalendarDay_I, __args),
                    JniHandleOwnership.TransferLocalRef);
                // Runs the Java constructor with the same three arguments after Handle is set,
                // finishing the same two-step pattern as the subclass path.
                JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Lcom_dorberel_materialcalendarview_MaterialCalendarView_Lcom_dorberel_materialcalendarview_CalendarDay_I, __args);
            }
            finally
            {
            }
        }


        /// <summary>
        /// Delegate for Java's getFirstDayOfWeek callback. It is created once and held in a static
        /// field so it stays reachable for as long as Java may call through it.
        /// </summary>
        static Delegate cb_getFirstDayOfWeek;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on FirstDayOfWeek. The runtime asks it for the delegate
        /// when registering native methods for a managed subclass; the first request builds the
        /// delegate and later ones return the cached instance.
        /// </summary>
        static Delegate GetGetFirstDayOfWeekHandler()
        {
            if (cb_getFirstDayOfWeek == null)
                cb_getFirstDayOfWeek = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetFirstDayOfWeek);
            return cb_getFirstDayOfWeek;
        }

        /// <summary>
        /// Entry point from Java: finds the managed object for native__this without taking
        /// ownership, because that reference belongs to the JNI call frame, and returns its
        /// FirstDayOfWeek so a managed override answers Java's call.
        /// </summary>
        static int n_GetFirstDayOfWeek(IntPtr jnienv, IntPtr native__this)
        {
            CalendarPagerView __this = global::Java.Lang.Object.GetObject<CalendarPagerView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.FirstDayOfWeek;
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for getFirstDayOfWeek with signature ()I, filled on the first read of the
        /// property.
        /// </summary>
        static IntPtr id_getFirstDayOfWeek;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']/method[@name='getFirstDayOfWeek' and count(parameter)=0]"
        protected virtual int FirstDayOfWeek
        {
            // Ties this getter to the Java method getFirstDayOfWeek and to the handler that builds
            // its callback delegate.
            [Register("getFirstDayOfWeek", "()I", "GetGetFirstDayOfWeekHandler")]
            get
            {
                // The ID is fetched against class_ref only while the cache is zero; the virtual
                // branch below uses it.
                if (id_getFirstDayOfWeek == IntPtr.Zero)
                    id_getFirstDayOfWeek = JNIEnv.GetMethodID(class_ref, "getFirstDayOfWeek", "()I");
                try
                {
                    // Exact type: a normal virtual call lets Java choose the method. Subclass: the
                    // call is nonvirtual on ThresholdClass so the Java implementation runs; a
                    // virtual call would reach the subclass's Java override, come back into the
                    // managed override and recurse when that override calls base. The nonvirtual
                    // branch looks its method ID up on each call instead of using the cache.
                    if (GetType() == ThresholdType)
                        return JNIEnv.CallIntMethod(Handle, id_getFirstDayOfWeek);
                    else
                        return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getFirstDayOfWeek", "()I"));
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Cached delegate for Java's getFirstViewDay callback, built once by the handler below.
        /// </summary>
        static Delegate cb_getFirstViewDay;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on FirstViewDay; returns the same delegate on every
        /// request after the first.
        /// </summary>
        static Delegate GetGetFirstViewDayHandler()
        {
            if (cb_getFirstViewDay == null)
                cb_getFirstViewDay = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetFirstViewDay);
            return cb_getFirstViewDay;
        }

        /// <summary>
        /// Entry point from Java for getFirstViewDay; native__this is resolved to its managed
        /// wrapper without taking ownership of the reference.
        /// </summary>
        static IntPtr n_GetFirstViewDay(IntPtr jnienv, IntPtr native__this)
        {
            CalendarPagerView __this = global::Java.Lang.Object.GetObject<CalendarPagerView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Java expects a reference it can use, so the managed CalendarDay is turned into a new
            // local JNI reference that is handed back to the Java caller.
            return JNIEnv.ToLocalJniHandle(__this.FirstViewDay);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for getFirstViewDay, which returns a CalendarDay; zero until the property is
        /// first read.
        /// </summary>
        static IntPtr id_getFirstViewDay;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']/method[@name='getFirstViewDay' and count(parameter)=0]"
        protected virtual CalendarDay FirstViewDay
        {
            [Register("getFirstViewDay", "()Lcom/dorberel/materialcalendarview/CalendarDay;", "GetGetFirstViewDayHandler")]
            get
            {
                // Lazy lookup with the object-returning signature; the class is resolved first
                // through class_ref.
                if (id_getFirstViewDay == IntPtr.Zero)
                    id_getFirstViewDay = JNIEnv.GetMethodID(class_ref, "getFirstViewDay", "()Lcom/dorberel/materialcalendarview/CalendarDay;");
                try
                {
                    // The JNI call returns a local reference, and TransferLocalRef lets GetObject
                    // take ownership of it while producing the CalendarDay wrapper. A subclass
                    // takes the nonvirtual branch for the same recursion reason as FirstDayOfWeek.
                    if (GetType() == ThresholdType)
                        return global::Java.Lang.Object.GetObject<CalendarDay>(JNIEnv.CallObjectMethod(Handle, id_getFirstViewDay), JniHandleOwnership.TransferLocalRef);
                    else
                        return global::Java.Lang.Object.GetObject<CalendarDay>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getFirstViewDay", "()Lcom/dorberel/materialcalendarview/CalendarDay;")), JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// The amount of rows this should display. Used to calculate height of the
        /// widget and the size of day views.
        /// </summary>
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']/method[@name='getRows' and count(parameter)=0]"
        protected abstract int Rows
        {
            // Abstract, so there is no managed call into Java here: Java's getRows reaches the
            // subclass's implementation through GetGetRowsHandler and n_GetRows, and each concrete
            // subclass has to supply the value.
            [Register("getRows", "()I", "GetGetRowsHandler")]
            get;
        }

        /// <summary>
        /// Cached delegate through which Java calls the managed Rows implementation.
        /// </summary>
        static Delegate cb_getRows;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on Rows; builds the delegate on first request and
        /// returns the cached one afterwards.
        /// </summary>
        static Delegate GetGetRowsHandler()
        {
            if (cb_getRows == null)
                cb_getRows = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetRows);
            return cb_getRows;
        }

        /// <summary>
        /// Resolves the managed object and returns its Rows straight to the Java caller as a Java
        /// int.
        /// </summary>
        static int n_GetRows(IntPtr jnienv, IntPtr native__this)
        {
            CalendarPagerView __this = global::Java.Lang.Object.GetObject<CalendarPagerView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Rows;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached delegate for Java's addDayView callback into managed code.
        /// </summary>
        static Delegate cb_addDayView_Ljava_util_Collection_Ljava_util_Calendar_;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on AddDayView; the runtime uses it only when a managed
        /// subclass's Java class needs its native methods registered.
        /// </summary>
        static Delegate GetAddDayView_Ljava_util_Collection_Ljava_util_Calendar_Handler()
        {
            if (cb_addDayView_Ljava_util_Collection_Ljava_util_Calendar_ == null)
                cb_addDayView_Ljava_util_Collection_Ljava_util_Calendar_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr>)n_AddDayView_Ljava_util_Collection_Ljava_util_Calendar_);
            return cb_addDayView_Ljava_util_Collection_Ljava_util_Calendar_;
        }

        /// <summary>
        /// Java passes a java.util.Collection and a Calendar. Both are wrapped without taking
        /// ownership, because the references belong to the caller, before the managed AddDayView
        /// runs, including any subclass override.
        /// </summary>
        static void n_AddDayView_Ljava_util_Collection_Ljava_util_Calendar_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            CalendarPagerView __this = global::Java.Lang.Object.GetObject<CalendarPagerView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Presents the Java collection to the managed method as an ICollection of DayView.
            global::System.Collections.Generic.ICollection<DayView> p0 = global::Android.Runtime.JavaCollection<DayView>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
            // p1 wraps the Calendar object Java passed in; DoNotTransfer leaves that reference to
            // the JNI caller.
            global::Java.Util.Calendar p1 = global::Java.Lang.Object.GetObject<global::Java.Util.Calendar>(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.AddDayView(p0, p1);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for addDayView taking a Collection and a Calendar and returning nothing.
        /// </summary>
        static IntPtr id_addDayView_Ljava_util_Collection_Ljava_util_Calendar_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']/method[@name='addDayView' and count(parameter)=2 and parameter[1][@type='java.util.Collection&lt;com.dorberel.materialcalendarview.DayView&gt;'] and parameter[2][@type='java.util.Calendar']]"
        [Register("addDayView", "(Ljava/util/Collection;Ljava/util/Calendar;)V", "GetAddDayView_Ljava_util_Collection_Ljava_util_Calendar_Handler")]
        protected virtual unsafe void AddDayView(global::System.Collections.Generic.ICollection<DayView> p0, global::Java.Util.Calendar p1)
        {
            if (id_addDayView_Ljava_util_Collection_Ljava_util_Calendar_ == IntPtr.Zero)
                id_addDayView_Ljava_util_Collection_Ljava_util_Calendar_ = JNIEnv.GetMethodID(class_ref, "addDayView", "(Ljava/util/Collection;Ljava/util/Calendar;)V");
            // Turns p0 into a local JNI reference before the try block, so the finally below has a
            // handle to release once the call finishes.
            IntPtr native_p0 = global::Android.Runtime.JavaCollection<DayView>.ToLocalJniHandle(p0);
            try
            {
                // Collection handle first, then the Calendar, matching the signature
                // (Ljava/util/Collection;Ljava/util/Calendar;)V.
                JValue* __args = stackalloc JValue[2];
                __args[0] = new JValue(native_p0);
                __args[1] = new JValue(p1);
                // Same dispatch rule as elsewhere: virtual for the exact type, nonvirtual on
                // ThresholdClass for a managed subclass so a base call does not loop back into the
                // override.
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_addDayView_Ljava_util_Collection_Ljava_util_Calendar_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "addDayView", "(Ljava/util/Collection;Ljava/util/Calendar;)V"), __args);
            }
            finally
            {
                // Releases the local reference made above even if the Java call throws; local
                // references are limited within a JNI frame, so leaving them behind would add up
                // over repeated calls.
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        /// <summary>
        /// Cached delegate for Java's buildDayViews callback.
        /// </summary>
        static Delegate cb_buildDayViews_Ljava_util_Collection_Ljava_util_Calendar_;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on the abstract BuildDayViews; creates the delegate once
        /// and reuses it.
        /// </summary>
        static Delegate GetBuildDayViews_Ljava_util_Collection_Ljava_util_Calendar_Handler()
        {
            if (cb_buildDayViews_Ljava_util_Collection_Ljava_util_Calendar_ == null)
                cb_buildDayViews_Ljava_util_Collection_Ljava_util_Calendar_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr>)n_BuildDayViews_Ljava_util_Collection_Ljava_util_Calendar_);
            return cb_buildDayViews_Ljava_util_Collection_Ljava_util_Calendar_;
        }

        /// <summary>
        /// Java's buildDayViews lands here and is forwarded to the subclass's BuildDayViews. The
        /// managed method is abstract, so this callback is the only route from Java into it.
        /// </summary>
        static void n_BuildDayViews_Ljava_util_Collection_Ljava_util_Calendar_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            CalendarPagerView __this = global::Java.Lang.Object.GetObject<CalendarPagerView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The collection is wrapped as an ICollection of DayView, so the override works on the
            // Java collection Java passed in.
            global::System.Collections.Generic.ICollection<DayView> p0 = global::Android.Runtime.JavaCollection<DayView>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
            // p1 is the Java Calendar object passed in, wrapped without taking ownership of its
            // reference.
            global::Java.Util.Calendar p1 = global::Java.Lang.Object.GetObject<global::Java.Util.Calendar>(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.BuildDayViews(p0, p1);
        }
#pragma warning restore 0169

        /// <summary>
        /// This method is used to fill days into {@link DayView} objects organized by weeks.
        /// </summary>
        /// <param name="p0">
        /// a collection that will hold the {@link DayView}s available for decoration
        /// </param>
        /// <param name="p1">
        /// working calendar reflecting this month. This method should not mutate the instance,
        /// but copy it or add/subtract to it.
        /// </param>
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']/method[@name='buildDayViews' and count(parameter)=2 and parameter[1][@type='java.util.Collection&lt;com.dorberel.materialcalendarview.DayView&gt;'] and parameter[2][@type='java.util.Calendar']]"
        [Register("buildDayViews", "(Ljava/util/Collection;Ljava/util/Calendar;)V", "GetBuildDayViews_Ljava_util_Collection_Ljava_util_Calendar_Handler")]
        protected abstract void BuildDayViews(global::System.Collections.Generic.ICollection<DayView> p0, global::Java.Util.Calendar p1);

        /// <summary>
        /// Cached delegate for Java's invalidateDecorators callback.
        /// </summary>
        static Delegate cb_invalidateDecorators;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on InvalidateDecorators; builds its delegate only on the
        /// first request.
        /// </summary>
        static Delegate GetInvalidateDecoratorsHandler()
        {
            if (cb_invalidateDecorators == null)
                cb_invalidateDecorators = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_InvalidateDecorators);
            return cb_invalidateDecorators;
        }

        /// <summary>
        /// Entry point from Java; resolves the managed object for native__this and runs its
        /// InvalidateDecorators, so a managed override takes part in Java's call.
        /// </summary>
        static void n_InvalidateDecorators(IntPtr jnienv, IntPtr native__this)
        {
            CalendarPagerView __this = global::Java.Lang.Object.GetObject<CalendarPagerView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.InvalidateDecorators();
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for invalidateDecorators with signature ()V, zero until first use.
        /// </summary>
        static IntPtr id_invalidateDecorators;

        /// <summary>
        /// Redraw all decorators after any data backing them has changed
        /// </summary>
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']/method[@name='invalidateDecorators' and count(parameter)=0]"
        [Register("invalidateDecorators", "()V", "GetInvalidateDecoratorsHandler")]
        protected virtual void InvalidateDecorators()
        {
            // Looks the ID up once against class_ref; the nonvirtual branch does its own lookup
            // against ThresholdClass.
            if (id_invalidateDecorators == IntPtr.Zero)
                id_invalidateDecorators = JNIEnv.GetMethodID(class_ref, "invalidateDecorators", "()V");
            try
            {
                // A method with no arguments, so no JValue array is built; only the dispatch
                // choice remains.
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_invalidateDecorators);
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "invalidateDecorators", "()V"));
            }
            finally
            {
            }
        }

        /// <summary>
        /// Cached delegate for Java's isDayEnabled callback.
        /// </summary>
        static Delegate cb_isDayEnabled_Lcom_dorberel_materialcalendarview_CalendarDay_;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on the abstract IsDayEnabled; builds the delegate once
        /// and reuses it on later requests.
        /// </summary>
        static Delegate GetIsDayEnabled_Lcom_dorberel_materialcalendarview_CalendarDay_Handler()
        {
            if (cb_isDayEnabled_Lcom_dorberel_materialcalendarview_CalendarDay_ == null)
                cb_isDayEnabled_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, bool>)n_IsDayEnabled_Lcom_dorberel_materialcalendarview_CalendarDay_);
            return cb_isDayEnabled_Lcom_dorberel_materialcalendarview_CalendarDay_;
        }

        /// <summary>
        /// Java asks whether a CalendarDay is enabled; the answer comes from the subclass's
        /// IsDayEnabled because the managed method is abstract.
        /// </summary>
        static bool n_IsDayEnabled_Lcom_dorberel_materialcalendarview_CalendarDay_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            CalendarPagerView __this = global::Java.Lang.Object.GetObject<CalendarPagerView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the CalendarDay reference without taking ownership, since the Java caller
            // keeps it.
            CalendarDay p0 = global::Java.Lang.Object.GetObject<CalendarDay>(native_p0, JniHandleOwnership.DoNotTransfer);
            // The managed bool goes back to Java as the boolean result of isDayEnabled.
            bool __ret = __this.IsDayEnabled(p0);
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Returns if a day is enabled
        /// </summary>
        /// <param name="p0">a day to check for being enabled</param>
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']/method[@name='isDayEnabled' and count(parameter)=1 and parameter[1][@type='com.dorberel.materialcalendarview.CalendarDay']]"
        [Register("isDayEnabled", "(Lcom/dorberel/materialcalendarview/CalendarDay;)Z", "GetIsDayEnabled_Lcom_dorberel_materialcalendarview_CalendarDay_Handler")]
        protected abstract bool IsDayEnabled(CalendarDay p0);

        /// <summary>
        /// Cached delegate for Java's onClick callback.
        /// </summary>
        static Delegate cb_onClick_Landroid_view_View_;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on OnClick; created once and reused after that.
        /// </summary>
        static Delegate GetOnClick_Landroid_view_View_Handler()
        {
            if (cb_onClick_Landroid_view_View_ == null)
                cb_onClick_Landroid_view_View_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_OnClick_Landroid_view_View_);
            return cb_onClick_Landroid_view_View_;
        }

        /// <summary>
        /// Java's onClick lands here; the clicked View is wrapped without taking ownership and
        /// passed to the managed OnClick.
        /// </summary>
        static void n_OnClick_Landroid_view_View_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            CalendarPagerView __this = global::Java.Lang.Object.GetObject<CalendarPagerView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnClick(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for onClick taking an android.view.View.
        /// </summary>
        static IntPtr id_onClick_Landroid_view_View_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']/method[@name='onClick' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
        [Register("onClick", "(Landroid/view/View;)V", "GetOnClick_Landroid_view_View_Handler")]
        public virtual unsafe void OnClick(global::Android.Views.View p0)
        {
            // Lazy lookup of the onClick ID; it is cached after the first click handled through
            // this method.
            if (id_onClick_Landroid_view_View_ == IntPtr.Zero)
                id_onClick_Landroid_view_View_ = JNIEnv.GetMethodID(class_ref, "onClick", "(Landroid/view/View;)V");
            try
            {
                JValue* __args = stackalloc JValue[1];
                // The clicked view is the single argument, passed as its Java reference.
                __args[0] = new JValue(p0);
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_onClick_Landroid_view_View_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "onClick", "(Landroid/view/View;)V"), __args);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Cached delegate for Java's onLayout callback.
        /// </summary>
        static Delegate cb_onLayout_ZIIII;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on OnLayout; builds the delegate only once.
        /// </summary>
        static Delegate GetOnLayout_ZIIIIHandler()
        {
            if (cb_onLayout_ZIIII == null)
                cb_onLayout_ZIIII = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool, int, int, int, int>)n_OnLayout_ZIIII);
            return cb_onLayout_ZIIII;
        }

        /// <summary>
        /// Java's onLayout lands here with the changed flag and four int edges, which are passed
        /// through unchanged to the managed OnLayout.
        /// </summary>
        static void n_OnLayout_ZIIII(IntPtr jnienv, IntPtr native__this, bool p0, int p1, int p2, int p3, int p4)
        {
            CalendarPagerView __this = global::Java.Lang.Object.GetObject<CalendarPagerView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnLayout(p0, p1, p2, p3, p4);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for onLayout with signature (ZIIII)V: one boolean and four ints.
        /// </summary>
        static IntPtr id_onLayout_ZIIII;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']/method[@name='onLayout' and count(parameter)=5 and parameter[1][@type='boolean'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
        [Register("onLayout", "(ZIIII)V", "GetOnLayout_ZIIIIHandler")]
        protected override unsafe void OnLayout(bool p0, int p1, int p2, int p3, int p4)
        {
            if (id_onLayout_ZIIII == IntPtr.Zero)
                id_onLayout_ZIIII = JNIEnv.GetMethodID(class_ref, "onLayout", "(ZIIII)V");
            try
            {
                // Packs the ViewGroup.onLayout arguments in order: the changed flag, then left,
                // top, right and bottom.
                JValue* __args = stackalloc JValue[5];
                __args[0] = new JValue(p0);
                __args[1] = new JValue(p1);
                __args[2] = new JValue(p2);
                __args[3] = new JValue(p3);
                __args[4] = new JValue(p4);
                // Exact type calls virtually; a subclass calls nonvirtually so the Java layout
                // runs once instead of re-entering the managed override.
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_onLayout_ZIIII, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "onLayout", "(ZIIII)V"), __args);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Cached delegate for Java's resetAndGetWorkingCalendar callback.
        /// </summary>
        static Delegate cb_resetAndGetWorkingCalendar;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on ResetAndGetWorkingCalendar; builds its delegate once.
        /// </summary>
        static Delegate GetResetAndGetWorkingCalendarHandler()
        {
            if (cb_resetAndGetWorkingCalendar == null)
                cb_resetAndGetWorkingCalendar = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_ResetAndGetWorkingCalendar);
            return cb_resetAndGetWorkingCalendar;
        }

        /// <summary>
        /// Entry point from Java; runs the managed method, including any override, and returns the
        /// Calendar to Java.
        /// </summary>
        static IntPtr n_ResetAndGetWorkingCalendar(IntPtr jnienv, IntPtr native__this)
        {
            CalendarPagerView __this = global::Java.Lang.Object.GetObject<CalendarPagerView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Converts the managed Calendar to a new local JNI reference for the Java caller to
            // receive.
            return JNIEnv.ToLocalJniHandle(__this.ResetAndGetWorkingCalendar());
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for resetAndGetWorkingCalendar, which returns a java.util.Calendar.
        /// </summary>
        static IntPtr id_resetAndGetWorkingCalendar;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']/method[@name='resetAndGetWorkingCalendar' and count(parameter)=0]"
        [Register("resetAndGetWorkingCalendar", "()Ljava/util/Calendar;", "GetResetAndGetWorkingCalendarHandler")]
        protected virtual global::Java.Util.Calendar ResetAndGetWorkingCalendar()
        {
            if (id_resetAndGetWorkingCalendar == IntPtr.Zero)
                id_resetAndGetWorkingCalendar = JNIEnv.GetMethodID(class_ref, "resetAndGetWorkingCalendar", "()Ljava/util/Calendar;");
            try
            {
                // The returned local reference is taken over by the Calendar wrapper through
                // TransferLocalRef; the caller receives whatever object the Java method returned.
                if (GetType() == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Java.Util.Calendar>(JNIEnv.CallObjectMethod(Handle, id_resetAndGetWorkingCalendar), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Java.Util.Calendar>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "resetAndGetWorkingCalendar", "()Ljava/util/Calendar;")), JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Cached delegate for Java's setDateTextAppearance callback.
        /// </summary>
        static Delegate cb_setDateTextAppearance_I;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on SetDateTextAppearance; creates the delegate on first
        /// request only.
        /// </summary>
        static Delegate GetSetDateTextAppearance_IHandler()
        {
            if (cb_setDateTextAppearance_I == null)
                cb_setDateTextAppearance_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetDateTextAppearance_I);
            return cb_setDateTextAppearance_I;
        }

        /// <summary>
        /// Forwards the int from Java unchanged to the managed SetDateTextAppearance.
        /// </summary>
        static void n_SetDateTextAppearance_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            CalendarPagerView __this = global::Java.Lang.Object.GetObject<CalendarPagerView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetDateTextAppearance(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for setDateTextAppearance taking one int.
        /// </summary>
        static IntPtr id_setDateTextAppearance_I;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']/method[@name='setDateTextAppearance' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register("setDateTextAppearance", "(I)V", "GetSetDateTextAppearance_IHandler")]
        public virtual unsafe void SetDateTextAppearance(int p0)
        {
            if (id_setDateTextAppearance_I == IntPtr.Zero)
                id_setDateTextAppearance_I = JNIEnv.GetMethodID(class_ref, "setDateTextAppearance", "(I)V");
            try
            {
                JValue* __args = stackalloc JValue[1];
                // p0 crosses JNI as a plain int; nothing here checks its value before the Java
                // method receives it.
                __args[0] = new JValue(p0);
                // Virtual call for the exact type, nonvirtual on ThresholdClass for a subclass, as
                // in the other wrappers.
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_setDateTextAppearance_I, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setDateTextAppearance", "(I)V"), __args);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Cached delegate for Java's setDayFormatter callback.
        /// </summary>
        static Delegate cb_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on SetDayFormatter; builds its delegate once.
        /// </summary>
        static Delegate GetSetDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_Handler()
        {
            if (cb_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_ == null)
                cb_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_);
            return cb_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_;
        }

        /// <summary>
        /// Java passes a DayFormatter object; it is wrapped as IDayFormatter without taking
        /// ownership and given to the managed SetDayFormatter.
        /// </summary>
        static void n_SetDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            CalendarPagerView __this = global::Java.Lang.Object.GetObject<CalendarPagerView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Dorberel.Materialcalendarview.Format.IDayFormatter p0 = global::Java.Lang.Object.GetObject<global::Com.Dorberel.Materialcalendarview.Format.IDayFormatter>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetDayFormatter(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for setDayFormatter taking the format package's DayFormatter type.
        /// </summary>
        static IntPtr id_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']/method[@name='setDayFormatter' and count(parameter)=1 and parameter[1][@type='com.dorberel.materialcalendarview.format.DayFormatter']]"
        [Register("setDayFormatter", "(Lcom/dorberel/materialcalendarview/format/DayFormatter;)V", "GetSetDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_Handler")]
        public virtual unsafe void SetDayFormatter(Com.Dorberel.Materialcalendarview.Format.IDayFormatter p0)
        {
            if (id_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_ == IntPtr.Zero)
                id_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_ = JNIEnv.GetMethodID(class_ref, "setDayFormatter", "(Lcom/dorberel/materialcalendarview/format/DayFormatter;)V");
            try
            {
                JValue* __args = stackalloc JValue[1];
                // The formatter is passed as its Java reference, so a managed implementation has
                // to be a Java-backed object to be usable here.
                __args[0] = new JValue(p0);
                // Dispatch follows the same virtual or nonvirtual choice based on ThresholdType.
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setDayFormatter", "(Lcom/dorberel/materialcalendarview/format/DayFormatter;)V"), __args);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Cached delegate for Java's setMaximumDate callback.
        /// </summary>
        static Delegate cb_setMaximumDate_Lcom_dorberel_materialcalendarview_CalendarDay_;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on SetMaximumDate; returns the same delegate after the
        /// first call.
        /// </summary>
        static Delegate GetSetMaximumDate_Lcom_dorberel_materialcalendarview_CalendarDay_Handler()
        {
            if (cb_setMaximumDate_Lcom_dorberel_materialcalendarview_CalendarDay_ == null)
                cb_setMaximumDate_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetMaximumDate_Lcom_dorberel_materialcalendarview_CalendarDay_);
            return cb_setMaximumDate_Lcom_dorberel_materialcalendarview_CalendarDay_;
        }

        /// <summary>
        /// Wraps the CalendarDay from Java without taking ownership and passes it to the managed
        /// SetMaximumDate.
        /// </summary>
        static void n_SetMaximumDate_Lcom_dorberel_materialcalendarview_CalendarDay_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            CalendarPagerView __this = global::Java.Lang.Object.GetObject<CalendarPagerView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            CalendarDay p0 = global::Java.Lang.Object.GetObject<CalendarDay>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetMaximumDate(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for setMaximumDate taking a CalendarDay.
        /// </summary>
        static IntPtr id_setMaximumDate_Lcom_dorberel_materialcalendarview_CalendarDay_;

        /// <summary>
        /// Set the maximum date. Days after this day will be hidden from the view.
        /// </summary>
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']/method[@name='setMaximumDate' and count(parameter)=1 and parameter[1][@type='com.dorberel.materialcalendarview.CalendarDay']]"
        [Register("setMaximumDate", "(Lcom/dorberel/materialcalendarview/CalendarDay;)V", "GetSetMaximumDate_Lcom_dorberel_materialcalendarview_CalendarDay_Handler")]
        public virtual unsafe void SetMaximumDate(CalendarDay p0)
        {
            if (id_setMaximumDate_Lcom_dorberel_materialcalendarview_CalendarDay_ == IntPtr.Zero)
                id_setMaximumDate_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNIEnv.GetMethodID(class_ref, "setMaximumDate", "(Lcom/dorberel/materialcalendarview/CalendarDay;)V");
            try
            {
                JValue* __args = stackalloc JValue[1];
                // The day is passed to Java as its object reference; the managed wrapper keeps its
                // own hold on it.
                __args[0] = new JValue(p0);
                // Exact type uses the cached ID; a subclass looks the method up on ThresholdClass
                // and calls it nonvirtually.
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_setMaximumDate_Lcom_dorberel_materialcalendarview_CalendarDay_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setMaximumDate", "(Lcom/dorberel/materialcalendarview/CalendarDay;)V"), __args);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Cached delegate for Java's setMinimumDate callback.
        /// </summary>
        static Delegate cb_setMinimumDate_Lcom_dorberel_materialcalendarview_CalendarDay_;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on SetMinimumDate; built once and then reused.
        /// </summary>
        static Delegate GetSetMinimumDate_Lcom_dorberel_materialcalendarview_CalendarDay_Handler()
        {
            if (cb_setMinimumDate_Lcom_dorberel_materialcalendarview_CalendarDay_ == null)
                cb_setMinimumDate_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetMinimumDate_Lcom_dorberel_materialcalendarview_CalendarDay_);
            return cb_setMinimumDate_Lcom_dorberel_materialcalendarview_CalendarDay_;
        }

        /// <summary>
        /// Mirrors the maximum-date callback: wraps the CalendarDay and forwards it to the managed
        /// SetMinimumDate.
        /// </summary>
        static void n_SetMinimumDate_Lcom_dorberel_materialcalendarview_CalendarDay_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            CalendarPagerView __this = global::Java.Lang.Object.GetObject<CalendarPagerView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            CalendarDay p0 = global::Java.Lang.Object.GetObject<CalendarDay>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetMinimumDate(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for setMinimumDate taking a CalendarDay.
        /// </summary>
        static IntPtr id_setMinimumDate_Lcom_dorberel_materialcalendarview_CalendarDay_;

        /// <summary>
        /// Set the minimum date. Days before this day will be hidden from the view.
        /// </summary>
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']/method[@name='setMinimumDate' and count(parameter)=1 and parameter[1][@type='com.dorberel.materialcalendarview.CalendarDay']]"
        [Register("setMinimumDate", "(Lcom/dorberel/materialcalendarview/CalendarDay;)V", "GetSetMinimumDate_Lcom_dorberel_materialcalendarview_CalendarDay_Handler")]
        public virtual unsafe void SetMinimumDate(CalendarDay p0)
        {
            if (id_setMinimumDate_Lcom_dorberel_materialcalendarview_CalendarDay_ == IntPtr.Zero)
                id_setMinimumDate_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNIEnv.GetMethodID(class_ref, "setMinimumDate", "(Lcom/dorberel/materialcalendarview/CalendarDay;)V");
            try
            {
                JValue* __args = stackalloc JValue[1];
                // Single argument, the lower bound day, passed by its Java reference.
                __args[0] = new JValue(p0);
                // Same dispatch rule as SetMaximumDate, so a subclass override calling base
                // reaches the Java method once.
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_setMinimumDate_Lcom_dorberel_materialcalendarview_CalendarDay_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setMinimumDate", "(Lcom/dorberel/materialcalendarview/CalendarDay;)V"), __args);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Cached delegate for Java's setSelectedDates callback.
        /// </summary>
        static Delegate cb_setSelectedDates_Ljava_util_Collection_;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on SetSelectedDates; builds its delegate on first
        /// request only.
        /// </summary>
        static Delegate GetSetSelectedDates_Ljava_util_Collection_Handler()
        {
            if (cb_setSelectedDates_Ljava_util_Collection_ == null)
                cb_setSelectedDates_Ljava_util_Collection_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetSelectedDates_Ljava_util_Collection_);
            return cb_setSelectedDates_Ljava_util_Collection_;
        }

        /// <summary>
        /// Java passes a java.util.Collection; it is presented to the managed method as an
        /// ICollection of CalendarDay without taking ownership.
        /// </summary>
        static void n_SetSelectedDates_Ljava_util_Collection_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            CalendarPagerView __this = global::Java.Lang.Object.GetObject<CalendarPagerView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::System.Collections.Generic.ICollection<CalendarDay> p0 = global::Android.Runtime.JavaCollection<CalendarDay>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetSelectedDates(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for setSelectedDates taking a java.util.Collection.
        /// </summary>
        static IntPtr id_setSelectedDates_Ljava_util_Collection_;

        /// <summary>
        /// Set the list of dates to show as selected
        /// </summary>
        /// <param name="p0">List of dates to select</param>
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']/method[@name='setSelectedDates' and count(parameter)=1 and parameter[1][@type='java.util.Collection&lt;com.dorberel.materialcalendarview.CalendarDay&gt;']]"
        [Register("setSelectedDates", "(Ljava/util/Collection;)V", "GetSetSelectedDates_Ljava_util_Collection_Handler")]
        public virtual unsafe void SetSelectedDates(global::System.Collections.Generic.ICollection<CalendarDay> p0)
        {
            if (id_setSelectedDates_Ljava_util_Collection_ == IntPtr.Zero)
                id_setSelectedDates_Ljava_util_Collection_ = JNIEnv.GetMethodID(class_ref, "setSelectedDates", "(Ljava/util/Collection;)V");
            // Converts the managed collection to a local JNI reference before the try block, so
            // the finally below can release it.
            IntPtr native_p0 = global::Android.Runtime.JavaCollection<CalendarDay>.ToLocalJniHandle(p0);
            try
            {
                JValue* __args = stackalloc JValue[1];
                // The collection handle is the only argument, matching the
                // (Ljava/util/Collection;)V signature.
                __args[0] = new JValue(native_p0);
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_setSelectedDates_Ljava_util_Collection_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setSelectedDates", "(Ljava/util/Collection;)V"), __args);
            }
            finally
            {
                // Frees the local reference whether or not the Java call succeeded, keeping
                // repeated selections from piling up local references.
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        /// <summary>
        /// Cached delegate for Java's setSelectionColor callback.
        /// </summary>
        static Delegate cb_setSelectionColor_I;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on SetSelectionColor; builds its delegate once.
        /// </summary>
        static Delegate GetSetSelectionColor_IHandler()
        {
            if (cb_setSelectionColor_I == null)
                cb_setSelectionColor_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetSelectionColor_I);
            return cb_setSelectionColor_I;
        }

        /// <summary>
        /// Forwards the int colour value from Java to the managed SetSelectionColor unchanged.
        /// </summary>
        static void n_SetSelectionColor_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            CalendarPagerView __this = global::Java.Lang.Object.GetObject<CalendarPagerView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetSelectionColor(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for setSelectionColor taking one int.
        /// </summary>
        static IntPtr id_setSelectionColor_I;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']/method[@name='setSelectionColor' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register("setSelectionColor", "(I)V", "GetSetSelectionColor_IHandler")]
        public virtual unsafe void SetSelectionColor(int p0)
        {
            if (id_setSelectionColor_I == IntPtr.Zero)
                id_setSelectionColor_I = JNIEnv.GetMethodID(class_ref, "setSelectionColor", "(I)V");
            try
            {
                JValue* __args = stackalloc JValue[1];
                // The value goes to Java as a plain int with no range check here.
                __args[0] = new JValue(p0);
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_setSelectionColor_I, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setSelectionColor", "(I)V"), __args);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Cached delegate for Java's setSelectionEnabled callback.
        /// </summary>
        static Delegate cb_setSelectionEnabled_Z;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on SetSelectionEnabled; builds its delegate only on the
        /// first request.
        /// </summary>
        static Delegate GetSetSelectionEnabled_ZHandler()
        {
            if (cb_setSelectionEnabled_Z == null)
                cb_setSelectionEnabled_Z = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>)n_SetSelectionEnabled_Z);
            return cb_setSelectionEnabled_Z;
        }

        /// <summary>
        /// Forwards the boolean from Java to the managed SetSelectionEnabled.
        /// </summary>
        static void n_SetSelectionEnabled_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            CalendarPagerView __this = global::Java.Lang.Object.GetObject<CalendarPagerView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetSelectionEnabled(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for setSelectionEnabled with signature (Z)V.
        /// </summary>
        static IntPtr id_setSelectionEnabled_Z;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']/method[@name='setSelectionEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register("setSelectionEnabled", "(Z)V", "GetSetSelectionEnabled_ZHandler")]
        public virtual unsafe void SetSelectionEnabled(bool p0)
        {
            if (id_setSelectionEnabled_Z == IntPtr.Zero)
                id_setSelectionEnabled_Z = JNIEnv.GetMethodID(class_ref, "setSelectionEnabled", "(Z)V");
            try
            {
                JValue* __args = stackalloc JValue[1];
                // The bool is carried as a JNI boolean in the single argument slot.
                __args[0] = new JValue(p0);
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_setSelectionEnabled_Z, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setSelectionEnabled", "(Z)V"), __args);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Cached delegate for Java's setShowOtherDates callback.
        /// </summary>
        static Delegate cb_setShowOtherDates_I;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on SetShowOtherDates; builds its delegate once.
        /// </summary>
        static Delegate GetSetShowOtherDates_IHandler()
        {
            if (cb_setShowOtherDates_I == null)
                cb_setShowOtherDates_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetShowOtherDates_I);
            return cb_setShowOtherDates_I;
        }

        /// <summary>
        /// Forwards the flag int from Java unchanged to the managed SetShowOtherDates.
        /// </summary>
        static void n_SetShowOtherDates_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            CalendarPagerView __this = global::Java.Lang.Object.GetObject<CalendarPagerView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetShowOtherDates(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for setShowOtherDates taking one int.
        /// </summary>
        static IntPtr id_setShowOtherDates_I;

        /// <summary>
        /// Bitfield of flags specifying which days should be show in month view
        /// </summary>
        /// <param name="p0">the show flags</param>
        /// <remarks>
        /// Maps to the native method `setShowOtherDates`
        /// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']/method[@name='setShowOtherDates' and count(parameter)=1 and parameter[1][@type='int']]"
        /// </remarks>
        [Register("setShowOtherDates", "(I)V", "GetSetShowOtherDates_IHandler")]
        public virtual unsafe void SetShowOtherDates([global::Android.Runtime.IntDefAttribute(Flag = true, Type = "MaterialCalendarLibrary.MaterialCalendarView", Fields = new string[] { "ShowNone", "ShowAll", "ShowDefaults", "ShowOutOfRange", "ShowOtherMonths", "ShowDecoratedDisabled" })] int p0)
        {
            if (id_setShowOtherDates_I == IntPtr.Zero)
                id_setShowOtherDates_I = JNIEnv.GetMethodID(class_ref, "setShowOtherDates", "(I)V");
            try
            {
                JValue* __args = stackalloc JValue[1];
                // The flags travel as a single int; which bits are set is left for the Java method
                // to interpret.
                __args[0] = new JValue(p0);
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_setShowOtherDates_I, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setShowOtherDates", "(I)V"), __args);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Cached delegate for Java's setWeekDayFormatter callback.
        /// </summary>
        static Delegate cb_setWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on SetWeekDayFormatter; builds its delegate on first
        /// request.
        /// </summary>
        static Delegate GetSetWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_Handler()
        {
            if (cb_setWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_ == null)
                cb_setWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_);
            return cb_setWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_;
        }

        /// <summary>
        /// Wraps the WeekDayFormatter from Java as IWeekDayFormatter without taking ownership and
        /// passes it on.
        /// </summary>
        static void n_SetWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            CalendarPagerView __this = global::Java.Lang.Object.GetObject<CalendarPagerView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Dorberel.Materialcalendarview.Format.IWeekDayFormatter p0 = global::Java.Lang.Object.GetObject<global::Com.Dorberel.Materialcalendarview.Format.IWeekDayFormatter>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetWeekDayFormatter(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for setWeekDayFormatter taking the format package's WeekDayFormatter type.
        /// </summary>
        static IntPtr id_setWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_;

        /// <summary>
        /// Set a new formatter on the week day labels
        /// </summary>
        /// <param name="p0">a new formatter</param>
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']/method[@name='setWeekDayFormatter' and count(parameter)=1 and parameter[1][@type='com.dorberel.materialcalendarview.format.WeekDayFormatter']]"
        [Register("setWeekDayFormatter", "(Lcom/dorberel/materialcalendarview/format/WeekDayFormatter;)V", "GetSetWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_Handler")]
        public virtual unsafe void SetWeekDayFormatter(Com.Dorberel.Materialcalendarview.Format.IWeekDayFormatter p0)
        {
            if (id_setWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_ == IntPtr.Zero)
                id_setWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_ = JNIEnv.GetMethodID(class_ref, "setWeekDayFormatter", "(Lcom/dorberel/materialcalendarview/format/WeekDayFormatter;)V");
            try
            {
                JValue* __args = stackalloc JValue[1];
                // The formatter is passed by its Java reference in the only argument slot.
                __args[0] = new JValue(p0);
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_setWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setWeekDayFormatter", "(Lcom/dorberel/materialcalendarview/format/WeekDayFormatter;)V"), __args);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Cached delegate for Java's setWeekDayTextAppearance callback.
        /// </summary>
        static Delegate cb_setWeekDayTextAppearance_I;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on SetWeekDayTextAppearance; creates the delegate once.
        /// </summary>
        static Delegate GetSetWeekDayTextAppearance_IHandler()
        {
            if (cb_setWeekDayTextAppearance_I == null)
                cb_setWeekDayTextAppearance_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetWeekDayTextAppearance_I);
            return cb_setWeekDayTextAppearance_I;
        }

        /// <summary>
        /// Forwards the int from Java unchanged to the managed SetWeekDayTextAppearance.
        /// </summary>
        static void n_SetWeekDayTextAppearance_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            CalendarPagerView __this = global::Java.Lang.Object.GetObject<CalendarPagerView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetWeekDayTextAppearance(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for setWeekDayTextAppearance taking one int.
        /// </summary>
        static IntPtr id_setWeekDayTextAppearance_I;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']/method[@name='setWeekDayTextAppearance' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register("setWeekDayTextAppearance", "(I)V", "GetSetWeekDayTextAppearance_IHandler")]
        public virtual unsafe void SetWeekDayTextAppearance(int p0)
        {
            if (id_setWeekDayTextAppearance_I == IntPtr.Zero)
                id_setWeekDayTextAppearance_I = JNIEnv.GetMethodID(class_ref, "setWeekDayTextAppearance", "(I)V");
            try
            {
                JValue* __args = stackalloc JValue[1];
                // Passed as a plain int; no check of its value is made on the managed side.
                __args[0] = new JValue(p0);
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_setWeekDayTextAppearance_I, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setWeekDayTextAppearance", "(I)V"), __args);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Cached delegate for Java's updateUi callback.
        /// </summary>
        static Delegate cb_updateUi;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on UpdateUi; builds the delegate once and reuses it.
        /// </summary>
        static Delegate GetUpdateUiHandler()
        {
            if (cb_updateUi == null)
                cb_updateUi = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_UpdateUi);
            return cb_updateUi;
        }

        /// <summary>
        /// Entry point from Java; runs the managed UpdateUi, so a subclass override takes part in
        /// Java's call.
        /// </summary>
        static void n_UpdateUi(IntPtr jnienv, IntPtr native__this)
        {
            CalendarPagerView __this = global::Java.Lang.Object.GetObject<CalendarPagerView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.UpdateUi();
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for updateUi with signature ()V.
        /// </summary>
        static IntPtr id_updateUi;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']/method[@name='updateUi' and count(parameter)=0]"
        [Register("updateUi", "()V", "GetUpdateUiHandler")]
        protected virtual void UpdateUi()
        {
            // Looked up once against class_ref; the nonvirtual path resolves its own ID on
            // ThresholdClass at each call.
            if (id_updateUi == IntPtr.Zero)
                id_updateUi = JNIEnv.GetMethodID(class_ref, "updateUi", "()V");
            try
            {
                // No arguments, so only the dispatch choice is made before the Java method runs.
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_updateUi);
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "updateUi", "()V"));
            }
            finally
            {
            }
        }
        // Metadata.xml XPath class reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView.LayoutParams']"
        [global::Android.Runtime.Register("com/dorberel/materialcalendarview/CalendarPagerView$LayoutParams", DoNotGenerateAcw = true)]
        public partial class LayoutParams : global::Android.Views.ViewGroup.MarginLayoutParams
        {
            /// <summary>
            /// Separate class cache that hides the outer class's java_class_handle inside this
            /// nested type, so the $LayoutParams class is resolved and stored on its own.
            /// </summary>
            internal static IntPtr java_class_handle;
            /// <summary>
            /// Looks up the nested Java class by its binary name with the dollar sign, caching it
            /// in the field above.
            /// </summary>
            internal static IntPtr class_ref
            {
                get => JNIEnv.FindClass("com/dorberel/materialcalendarview/CalendarPagerView$LayoutParams", ref java_class_handle);
            }
            /// <summary>
            /// Nonvirtual calls on this type target the bound $LayoutParams class.
            /// </summary>
            protected override IntPtr ThresholdClass
            {
                get { return class_ref; }
            }

            /// <summary>
            /// Compared with GetType() to tell the exact type from a managed subclass, as in the
            /// outer class.
            /// </summary>
            protected override global::System.Type ThresholdType
            {
                get { return typeof(LayoutParams); }
            }

            /// <summary>
            /// Wraps an existing Java LayoutParams object; transfer decides whether the wrapper
            /// takes over the reference.
            /// </summary>
            protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Method ID of the no-argument Java constructor, cached after the first exact-type
            /// construction.
            /// </summary>
            static IntPtr id_ctor;
            // Metadata.xml XPath constructor reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView.LayoutParams']/constructor[@name='CalendarPagerView.LayoutParams' and count(parameter)=0]"
            [Register(".ctor", "()V", "")]
            public LayoutParams() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // If a Java object is already bound, nothing more is created, keeping one Java
                // object per wrapper.
                if (Handle != IntPtr.Zero)
                    return;

                try
                {
                    // A managed subclass is created as its own registered Java class by signature,
                    // so its overrides are reachable from Java.
                    if (GetType() != typeof(LayoutParams))
                    {
                        SetHandle(
                            JNIEnv.StartCreateInstance(GetType(), "()V"),
                            JniHandleOwnership.TransferLocalRef);
                        // Runs the no-argument Java constructor after Handle is set, then returns
                        // so the exact-type path below does not create a second object.
                        JNIEnv.FinishCreateInstance(Handle, "()V");
                        return;
                    }

                    // Exact-type path: looks up <init> with signature ()V only while the cache is
                    // zero.
                    if (id_ctor == IntPtr.Zero)
                        id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
                    // Allocates through the nested class_ref and hands the local reference to
                    // SetHandle to own.
                    SetHandle(
                        JNIEnv.StartCreateInstance(class_ref, id_ctor),
                        JniHandleOwnership.TransferLocalRef);
                    // Completes construction by running the Java constructor on the handle just
                    // stored.
                    JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor);
                }
                finally
                {
                }
            }

        }
    }
}
