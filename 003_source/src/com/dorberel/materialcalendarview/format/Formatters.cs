/*
 * Exposes Java calendar formatter classes and interfaces to managed code through JNI. It covers
 * concrete wrappers for the date-format day and title formatters, holders for the DEFAULT static
 * fields, invoker classes that wrap any Java object implementing a formatter interface, and
 * extension methods that turn CharSequence results into strings. Each call resolves a JNI class
 * handle, looks up a method or field id once and caches it in a field, packs its arguments into a
 * JValue array, and converts the returned local reference into a managed string or ICharSequence.
 * Java reaches managed overrides through the static n_ methods, whose delegates are created on
 * first use by the handler methods named in each Register attribute.
 */
using System;
using Android.Runtime;
using Com.Dorberel.Materialcalendarview.Format;
using Java.Lang;
using Java.Text;

namespace Com.Dorberel.Materialcalendarview.Format
{
    /// <summary>
    /// Managed peer of the Java day formatter. Calling Format from C# forwards to the Java format
    /// method, while Java calls into a managed subclass's override arrive through n_Format.
    /// </summary>
    [Register("com/dorberel/materialcalendarview/format/DateFormatDayFormatter", DoNotGenerateAcw = true)]
    public class DateFormatDayFormatter : Java.Lang.Object, IDayFormatter
    {
        /// <summary>
        /// Filled in on the first read of class_ref and reused afterwards. InterfaceConsts also
        /// reads static fields through this handle.
        /// </summary>
        internal static IntPtr java_class_handle;
        /// <summary>
        /// These method ids and the callback delegate stay zero or null until first use, then are
        /// cached for every later call on any instance.
        /// </summary>
        static IntPtr id_ctor;
        static IntPtr id_ctor_Ljava_text_DateFormat_;
        static Delegate cb_format_Lcom_dorberel_materialcalendarview_CalendarDay_;
        static IntPtr id_format_Lcom_dorberel_materialcalendarview_CalendarDay_;

        /// <summary>
        /// The FindClass overload with a ref argument stores the resolved class in
        /// java_class_handle, so later reads reuse that handle instead of searching again.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return JNIEnv.FindClass("com/dorberel/materialcalendarview/format/DateFormatDayFormatter", ref java_class_handle); }
        }

        /// <summary>
        /// Format compares GetType() with ThresholdType to choose between a virtual and a
        /// nonvirtual Java call on ThresholdClass.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override Type ThresholdType
        {
            get { return typeof(DateFormatDayFormatter); }
        }

        /// <summary>
        /// Used when the runtime wraps an existing Java instance; transfer says whether this peer
        /// takes over the passed reference or only borrows it.
        /// </summary>
        protected DateFormatDayFormatter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public DateFormatDayFormatter() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero Handle means the peer is already bound to a Java object, for example when
            // Java created it, so no second Java instance is made.
            if (Handle != IntPtr.Zero)
                return;

            // A managed subclass has its own Java type, picked from GetType(), and that type is
            // instantiated instead of the base Java class so Java calls can reach the subclass's
            // overrides.
            if (GetType() != typeof(DateFormatDayFormatter))
            {
                SetHandle(JNIEnv.StartCreateInstance(GetType(), "()V"), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, "()V");
                return;
            }

            // The JNI constructor id is looked up once. The new object's local reference goes to
            // SetHandle with TransferLocalRef, so this peer owns it from then on.
            if (id_ctor == IntPtr.Zero)
                id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
            SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor);
        }

        [Register(".ctor", "(Ljava/text/DateFormat;)V", "")]
        public DateFormatDayFormatter(DateFormat p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            // The DateFormat argument is packed once and used by whichever creation path runs.
            JValue[] args = new JValue[] { new JValue(p0) };
            if (GetType() != typeof(DateFormatDayFormatter))
            {
                SetHandle(JNIEnv.StartCreateInstance(GetType(), "(Ljava/text/DateFormat;)V", args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, "(Ljava/text/DateFormat;)V", args);
                return;
            }

            if (id_ctor_Ljava_text_DateFormat_ == IntPtr.Zero)
                id_ctor_Ljava_text_DateFormat_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Ljava/text/DateFormat;)V");
            SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Ljava_text_DateFormat_, args), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Ljava_text_DateFormat_, args);
        }

        /// <summary>
        /// Named in the Register attribute on Format. It builds the delegate that routes Java calls
        /// of format to n_Format, creating it once and returning the same one on every later
        /// request.
        /// </summary>
        static Delegate GetFormat_Lcom_dorberel_materialcalendarview_CalendarDay_Handler()
        {
            if (cb_format_Lcom_dorberel_materialcalendarview_CalendarDay_ == null)
                cb_format_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, IntPtr>(n_Format_Lcom_dorberel_materialcalendarview_CalendarDay_));
            return cb_format_Lcom_dorberel_materialcalendarview_CalendarDay_;
        }

        /// <summary>
        /// Both incoming pointers are borrowed (DoNotTransfer). The managed peers are looked up,
        /// the possibly overridden Format runs, and its string goes back to Java as a new Java
        /// string reference.
        /// </summary>
        static IntPtr n_Format_Lcom_dorberel_materialcalendarview_CalendarDay_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            DateFormatDayFormatter formatter = Java.Lang.Object.GetObject<DateFormatDayFormatter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            MaterialCalendarLibrary.CalendarDay day = Java.Lang.Object.GetObject<MaterialCalendarLibrary.CalendarDay>(native_p0, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(formatter.Format(day));
        }

        [Register("format", "(Lcom/dorberel/materialcalendarview/CalendarDay;)Ljava/lang/String;", "GetFormat_Lcom_dorberel_materialcalendarview_CalendarDay_Handler")]
        public virtual string Format(MaterialCalendarLibrary.CalendarDay p0)
        {
            if (id_format_Lcom_dorberel_materialcalendarview_CalendarDay_ == IntPtr.Zero)
                id_format_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNIEnv.GetMethodID(class_ref, "format", "(Lcom/dorberel/materialcalendarview/CalendarDay;)Ljava/lang/String;");

            JValue[] args = new JValue[] { new JValue(p0) };
            // When the object is exactly this type, a normal virtual call is enough. For a managed
            // subclass whose override calls base.Format, a virtual call would dispatch back into
            // the subclass and re-enter the override. The nonvirtual call on ThresholdClass runs
            // the Java base implementation instead. In both cases the returned local reference is
            // released once it has been read as a string.
            if (GetType() == ThresholdType)
                return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_format_Lcom_dorberel_materialcalendarview_CalendarDay_, args), JniHandleOwnership.TransferLocalRef);
            return JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "format", "(Lcom/dorberel/materialcalendarview/CalendarDay;)Ljava/lang/String;"), args), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Exposes the DEFAULT static field, typed as the day formatter interface, and reads it
        /// through this class's handle.
        /// </summary>
        public static class InterfaceConsts
        {
            static IntPtr DEFAULT_jfieldId;

            [Register("DEFAULT")]
            public static IDayFormatter Default
            {
                get
                {
                    // Only the field id is cached. The field value is fetched again on every
                    // access, so a change made on the Java side is seen.
                    if (DEFAULT_jfieldId == IntPtr.Zero)
                        DEFAULT_jfieldId = JNIEnv.GetStaticFieldID(DateFormatDayFormatter.class_ref, "DEFAULT", "Lcom/dorberel/materialcalendarview/format/DayFormatter;");
                    IntPtr value = JNIEnv.GetStaticObjectField(DateFormatDayFormatter.class_ref, DEFAULT_jfieldId);
                    // TransferLocalRef lets the wrapper take ownership of the fetched local
                    // reference.
                    return Java.Lang.Object.GetObject<IDayFormatter>(value, JniHandleOwnership.TransferLocalRef);
                }
            }
        }
    }

    /// <summary>
    /// Managed peer of the Java title formatter. It follows the day formatter's pattern, except
    /// that its Java format returns a CharSequence rather than a String.
    /// </summary>
    [Register("com/dorberel/materialcalendarview/format/DateFormatTitleFormatter", DoNotGenerateAcw = true)]
    public class DateFormatTitleFormatter : Java.Lang.Object, ITitleFormatter
    {
        internal static IntPtr java_class_handle;
        static IntPtr id_ctor;
        static IntPtr id_ctor_Ljava_text_DateFormat_;
        static Delegate cb_format_Lcom_dorberel_materialcalendarview_CalendarDay_;
        static IntPtr id_format_Lcom_dorberel_materialcalendarview_CalendarDay_;

        internal static IntPtr class_ref
        {
            get { return JNIEnv.FindClass("com/dorberel/materialcalendarview/format/DateFormatTitleFormatter", ref java_class_handle); }
        }

        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override Type ThresholdType
        {
            get { return typeof(DateFormatTitleFormatter); }
        }

        protected DateFormatTitleFormatter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public DateFormatTitleFormatter() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            // As in the day formatter, a managed subclass instantiates its own Java type so that
            // its overrides stay reachable from Java.
            if (GetType() != typeof(DateFormatTitleFormatter))
            {
                SetHandle(JNIEnv.StartCreateInstance(GetType(), "()V"), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, "()V");
                return;
            }

            if (id_ctor == IntPtr.Zero)
                id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
            SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor);
        }

        [Register(".ctor", "(Ljava/text/DateFormat;)V", "")]
        public DateFormatTitleFormatter(DateFormat p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            // The DateFormat argument is packed once and shared by both creation paths below.
            JValue[] args = new JValue[] { new JValue(p0) };
            if (GetType() != typeof(DateFormatTitleFormatter))
            {
                SetHandle(JNIEnv.StartCreateInstance(GetType(), "(Ljava/text/DateFormat;)V", args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, "(Ljava/text/DateFormat;)V", args);
                return;
            }

            if (id_ctor_Ljava_text_DateFormat_ == IntPtr.Zero)
                id_ctor_Ljava_text_DateFormat_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Ljava/text/DateFormat;)V");
            SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Ljava_text_DateFormat_, args), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Ljava_text_DateFormat_, args);
        }

        /// <summary>
        /// Returns the cached delegate named in FormatFormatted's Register attribute, creating it
        /// on the first call.
        /// </summary>
        static Delegate GetFormat_Lcom_dorberel_materialcalendarview_CalendarDay_Handler()
        {
            if (cb_format_Lcom_dorberel_materialcalendarview_CalendarDay_ == null)
                cb_format_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, IntPtr>(n_Format_Lcom_dorberel_materialcalendarview_CalendarDay_));
            return cb_format_Lcom_dorberel_materialcalendarview_CalendarDay_;
        }

        /// <summary>
        /// The override's ICharSequence result is turned into a local JNI reference by
        /// ToLocalJniHandle, which is what Java receives as the return value.
        /// </summary>
        static IntPtr n_Format_Lcom_dorberel_materialcalendarview_CalendarDay_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            DateFormatTitleFormatter formatter = Java.Lang.Object.GetObject<DateFormatTitleFormatter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            MaterialCalendarLibrary.CalendarDay day = Java.Lang.Object.GetObject<MaterialCalendarLibrary.CalendarDay>(native_p0, JniHandleOwnership.DoNotTransfer);
            return CharSequence.ToLocalJniHandle(formatter.FormatFormatted(day));
        }

        /// <summary>
        /// Bound to the Java format method; it is named FormatFormatted because it returns
        /// ICharSequence, and Format below gives the string form.
        /// </summary>
        [Register("format", "(Lcom/dorberel/materialcalendarview/CalendarDay;)Ljava/lang/CharSequence;", "GetFormat_Lcom_dorberel_materialcalendarview_CalendarDay_Handler")]
        public virtual ICharSequence FormatFormatted(MaterialCalendarLibrary.CalendarDay p0)
        {
            if (id_format_Lcom_dorberel_materialcalendarview_CalendarDay_ == IntPtr.Zero)
                id_format_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNIEnv.GetMethodID(class_ref, "format", "(Lcom/dorberel/materialcalendarview/CalendarDay;)Ljava/lang/CharSequence;");

            JValue[] args = new JValue[] { new JValue(p0) };
            if (GetType() == ThresholdType)
                return Java.Lang.Object.GetObject<ICharSequence>(JNIEnv.CallObjectMethod(Handle, id_format_Lcom_dorberel_materialcalendarview_CalendarDay_, args), JniHandleOwnership.TransferLocalRef);
            return Java.Lang.Object.GetObject<ICharSequence>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "format", "(Lcom/dorberel/materialcalendarview/CalendarDay;)Ljava/lang/CharSequence;"), args), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// A CharSequence holding "Mar" becomes the string "Mar". A null result from Java stays
        /// null instead of throwing on ToString.
        /// </summary>
        public string Format(MaterialCalendarLibrary.CalendarDay p0)
        {
            ICharSequence result = FormatFormatted(p0);
            return result != null ? result.ToString() : null;
        }
    }

    /// <summary>
    /// Holds the DEFAULT static of the Java day formatter type. The internal constructor keeps
    /// classes outside this assembly from deriving from it.
    /// </summary>
    [Register("com/dorberel/materialcalendarview/format/DayFormatter", DoNotGenerateAcw = true)]
    public abstract class DayFormatter : Java.Lang.Object
    {
        /// <summary>
        /// Resolved once when the type is initialised, unlike the lazily resolved class_ref of the
        /// wrapper classes.
        /// </summary>
        static IntPtr class_ref = JNIEnv.FindClass("com/dorberel/materialcalendarview/format/DayFormatter");
        static IntPtr DEFAULT_jfieldId;

        internal DayFormatter()
        {
        }

        [Register("DEFAULT")]
        public static IDayFormatter Default
        {
            get
            {
                // The field id is cached after the first lookup; the value itself is read fresh
                // and ownership of its local reference passes to the wrapper.
                if (DEFAULT_jfieldId == IntPtr.Zero)
                    DEFAULT_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "DEFAULT", "Lcom/dorberel/materialcalendarview/format/DayFormatter;");
                IntPtr value = JNIEnv.GetStaticObjectField(class_ref, DEFAULT_jfieldId);
                return Java.Lang.Object.GetObject<IDayFormatter>(value, JniHandleOwnership.TransferLocalRef);
            }
        }
    }

    /// <summary>
    /// Registered under the same Java name and adds nothing beyond the inherited Default. Its
    /// private constructor blocks instantiation and outside subclassing.
    /// </summary>
    [Register("com/dorberel/materialcalendarview/format/DayFormatter", DoNotGenerateAcw = true)]
    [Obsolete("Use the 'DayFormatter' type. This type will be removed in a future release.")]
    public abstract class DayFormatterConsts : DayFormatter
    {
        private DayFormatterConsts()
        {
        }
    }

    /// <summary>
    /// Wraps a Java object that implements the day formatter interface but has no managed peer
    /// class of its own. It calls format through JNI on that object's runtime class.
    /// </summary>
    [Register("com/dorberel/materialcalendarview/format/DayFormatter", DoNotGenerateAcw = true)]
    internal class IDayFormatterInvoker : Java.Lang.Object, IDayFormatter
    {
        /// <summary>
        /// Used only by Validate to check the interface type; method ids come from the per-instance
        /// class_ref instead.
        /// </summary>
        static IntPtr java_class_ref = JNIEnv.FindClass("com/dorberel/materialcalendarview/format/DayFormatter");

        /// <summary>
        /// Global reference to the wrapped object's concrete class, owned by this invoker and
        /// released in Dispose. The method id below is per instance because it belongs to that
        /// class.
        /// </summary>
        IntPtr class_ref;
        static Delegate cb_format_Lcom_dorberel_materialcalendarview_CalendarDay_;
        IntPtr id_format_Lcom_dorberel_materialcalendarview_CalendarDay_;

        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override Type ThresholdType
        {
            get { return typeof(IDayFormatterInvoker); }
        }

        /// <summary>
        /// Thin wrapper over Java.Lang.Object.GetObject for this interface, passing the ownership
        /// choice through unchanged.
        /// </summary>
        public static IDayFormatter GetObject(IntPtr handle, JniHandleOwnership transfer)
        {
            return Java.Lang.Object.GetObject<IDayFormatter>(handle, transfer);
        }

        /// <summary>
        /// Runs inside the base constructor's argument list, so a handle of the wrong type throws
        /// InvalidCastException before the base class takes it. The message names the object's
        /// actual Java class.
        /// </summary>
        static IntPtr Validate(IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                    JNIEnv.GetClassNameFromInstance(handle), "com.dorberel.materialcalendarview.format.DayFormatter"));
            return handle;
        }

        /// <summary>
        /// Zeroing class_ref after deleting it keeps a second Dispose from deleting the same global
        /// reference twice.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef(class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose(disposing);
        }

        /// <summary>
        /// GetObjectClass yields a local reference. It is promoted to a global one so it stays
        /// valid after the current JNI frame, then the local one is freed.
        /// </summary>
        public IDayFormatterInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
        {
            IntPtr localRef = JNIEnv.GetObjectClass(Handle);
            class_ref = JNIEnv.NewGlobalRef(localRef);
            JNIEnv.DeleteLocalRef(localRef);
        }

        /// <summary>
        /// Creates the callback delegate for n_Format on first request and hands back the same
        /// cached one afterwards.
        /// </summary>
        static Delegate GetFormat_Lcom_dorberel_materialcalendarview_CalendarDay_Handler()
        {
            if (cb_format_Lcom_dorberel_materialcalendarview_CalendarDay_ == null)
                cb_format_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, IntPtr>(n_Format_Lcom_dorberel_materialcalendarview_CalendarDay_));
            return cb_format_Lcom_dorberel_materialcalendarview_CalendarDay_;
        }

        /// <summary>
        /// The wrapped object and the day are borrowed, not owned. The formatted string is returned
        /// to Java as a new string reference.
        /// </summary>
        static IntPtr n_Format_Lcom_dorberel_materialcalendarview_CalendarDay_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            IDayFormatter formatter = Java.Lang.Object.GetObject<IDayFormatter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            MaterialCalendarLibrary.CalendarDay day = Java.Lang.Object.GetObject<MaterialCalendarLibrary.CalendarDay>(native_p0, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(formatter.Format(day));
        }

        /// <summary>
        /// No ThresholdType check is made here; the call is always a plain virtual call, so the
        /// wrapped Java object's own format runs.
        /// </summary>
        public string Format(MaterialCalendarLibrary.CalendarDay p0)
        {
            if (id_format_Lcom_dorberel_materialcalendarview_CalendarDay_ == IntPtr.Zero)
                id_format_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNIEnv.GetMethodID(class_ref, "format", "(Lcom/dorberel/materialcalendarview/CalendarDay;)Ljava/lang/String;");
            JValue[] args = new JValue[] { new JValue(p0) };
            return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_format_Lcom_dorberel_materialcalendarview_CalendarDay_, args), JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Gives any ITitleFormatter a string-returning Format built on FormatFormatted; a null
    /// CharSequence maps to a null string.
    /// </summary>
    public static class ITitleFormatterExtensions
    {
        public static string Format(this ITitleFormatter self, MaterialCalendarLibrary.CalendarDay p0)
        {
            ICharSequence result = self.FormatFormatted(p0);
            return result != null ? result.ToString() : null;
        }
    }

    /// <summary>
    /// Invoker for Java objects implementing the title formatter interface. It has the same
    /// lifecycle as the day formatter invoker: validate, hold a class global reference, release it
    /// on Dispose.
    /// </summary>
    [Register("com/dorberel/materialcalendarview/format/TitleFormatter", DoNotGenerateAcw = true)]
    internal class ITitleFormatterInvoker : Java.Lang.Object, ITitleFormatter
    {
        static IntPtr java_class_ref = JNIEnv.FindClass("com/dorberel/materialcalendarview/format/TitleFormatter");

        IntPtr class_ref;
        static Delegate cb_format_Lcom_dorberel_materialcalendarview_CalendarDay_;
        IntPtr id_format_Lcom_dorberel_materialcalendarview_CalendarDay_;

        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override Type ThresholdType
        {
            get { return typeof(ITitleFormatterInvoker); }
        }

        public static ITitleFormatter GetObject(IntPtr handle, JniHandleOwnership transfer)
        {
            return Java.Lang.Object.GetObject<ITitleFormatter>(handle, transfer);
        }

        /// <summary>
        /// Throws InvalidCastException naming the actual Java class when the handle does not
        /// implement the title formatter interface.
        /// </summary>
        static IntPtr Validate(IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                    JNIEnv.GetClassNameFromInstance(handle), "com.dorberel.materialcalendarview.format.TitleFormatter"));
            return handle;
        }

        protected override void Dispose(bool disposing)
        {
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef(class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Promotes the object's class to a global reference so the cached method id stays usable
        /// for this invoker's lifetime.
        /// </summary>
        public ITitleFormatterInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
        {
            IntPtr localRef = JNIEnv.GetObjectClass(Handle);
            class_ref = JNIEnv.NewGlobalRef(localRef);
            JNIEnv.DeleteLocalRef(localRef);
        }

        static Delegate GetFormat_Lcom_dorberel_materialcalendarview_CalendarDay_Handler()
        {
            if (cb_format_Lcom_dorberel_materialcalendarview_CalendarDay_ == null)
                cb_format_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, IntPtr>(n_Format_Lcom_dorberel_materialcalendarview_CalendarDay_));
            return cb_format_Lcom_dorberel_materialcalendarview_CalendarDay_;
        }

        /// <summary>
        /// The ICharSequence from FormatFormatted is converted to a local JNI reference that Java
        /// receives as the return value.
        /// </summary>
        static IntPtr n_Format_Lcom_dorberel_materialcalendarview_CalendarDay_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            ITitleFormatter formatter = Java.Lang.Object.GetObject<ITitleFormatter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            MaterialCalendarLibrary.CalendarDay day = Java.Lang.Object.GetObject<MaterialCalendarLibrary.CalendarDay>(native_p0, JniHandleOwnership.DoNotTransfer);
            return CharSequence.ToLocalJniHandle(formatter.FormatFormatted(day));
        }

        /// <summary>
        /// The method id is looked up on the wrapped object's own class on first use. The returned
        /// CharSequence local reference is then owned by the new wrapper.
        /// </summary>
        public ICharSequence FormatFormatted(MaterialCalendarLibrary.CalendarDay p0)
        {
            if (id_format_Lcom_dorberel_materialcalendarview_CalendarDay_ == IntPtr.Zero)
                id_format_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNIEnv.GetMethodID(class_ref, "format", "(Lcom/dorberel/materialcalendarview/CalendarDay;)Ljava/lang/CharSequence;");
            JValue[] args = new JValue[] { new JValue(p0) };
            return Java.Lang.Object.GetObject<ICharSequence>(JNIEnv.CallObjectMethod(Handle, id_format_Lcom_dorberel_materialcalendarview_CalendarDay_, args), JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Holds the DEFAULT static of the Java weekday formatter type; the internal constructor limits
    /// derivation to this assembly.
    /// </summary>
    [Register("com/dorberel/materialcalendarview/format/WeekDayFormatter", DoNotGenerateAcw = true)]
    public abstract class WeekDayFormatter : Java.Lang.Object
    {
        static IntPtr class_ref = JNIEnv.FindClass("com/dorberel/materialcalendarview/format/WeekDayFormatter");
        static IntPtr DEFAULT_jfieldId;

        internal WeekDayFormatter()
        {
        }

        [Register("DEFAULT")]
        public static IWeekDayFormatter Default
        {
            get
            {
                // The field id is cached, but each access reads the current value and takes
                // ownership of its local reference.
                if (DEFAULT_jfieldId == IntPtr.Zero)
                    DEFAULT_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "DEFAULT", "Lcom/dorberel/materialcalendarview/format/WeekDayFormatter;");
                IntPtr value = JNIEnv.GetStaticObjectField(class_ref, DEFAULT_jfieldId);
                return Java.Lang.Object.GetObject<IWeekDayFormatter>(value, JniHandleOwnership.TransferLocalRef);
            }
        }
    }

    /// <summary>
    /// Registered under the same Java name; it only inherits Default and cannot be instantiated.
    /// </summary>
    [Register("com/dorberel/materialcalendarview/format/WeekDayFormatter", DoNotGenerateAcw = true)]
    [Obsolete("Use the 'WeekDayFormatter' type. This type will be removed in a future release.")]
    public abstract class WeekDayFormatterConsts : WeekDayFormatter
    {
        private WeekDayFormatterConsts()
        {
        }
    }

    /// <summary>
    /// Adds a string-returning Format to any IWeekDayFormatter. The int is passed through
    /// unchanged, and a null result maps to null.
    /// </summary>
    public static class IWeekDayFormatterExtensions
    {
        public static string Format(this IWeekDayFormatter self, int p0)
        {
            ICharSequence result = self.FormatFormatted(p0);
            return result != null ? result.ToString() : null;
        }
    }

    /// <summary>
    /// Invoker for Java objects implementing the weekday formatter interface, whose format takes an
    /// int rather than a day object.
    /// </summary>
    [Register("com/dorberel/materialcalendarview/format/WeekDayFormatter", DoNotGenerateAcw = true)]
    internal class IWeekDayFormatterInvoker : Java.Lang.Object, IWeekDayFormatter
    {
        static IntPtr java_class_ref = JNIEnv.FindClass("com/dorberel/materialcalendarview/format/WeekDayFormatter");

        IntPtr class_ref;
        /// <summary>
        /// The callback signature takes the int directly, since a Java int crosses JNI as a
        /// primitive and needs no peer lookup.
        /// </summary>
        static Delegate cb_format_I;
        IntPtr id_format_I;

        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override Type ThresholdType
        {
            get { return typeof(IWeekDayFormatterInvoker); }
        }

        public static IWeekDayFormatter GetObject(IntPtr handle, JniHandleOwnership transfer)
        {
            return Java.Lang.Object.GetObject<IWeekDayFormatter>(handle, transfer);
        }

        /// <summary>
        /// Throws InvalidCastException naming the actual Java class when the handle does not
        /// implement the weekday formatter interface.
        /// </summary>
        static IntPtr Validate(IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                    JNIEnv.GetClassNameFromInstance(handle), "com.dorberel.materialcalendarview.format.WeekDayFormatter"));
            return handle;
        }

        protected override void Dispose(bool disposing)
        {
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef(class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Keeps a global reference to the wrapped object's class so format(I) can be resolved on
        /// it later.
        /// </summary>
        public IWeekDayFormatterInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
        {
            IntPtr localRef = JNIEnv.GetObjectClass(Handle);
            class_ref = JNIEnv.NewGlobalRef(localRef);
            JNIEnv.DeleteLocalRef(localRef);
        }

        static Delegate GetFormat_IHandler()
        {
            if (cb_format_I == null)
                cb_format_I = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, int, IntPtr>(n_Format_I));
            return cb_format_I;
        }

        /// <summary>
        /// Only the target object needs a peer lookup; the int argument is passed to
        /// FormatFormatted as is, and its result returns to Java as a local reference.
        /// </summary>
        static IntPtr n_Format_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            IWeekDayFormatter formatter = Java.Lang.Object.GetObject<IWeekDayFormatter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return CharSequence.ToLocalJniHandle(formatter.FormatFormatted(p0));
        }

        /// <summary>
        /// FormatFormatted(1) packs 1 into a JValue, calls format(I) on the wrapped object and
        /// wraps the returned CharSequence. No range check is done on p0 here.
        /// </summary>
        public ICharSequence FormatFormatted(int p0)
        {
            if (id_format_I == IntPtr.Zero)
                id_format_I = JNIEnv.GetMethodID(class_ref, "format", "(I)Ljava/lang/CharSequence;");
            JValue[] args = new JValue[] { new JValue(p0) };
            return Java.Lang.Object.GetObject<ICharSequence>(JNIEnv.CallObjectMethod(Handle, id_format_I, args), JniHandleOwnership.TransferLocalRef);
        }
    }
}
