/*
 * Lets managed code use a Java pager adapter class through JNI and lets Java call back into
 * managed overrides. Each Java method is served by three pieces: a static method-ID field filled
 * on first use, a wrapper that packs arguments into a stack-allocated JValue array and calls Java,
 * and a connector named in the Register attribute that gives Java a cached delegate to an n_
 * callback. The callback maps the instance handle to its managed object and forwards to the
 * virtual member. All ID lookups go through class_ref, and each wrapper picks a virtual or
 * nonvirtual call by comparing the runtime type with ThresholdType.
 */
using System;
using Android.Runtime;
using Android.Support.V4.View;
using Java.Lang;
using Java.Util;
using System.Collections.Generic;
using MaterialCalendarLibrary;

namespace MaterialCalendarLibrary
{
    [global::Java.Interop.JavaTypeParameters(new string [] {"V extends com.dorberel.materialcalendarview.CalendarPagerView"})]
    [Register("com/dorberel/materialcalendarview/CalendarPagerAdapter", DoNotGenerateAcw =true)]
    public abstract partial class CalendarPagerAdapter : PagerAdapter
    {
		public override int Count
		{
			// The third Register argument names GetGetCountHandler, the connector Java uses to
			// route getCount to n_GetCount, which is how a managed override of Count gets called
			// from Java.
			[Register("getCount", "()I", "GetGetCountHandler")]
			get
			{
				// A zero id_getCount means the method ID has not been resolved yet; the lookup
				// runs against class_ref and later calls reuse the stored ID.
				if (id_getCount == IntPtr.Zero)
					id_getCount = JNIEnv.GetMethodID (class_ref, "getCount", "()I");
				try {
					// When the runtime type is exactly CalendarPagerAdapter the call is virtual.
					// For any derived managed type the call is nonvirtual against ThresholdClass,
					// so it runs this Java class's own getCount; a virtual call would dispatch to
					// the derived type's Java override, which calls back into the managed
					// override, and a base call from there would keep re-entering itself. The
					// nonvirtual branch looks its method ID up on every call instead of caching
					// it.
					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (((Android.Runtime.IJavaObject)this).Handle, id_getCount);
					else
						return JNIEnv.CallNonvirtualIntMethod (((Android.Runtime.IJavaObject)this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCount", "()I"));
				} finally {
				}
			}
		}

		// Protected read of Java's getDateTextAppearance result; there is no setter here, so the
		// value is changed through SetDateTextAppearance.
		protected virtual int DateTextAppearance
		{
			[Register("getDateTextAppearance", "()I", "GetGetDateTextAppearanceHandler")]
			get
			{
				if (id_getDateTextAppearance == IntPtr.Zero)
					id_getDateTextAppearance = JNIEnv.GetMethodID (class_ref, "getDateTextAppearance", "()I");
				try {
					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (((Android.Runtime.IJavaObject)this).Handle, id_getDateTextAppearance);
					else
						return JNIEnv.CallNonvirtualIntMethod (((Android.Runtime.IJavaObject)this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDateTextAppearance", "()I"));
				} finally {
				}
			}
		}

		// Each read calls getSelectedDates and wraps the returned java.util.List in a JavaList of
		// CalendarDay; TransferLocalRef gives the wrapper ownership of the local reference the
		// call produced, so nothing is left to delete in this getter.
		public virtual IList<CalendarDay> SelectedDates
		{
			[Register("getSelectedDates", "()Ljava/util/List;", "GetGetSelectedDatesHandler")]
			get
			{
				if (id_getSelectedDates == IntPtr.Zero)
					id_getSelectedDates = JNIEnv.GetMethodID (class_ref, "getSelectedDates", "()Ljava/util/List;");
				try {
					if (((object) this).GetType () == ThresholdType)
						return JavaList<CalendarDay>.FromJniHandle (JNIEnv.CallObjectMethod (((Android.Runtime.IJavaObject)this).Handle, id_getSelectedDates), JniHandleOwnership.TransferLocalRef);
					else
						return JavaList<CalendarDay>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (((Android.Runtime.IJavaObject)this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSelectedDates", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Read-write int mapped onto getShowOtherDates and setShowOtherDates; no range check
		// happens on the managed side, so any int value is passed on to Java.
		public virtual unsafe int ShowOtherDates
		{
			[Register("getShowOtherDates", "()I", "GetGetShowOtherDatesHandler")]
			get
			{
				if (id_getShowOtherDates == IntPtr.Zero)
					id_getShowOtherDates = JNIEnv.GetMethodID (class_ref, "getShowOtherDates", "()I");
				try {
					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (((Android.Runtime.IJavaObject)this).Handle, id_getShowOtherDates);
					else
						return JNIEnv.CallNonvirtualIntMethod (((Android.Runtime.IJavaObject)this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getShowOtherDates", "()I"));
				} finally {
				}
			}
			// The setter carries its own Register entry and connector,
			// GetSetShowOtherDates_IHandler, so Java can reach a managed override of the setter
			// independently of the getter.
			[Register("setShowOtherDates", "(I)V", "GetSetShowOtherDates_IHandler")]
			set
			{
				// The setter's method ID sits in its own field, separate from the getter's,
				// because the two Java methods have different signatures.
				if (id_setShowOtherDates_I == IntPtr.Zero)
					id_setShowOtherDates_I = JNIEnv.GetMethodID (class_ref, "setShowOtherDates", "(I)V");
				try {
					// One JValue slot matches the single int in the (I)V signature; the stackalloc
					// buffer lives only for this accessor call, which lasts until the JNI call has
					// returned.
					JValue* val = stackalloc JValue[1];
					val[0] = new JValue(value);
					if (((object) this).GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (((Android.Runtime.IJavaObject)this).Handle, id_setShowOtherDates_I, val);
					else
						JNIEnv.CallNonvirtualVoidMethod (((Android.Runtime.IJavaObject)this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setShowOtherDates", "(I)V"), val);
				} finally {
				}
			}
		}

		// Protected getter that pairs with SetWeekDayTextAppearance in the same way
		// DateTextAppearance pairs with SetDateTextAppearance.
		protected virtual int WeekDayTextAppearance
		{
			[Register("getWeekDayTextAppearance", "()I", "GetGetWeekDayTextAppearanceHandler")]
			get
			{
				if (id_getWeekDayTextAppearance == IntPtr.Zero)
					id_getWeekDayTextAppearance = JNIEnv.GetMethodID (class_ref, "getWeekDayTextAppearance", "()I");
				try {
					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (((Android.Runtime.IJavaObject)this).Handle, id_getWeekDayTextAppearance);
					else
						return JNIEnv.CallNonvirtualIntMethod (((Android.Runtime.IJavaObject)this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getWeekDayTextAppearance", "()I"));
				} finally {
				}
			}
		}

		// Reads and writes the Java field mcv directly with JNI field access instead of through
		// Java methods, so no connector exists for it and Java code touching the field never
		// reaches managed code.
		[Register("mcv")]
		protected MaterialCalendarView Mcv
		{
			get
			{
				// The field ID is resolved lazily against class_ref; getter and setter share
				// mcv_jfieldId, so whichever runs first performs the lookup.
				if (mcv_jfieldId == System.IntPtr.Zero)
					mcv_jfieldId = JNIEnv.GetFieldID(class_ref, "mcv", "Lcom/dorberel/materialcalendarview/MaterialCalendarView;");
				// GetObjectField yields a local reference, and TransferLocalRef lets the
				// MaterialCalendarView wrapper returned by GetObject take ownership of it; a null
				// field gives a null result.
				return Java.Lang.Object.GetObject<MaterialCalendarView>(JNIEnv.GetObjectField(Handle, mcv_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set
			{
				if (mcv_jfieldId == System.IntPtr.Zero)
					mcv_jfieldId = JNIEnv.GetFieldID(class_ref, "mcv", "Lcom/dorberel/materialcalendarview/MaterialCalendarView;");
				// A local reference to the value's Java object is created so SetField can store
				// it; the field then holds the object itself, so deleting this local reference
				// afterwards does not clear the field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
				try {
					JNIEnv.SetField(Handle, mcv_jfieldId, native_value);
				} finally {
					// Done in finally so the local reference is released even if SetField throws;
					// otherwise each failed assignment would leave a reference in the thread's
					// local reference table.
					JNIEnv.DeleteLocalRef(native_value);
				}
			}
		}
		// Cached JNI field ID for mcv, shared by the getter and setter; zero means not yet looked
		// up.
		private static IntPtr mcv_jfieldId;
		
        // Starts at zero; FindClass fills it on first use through the ref parameter and returns
        // the stored handle on later calls.
        internal static IntPtr java_class_handle;
        // Every method ID and field ID in this class is looked up against this class reference, so
        // the Java class has to be loadable before any member here is used.
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass("com/dorberel/materialcalendarview/CalendarPagerAdapter", ref java_class_handle);
            }
        }

        // Class used for the nonvirtual calls made when the instance is of a derived managed type,
        // so those calls execute this Java class's method bodies.
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        // Compared with GetType() in every wrapper; because it returns
        // typeof(CalendarPagerAdapter), any derived managed type fails the test and takes the
        // nonvirtual branch.
        protected override global::System.Type ThresholdType {
            get { return typeof (CalendarPagerAdapter); }
        }

        // Wraps an existing Java object: javaReference is its JNI handle and transfer tells the
        // base class whether this wrapper takes ownership of that reference.
        protected CalendarPagerAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

#pragma warning disable 0169
        // Holds the marshaling delegate for getCount once created; keeping it in a static field
        // returns the same delegate on every request and keeps it reachable while Java may still
        // call it.
        static Delegate cb_getCount;
        static IntPtr id_getCount;
#pragma warning restore 0169

#pragma warning disable 0169
        // Connector named in the Register attribute of Count; it wraps n_GetCount with
        // JNINativeWrapper.CreateDelegate on the first request and returns the cached delegate
        // afterwards.
        static Delegate GetGetCountHandler ()
        {
            if (cb_getCount == null)
                cb_getCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCount);
            return cb_getCount;
        }

        // Entry point when Java calls getCount on a managed subclass instance: the this handle is
        // mapped to its managed object with DoNotTransfer, since the reference belongs to the JNI
        // call, and reading Count dispatches to the managed override.
        static int n_GetCount (IntPtr jnienv, IntPtr native__this)
        {
            CalendarPagerAdapter __this = global::Java.Lang.Object.GetObject<CalendarPagerAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Count;
        }
#pragma warning restore 0169

        // Same delegate-and-ID caching as for getCount, here for getDateTextAppearance.
        static Delegate cb_getDateTextAppearance;
        static IntPtr id_getDateTextAppearance;
#pragma warning disable 0169
        static Delegate GetGetDateTextAppearanceHandler ()
        {
            if (cb_getDateTextAppearance == null)
                cb_getDateTextAppearance = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetDateTextAppearance);
            return cb_getDateTextAppearance;
        }

        // Forwards Java's call to the protected DateTextAppearance property, where a subclass
        // override is what actually answers.
        static int n_GetDateTextAppearance (IntPtr jnienv, IntPtr native__this)
        {
            CalendarPagerAdapter __this = global::Java.Lang.Object.GetObject<CalendarPagerAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.DateTextAppearance;
        }
#pragma warning restore 0169

        static Delegate cb_getSelectedDates;
        static IntPtr id_getSelectedDates;
#pragma warning disable 0169
        static Delegate GetGetSelectedDatesHandler ()
        {
            if (cb_getSelectedDates == null)
                cb_getSelectedDates = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSelectedDates);
            return cb_getSelectedDates;
        }

        // Converts the managed SelectedDates list into a Java list with ToLocalJniHandle and
        // returns that local reference to the Java caller; a null list becomes a null reference.
        static IntPtr n_GetSelectedDates (IntPtr jnienv, IntPtr native__this)
        {
            CalendarPagerAdapter __this = global::Java.Lang.Object.GetObject<CalendarPagerAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JavaList<CalendarDay>.ToLocalJniHandle (__this.SelectedDates);
        }
#pragma warning restore 0169

        static Delegate cb_getShowOtherDates;
        static IntPtr id_getShowOtherDates;
#pragma warning disable 0169
        static Delegate GetGetShowOtherDatesHandler ()
        {
            if (cb_getShowOtherDates == null)
                cb_getShowOtherDates = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetShowOtherDates);
            return cb_getShowOtherDates;
        }

        static int n_GetShowOtherDates (IntPtr jnienv, IntPtr native__this)
        {
            CalendarPagerAdapter __this = global::Java.Lang.Object.GetObject<CalendarPagerAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ShowOtherDates;
        }
#pragma warning restore 0169

        static Delegate cb_setShowOtherDates_I;
        static IntPtr id_setShowOtherDates_I;
#pragma warning disable 0169
        static Delegate GetSetShowOtherDates_IHandler ()
        {
            if (cb_setShowOtherDates_I == null)
                cb_setShowOtherDates_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetShowOtherDates_I);
            return cb_setShowOtherDates_I;
        }

        // Java's int arrives as p0 and is assigned to ShowOtherDates, so it runs through the
        // managed setter and any override of it.
        static void n_SetShowOtherDates_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            CalendarPagerAdapter __this = global::Java.Lang.Object.GetObject<CalendarPagerAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ShowOtherDates = p0;
        }
#pragma warning restore 0169

        static Delegate cb_getWeekDayTextAppearance;
        static IntPtr id_getWeekDayTextAppearance;
#pragma warning disable 0169
        static Delegate GetGetWeekDayTextAppearanceHandler ()
        {
            if (cb_getWeekDayTextAppearance == null)
                cb_getWeekDayTextAppearance = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetWeekDayTextAppearance);
            return cb_getWeekDayTextAppearance;
        }

        // The int Java receives is whatever the managed WeekDayTextAppearance getter returns,
        // including a subclass override.
        static int n_GetWeekDayTextAppearance (IntPtr jnienv, IntPtr native__this)
        {
            CalendarPagerAdapter __this = global::Java.Lang.Object.GetObject<CalendarPagerAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.WeekDayTextAppearance;
        }
#pragma warning restore 0169

        static Delegate cb_clearSelections;
        static IntPtr id_clearSelections;
#pragma warning disable 0169
        // Connector for clearSelections; the delegate is an Action because the Java method returns
        // void and takes no argument beyond the instance.
        static Delegate GetClearSelectionsHandler ()
        {
            if (cb_clearSelections == null)
                cb_clearSelections = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearSelections);
            return cb_clearSelections;
        }

        static void n_ClearSelections (IntPtr jnienv, IntPtr native__this)
        {
            CalendarPagerAdapter __this = global::Java.Lang.Object.GetObject<CalendarPagerAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ClearSelections ();
        }
#pragma warning restore 0169

#pragma warning disable 0169
        // Asks Java's clearSelections to run; with the ()V signature no argument array is built
        // and nothing comes back.
        [Register ("clearSelections", "()V", "GetClearSelectionsHandler")]
        public virtual unsafe void ClearSelections ()
        {
            const string __id = "clearSelections.()V";
            if (id_clearSelections == IntPtr.Zero)
                id_clearSelections = JNIEnv.GetMethodID (class_ref, "clearSelections", "()V");
            try {
                if (((object) this).GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (((Android.Runtime.IJavaObject)this).Handle, id_clearSelections);
                else
                    JNIEnv.CallNonvirtualVoidMethod (((Android.Runtime.IJavaObject)this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clearSelections", "()V"));
            } finally {
            }
        }
#pragma warning restore 0169

        static Delegate cb_getIndexForDay_Lcom_dorberel_materialcalendarview_CalendarDay_;
        static IntPtr id_getIndexForDay_Lcom_dorberel_materialcalendarview_CalendarDay_;
#pragma warning disable 0169
        static Delegate GetGetIndexForDay_Lcom_dorberel_materialcalendarview_CalendarDay_Handler ()
        {
            if (cb_getIndexForDay_Lcom_dorberel_materialcalendarview_CalendarDay_ == null)
                cb_getIndexForDay_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_GetIndexForDay_Lcom_dorberel_materialcalendarview_CalendarDay_);
            return cb_getIndexForDay_Lcom_dorberel_materialcalendarview_CalendarDay_;
        }

        // The CalendarDay is wrapped with DoNotTransfer because the reference still belongs to
        // Java's call frame; a zero handle gives a null p0, which is passed to GetIndexForDay
        // unchanged.
        static int n_GetIndexForDay_Lcom_dorberel_materialcalendarview_CalendarDay_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            CalendarPagerAdapter __this = global::Java.Lang.Object.GetObject<CalendarPagerAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::MaterialCalendarLibrary.CalendarDay p0 = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.CalendarDay> (native_p0, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.GetIndexForDay (p0);
            return __ret;
        }
#pragma warning restore 0169

#pragma warning disable 0169
        // Returns the int Java's getIndexForDay works out for the given day; the mapping from day
        // to index is done on the Java side, not here.
        [Register ("getIndexForDay", "(Lcom/dorberel/materialcalendarview/CalendarDay;)I", "GetGetIndexForDay_Lcom_dorberel_materialcalendarview_CalendarDay_Handler")]
        public virtual unsafe int GetIndexForDay (global::MaterialCalendarLibrary.CalendarDay p0)
        {
            const string __id = "getIndexForDay.(Lcom/dorberel/materialcalendarview/CalendarDay;)I";
            if (id_getIndexForDay_Lcom_dorberel_materialcalendarview_CalendarDay_ == IntPtr.Zero)
                id_getIndexForDay_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNIEnv.GetMethodID (class_ref, "getIndexForDay", "(Lcom/dorberel/materialcalendarview/CalendarDay;)I");
            try {
                JValue* __args = stackalloc JValue [1];
                // new JValue(p0) carries the CalendarDay's JNI handle; a null day is sent to Java
                // as a null reference.
                __args [0] = new JValue (p0);
                int __rm;
                if (((object) this).GetType () == ThresholdType)
                    __rm = JNIEnv.CallIntMethod (((Android.Runtime.IJavaObject)this).Handle, id_getIndexForDay_Lcom_dorberel_materialcalendarview_CalendarDay_, __args);
                else
                    __rm = JNIEnv.CallNonvirtualIntMethod (((Android.Runtime.IJavaObject)this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getIndexForDay", "(Lcom/dorberel/materialcalendarview/CalendarDay;)I"), __args);
                return __rm;
            } finally {
            }
        }
#pragma warning restore 0169

        static Delegate cb_getItem_I;
        static IntPtr id_getItem_I;
#pragma warning disable 0169
        static Delegate GetGetItem_IHandler ()
        {
            if (cb_getItem_I == null)
                cb_getItem_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetItem_I);
            return cb_getItem_I;
        }

        // The managed result of GetItem is turned into a local reference for Java to receive; a
        // null item becomes a null reference.
        static IntPtr n_GetItem_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            CalendarPagerAdapter __this = global::Java.Lang.Object.GetObject<CalendarPagerAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.GetItem (p0));
        }
#pragma warning restore 0169

#pragma warning disable 0169
        // Maps a position to a CalendarDay by calling Java's getItem; the position goes in a
        // one-slot JValue array and the returned local reference is taken over by the CalendarDay
        // wrapper.
        [Register ("getItem", "(I)Lcom/dorberel/materialcalendarview/CalendarDay;", "GetGetItem_IHandler")]
        public virtual unsafe global::MaterialCalendarLibrary.CalendarDay GetItem (int p0)
        {
            const string __id = "getItem.(I)Lcom/dorberel/materialcalendarview/CalendarDay;";
            if (id_getItem_I == IntPtr.Zero)
                id_getItem_I = JNIEnv.GetMethodID (class_ref, "getItem", "(I)Lcom/dorberel/materialcalendarview/CalendarDay;");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                if (((object) this).GetType () == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.CalendarDay> (JNIEnv.CallObjectMethod (((Android.Runtime.IJavaObject)this).Handle, id_getItem_I, __args), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.CalendarDay> (JNIEnv.CallNonvirtualObjectMethod (((Android.Runtime.IJavaObject)this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getItem", "(I)Lcom/dorberel/materialcalendarview/CalendarDay;"), __args), JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }
#pragma warning restore 0169

        static Delegate cb_invalidateDecorators;
        static IntPtr id_invalidateDecorators;
#pragma warning disable 0169
        // Connector for invalidateDecorators, built once and cached like the others.
        static Delegate GetInvalidateDecoratorsHandler ()
        {
            if (cb_invalidateDecorators == null)
                cb_invalidateDecorators = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_InvalidateDecorators);
            return cb_invalidateDecorators;
        }

        static void n_InvalidateDecorators (IntPtr jnienv, IntPtr native__this)
        {
            CalendarPagerAdapter __this = global::Java.Lang.Object.GetObject<CalendarPagerAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.InvalidateDecorators ();
        }
#pragma warning restore 0169

#pragma warning disable 0169
        // Calls Java's invalidateDecorators; only the instance handle crosses into Java, with no
        // arguments and no result.
        [Register ("invalidateDecorators", "()V", "GetInvalidateDecoratorsHandler")]
        public virtual unsafe void InvalidateDecorators ()
        {
            const string __id = "invalidateDecorators.()V";
            if (id_invalidateDecorators == IntPtr.Zero)
                id_invalidateDecorators = JNIEnv.GetMethodID (class_ref, "invalidateDecorators", "()V");
            try {
                if (((object) this).GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (((Android.Runtime.IJavaObject)this).Handle, id_invalidateDecorators);
                else
                    JNIEnv.CallNonvirtualVoidMethod (((Android.Runtime.IJavaObject)this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "invalidateDecorators", "()V"));
            } finally {
            }
        }
#pragma warning restore 0169

#pragma warning disable 0169
        // Only a delegate cache exists for isInstanceOfView, with no method ID field, because the
        // managed member is abstract and this class never calls it through JNI.
        static Delegate cb_isInstanceOfView_Ljava_lang_Object_;

        // Each concrete subclass must implement this test; Java reaches the implementation through
        // GetIsInstanceOfView_Ljava_lang_Object_Handler, named in this attribute.
        [Register ("isInstanceOfView", "(Ljava/lang/Object;)Z", "GetIsInstanceOfView_Ljava_lang_Object_Handler")]
        protected abstract bool IsInstanceOfView (Java.Lang.Object p0);
		static Delegate GetIsInstanceOfView_Ljava_lang_Object_Handler()
        {
            if (cb_isInstanceOfView_Ljava_lang_Object_ == null)
                cb_isInstanceOfView_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsInstanceOfView_Ljava_lang_Object_);
            return cb_isInstanceOfView_Ljava_lang_Object_;
        }

        // Both references are wrapped without taking ownership; p0 is whatever Java passes as
        // java.lang.Object, so an implementation can receive any type and also null.
        static bool n_IsInstanceOfView_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            CalendarPagerAdapter __this = global::Java.Lang.Object.GetObject<CalendarPagerAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
            bool __ret = __this.IsInstanceOfView (p0);
            return __ret;
        }
#pragma warning restore 0169

        static Delegate cb_isViewFromObject_Landroid_view_View_Ljava_lang_Object_;
        static IntPtr id_isViewFromObject_Landroid_view_View_Ljava_lang_Object_;
#pragma warning disable 0169
        static Delegate GetIsViewFromObject_Landroid_view_View_Ljava_lang_Object_Handler ()
        {
            if (cb_isViewFromObject_Landroid_view_View_Ljava_lang_Object_ == null)
                cb_isViewFromObject_Landroid_view_View_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_IsViewFromObject_Landroid_view_View_Ljava_lang_Object_);
            return cb_isViewFromObject_Landroid_view_View_Ljava_lang_Object_;
        }

        // Wraps the View and the object that Java passes in, then calls IsViewFromObject, so an
        // override in a further subclass is the one Java sees.
        static bool n_IsViewFromObject_Landroid_view_View_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            CalendarPagerAdapter __this = global::Java.Lang.Object.GetObject<CalendarPagerAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Android.Views.View p0 = global::Java.Lang.Object.GetObject<Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Java.Lang.Object p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer);
            bool __ret = __this.IsViewFromObject (p0, p1);
            return __ret;
        }
#pragma warning restore 0169

#pragma warning disable 0169
        // Overrides the PagerAdapter member by calling Java's isViewFromObject and returning its
        // boolean as is.
        [Register ("isViewFromObject", "(Landroid/view/View;Ljava/lang/Object;)Z", "GetIsViewFromObject_Landroid_view_View_Ljava_lang_Object_Handler")]
        public override unsafe bool IsViewFromObject (Android.Views.View p0, global::Java.Lang.Object p1)
        {
            const string __id = "isViewFromObject.(Landroid/view/View;Ljava/lang/Object;)Z";
            if (id_isViewFromObject_Landroid_view_View_Ljava_lang_Object_ == IntPtr.Zero)
                id_isViewFromObject_Landroid_view_View_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "isViewFromObject", "(Landroid/view/View;Ljava/lang/Object;)Z");
            try {
                // Two slots, filled in parameter order: the View first, then the object, matching
                // the (View, Object) signature.
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (p1);
                bool __rm;
                if (((object) this).GetType () == ThresholdType)
                    __rm = JNIEnv.CallBooleanMethod (((Android.Runtime.IJavaObject)this).Handle, id_isViewFromObject_Landroid_view_View_Ljava_lang_Object_, __args);
                else
                    __rm = JNIEnv.CallNonvirtualBooleanMethod (((Android.Runtime.IJavaObject)this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isViewFromObject", "(Landroid/view/View;Ljava/lang/Object;)Z"), __args);
                return __rm;
            } finally {
            }
        }
#pragma warning restore 0169

        static Delegate cb_setDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_Z;
        static IntPtr id_setDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_Z;
#pragma warning disable 0169
        static Delegate GetSetDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_ZHandler ()
        {
            if (cb_setDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_Z == null)
                cb_setDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_SetDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_Z);
            return cb_setDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_Z;
        }

        // The JNI boolean arrives already as bool p1; only the CalendarDay handle needs wrapping
        // before SetDateSelected is called.
        static void n_SetDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
        {
            CalendarPagerAdapter __this = global::Java.Lang.Object.GetObject<CalendarPagerAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            MaterialCalendarLibrary.CalendarDay p0 = global::Java.Lang.Object.GetObject<MaterialCalendarLibrary.CalendarDay> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetDateSelected (p0, p1);
        }
#pragma warning restore 0169

#pragma warning disable 0169
        // Sends the day and its selected flag to Java's setDateSelected; this wrapper keeps no
        // selection state of its own, and the SelectedDates getter reads from Java, not from
        // anything stored here.
        [Register ("setDateSelected", "(Lcom/dorberel/materialcalendarview/CalendarDay;Z)V", "GetSetDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_ZHandler")]
        public virtual unsafe void SetDateSelected (MaterialCalendarLibrary.CalendarDay p0, bool p1)
        {
            const string __id = "setDateSelected.(Lcom/dorberel/materialcalendarview/CalendarDay;Z)V";
            if (id_setDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_Z == IntPtr.Zero)
                id_setDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_Z = JNIEnv.GetMethodID (class_ref, "setDateSelected", "(Lcom/dorberel/materialcalendarview/CalendarDay;Z)V");
            try {
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (p0);
                // The flag goes second, matching the Z that follows the CalendarDay in the method
                // signature.
                __args [1] = new JValue (p1);
                if (((object) this).GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (((Android.Runtime.IJavaObject)this).Handle, id_setDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_Z, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod (((Android.Runtime.IJavaObject)this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDateSelected", "(Lcom/dorberel/materialcalendarview/CalendarDay;Z)V"), __args);
            } finally {
            }
        }
#pragma warning restore 0169

        static Delegate cb_setDateTextAppearance_I;
        static IntPtr id_setDateTextAppearance_I;
#pragma warning disable 0169
        static Delegate GetSetDateTextAppearance_IHandler ()
        {
            if (cb_setDateTextAppearance_I == null)
                cb_setDateTextAppearance_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetDateTextAppearance_I);
            return cb_setDateTextAppearance_I;
        }

        // Java's int is forwarded to SetDateTextAppearance, so a managed override of that method
        // is what runs.
        static void n_SetDateTextAppearance_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            CalendarPagerAdapter __this = global::Java.Lang.Object.GetObject<CalendarPagerAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetDateTextAppearance (p0);
        }
#pragma warning restore 0169

#pragma warning disable 0169
        // Passes the int to Java's setDateTextAppearance; the protected DateTextAppearance getter
        // also reads from Java, and no copy of the value is held on the managed side.
        [Register ("setDateTextAppearance", "(I)V", "GetSetDateTextAppearance_IHandler")]
        public virtual unsafe void SetDateTextAppearance (int p0)
        {
            const string __id = "setDateTextAppearance.(I)V";
            if (id_setDateTextAppearance_I == IntPtr.Zero)
                id_setDateTextAppearance_I = JNIEnv.GetMethodID (class_ref, "setDateTextAppearance", "(I)V");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                if (((object) this).GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (((Android.Runtime.IJavaObject)this).Handle, id_setDateTextAppearance_I, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod (((Android.Runtime.IJavaObject)this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDateTextAppearance", "(I)V"), __args);
            } finally {
            }
        }
#pragma warning restore 0169

        static Delegate cb_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_;
        static IntPtr id_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_;
#pragma warning disable 0169
        static Delegate GetSetDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_Handler ()
        {
            if (cb_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_ == null)
                cb_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_);
            return cb_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_;
        }

        static void n_SetDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            CalendarPagerAdapter __this = global::Java.Lang.Object.GetObject<CalendarPagerAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Java's DayFormatter reference is wrapped as the managed IDayFormatter interface type
            // before being forwarded.
            global::Com.Dorberel.Materialcalendarview.Format.IDayFormatter p0 = global::Java.Lang.Object.GetObject<global::Com.Dorberel.Materialcalendarview.Format.IDayFormatter> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetDayFormatter (p0);
        }
#pragma warning restore 0169

#pragma warning disable 0169
        // Passes the formatter's JNI handle to Java's setDayFormatter; this wrapper stores
        // nothing, so what is kept is up to the Java method.
        [Register ("setDayFormatter", "(Lcom/dorberel/materialcalendarview/format/DayFormatter;)V", "GetSetDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_Handler")]
        public virtual unsafe void SetDayFormatter (global::Com.Dorberel.Materialcalendarview.Format.IDayFormatter p0)
        {
            const string __id = "setDayFormatter.(Lcom/dorberel/materialcalendarview/format/DayFormatter;)V";
            if (id_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_ == IntPtr.Zero)
                id_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_ = JNIEnv.GetMethodID (class_ref, "setDayFormatter", "(Lcom/dorberel/materialcalendarview/format/DayFormatter;)V");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                if (((object) this).GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (((Android.Runtime.IJavaObject)this).Handle, id_setDayFormatter_Lcom_dorberel_materialcalendarview_format_DayFormatter_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod (((Android.Runtime.IJavaObject)this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDayFormatter", "(Lcom/dorberel/materialcalendarview/format/DayFormatter;)V"), __args);
            } finally {
            }
        }
#pragma warning restore 0169

        static Delegate cb_setDecorators_Ljava_util_List_;
        static IntPtr id_setDecorators_Ljava_util_List_;
#pragma warning disable 0169
        static Delegate GetSetDecorators_Ljava_util_List_Handler ()
        {
            if (cb_setDecorators_Ljava_util_List_ == null)
                cb_setDecorators_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDecorators_Ljava_util_List_);
            return cb_setDecorators_Ljava_util_List_;
        }

        static void n_SetDecorators_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            CalendarPagerAdapter __this = global::Java.Lang.Object.GetObject<CalendarPagerAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The incoming java.util.List is wrapped with DoNotTransfer, so the reference stays
            // owned by Java's call and is not released here.
            IList<IDayViewDecorator> p0 = JavaList<IDayViewDecorator>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetDecorators (p0);
        }
#pragma warning restore 0169

#pragma warning disable 0169
        // Hands a list of IDayViewDecorator to Java's setDecorators; unlike the other object
        // arguments, the list is first converted to a Java list reference that this method owns
        // and must release.
        [Register ("setDecorators", "(Ljava/util/List;)V", "GetSetDecorators_Ljava_util_List_Handler")]
        public virtual unsafe void SetDecorators (IList<IDayViewDecorator> p0)
        {
            const string __id = "setDecorators.(Ljava/util/List;)V";
            if (id_setDecorators_Ljava_util_List_ == IntPtr.Zero)
                id_setDecorators_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "setDecorators", "(Ljava/util/List;)V");
            // ToLocalJniHandle produces a local reference to a Java list for p0; a null list
            // yields a null reference that is passed through.
            IntPtr native_p0 = JavaList<IDayViewDecorator>.ToLocalJniHandle (p0);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                if (((object) this).GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (((Android.Runtime.IJavaObject)this).Handle, id_setDecorators_Ljava_util_List_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod (((Android.Runtime.IJavaObject)this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDecorators", "(Ljava/util/List;)V"), __args);
            } finally {
                // Runs after the Java call whether or not it threw, so the local reference made
                // for the list is released in every case.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }
#pragma warning restore 0169

        static Delegate cb_setRangeDates_Lcom_dorberel_materialcalendarview_CalendarDay_Lcom_dorberel_materialcalendarview_CalendarDay_;
        static IntPtr id_setRangeDates_Lcom_dorberel_materialcalendarview_CalendarDay_Lcom_dorberel_materialcalendarview_CalendarDay_;
#pragma warning disable 0169
        static Delegate GetSetRangeDates_Lcom_dorberel_materialcalendarview_CalendarDay_Lcom_dorberel_materialcalendarview_CalendarDay_Handler ()
        {
            if (cb_setRangeDates_Lcom_dorberel_materialcalendarview_CalendarDay_Lcom_dorberel_materialcalendarview_CalendarDay_ == null)
                cb_setRangeDates_Lcom_dorberel_materialcalendarview_CalendarDay_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetRangeDates_Lcom_dorberel_materialcalendarview_CalendarDay_Lcom_dorberel_materialcalendarview_CalendarDay_);
            return cb_setRangeDates_Lcom_dorberel_materialcalendarview_CalendarDay_Lcom_dorberel_materialcalendarview_CalendarDay_;
        }

        static void n_SetRangeDates_Lcom_dorberel_materialcalendarview_CalendarDay_Lcom_dorberel_materialcalendarview_CalendarDay_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            CalendarPagerAdapter __this = global::Java.Lang.Object.GetObject<CalendarPagerAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            MaterialCalendarLibrary.CalendarDay p0 = global::Java.Lang.Object.GetObject<MaterialCalendarLibrary.CalendarDay> (native_p0, JniHandleOwnership.DoNotTransfer);
            MaterialCalendarLibrary.CalendarDay p1 = global::Java.Lang.Object.GetObject<MaterialCalendarLibrary.CalendarDay> (native_p1, JniHandleOwnership.DoNotTransfer);
            // Both CalendarDay handles are wrapped without ownership and passed to SetRangeDates
            // in the order Java sent them.
            __this.SetRangeDates (p0, p1);
        }
#pragma warning restore 0169

#pragma warning disable 0169
        // Sends two days to Java's setRangeDates; the wrapper does not compare, check or reorder
        // them, so the caller's order is what Java receives.
        [Register ("setRangeDates", "(Lcom/dorberel/materialcalendarview/CalendarDay;Lcom/dorberel/materialcalendarview/CalendarDay;)V", "GetSetRangeDates_Lcom_dorberel_materialcalendarview_CalendarDay_Lcom_dorberel_materialcalendarview_CalendarDay_Handler")]
        public virtual unsafe void SetRangeDates (MaterialCalendarLibrary.CalendarDay p0, MaterialCalendarLibrary.CalendarDay p1)
        {
            const string __id = "setRangeDates.(Lcom/dorberel/materialcalendarview/CalendarDay;Lcom/dorberel/materialcalendarview/CalendarDay;)V";
            if (id_setRangeDates_Lcom_dorberel_materialcalendarview_CalendarDay_Lcom_dorberel_materialcalendarview_CalendarDay_ == IntPtr.Zero)
                id_setRangeDates_Lcom_dorberel_materialcalendarview_CalendarDay_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNIEnv.GetMethodID (class_ref, "setRangeDates", "(Lcom/dorberel/materialcalendarview/CalendarDay;Lcom/dorberel/materialcalendarview/CalendarDay;)V");
            try {
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (p1);
                if (((object) this).GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (((Android.Runtime.IJavaObject)this).Handle, id_setRangeDates_Lcom_dorberel_materialcalendarview_CalendarDay_Lcom_dorberel_materialcalendarview_CalendarDay_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod (((Android.Runtime.IJavaObject)this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRangeDates", "(Lcom/dorberel/materialcalendarview/CalendarDay;Lcom/dorberel/materialcalendarview/CalendarDay;)V"), __args);
            } finally {
            }
        }
#pragma warning restore 0169

        static Delegate cb_setSelectionColor_I;
        static IntPtr id_setSelectionColor_I;
#pragma warning disable 0169
        static Delegate GetSetSelectionColor_IHandler ()
        {
            if (cb_setSelectionColor_I == null)
                cb_setSelectionColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSelectionColor_I);
            return cb_setSelectionColor_I;
        }

        static void n_SetSelectionColor_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            CalendarPagerAdapter __this = global::Java.Lang.Object.GetObject<CalendarPagerAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The color int from Java goes straight to SetSelectionColor with no conversion.
            __this.SetSelectionColor (p0);
        }
#pragma warning restore 0169

#pragma warning disable 0169
        // Passes the color int unchanged to Java's setSelectionColor; this layer does no checking
        // of its value.
        [Register ("setSelectionColor", "(I)V", "GetSetSelectionColor_IHandler")]
        public virtual unsafe void SetSelectionColor (int p0)
        {
            const string __id = "setSelectionColor.(I)V";
            if (id_setSelectionColor_I == IntPtr.Zero)
                id_setSelectionColor_I = JNIEnv.GetMethodID (class_ref, "setSelectionColor", "(I)V");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                if (((object) this).GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (((Android.Runtime.IJavaObject)this).Handle, id_setSelectionColor_I, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod (((Android.Runtime.IJavaObject)this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSelectionColor", "(I)V"), __args);
            } finally {
            }
        }
#pragma warning restore 0169

        static Delegate cb_setSelectionEnabled_Z;
        static IntPtr id_setSelectionEnabled_Z;
#pragma warning disable 0169
        static Delegate GetSetSelectionEnabled_ZHandler ()
        {
            if (cb_setSelectionEnabled_Z == null)
                cb_setSelectionEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetSelectionEnabled_Z);
            return cb_setSelectionEnabled_Z;
        }

        static void n_SetSelectionEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            CalendarPagerAdapter __this = global::Java.Lang.Object.GetObject<CalendarPagerAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The JNI boolean is already a bool here and is forwarded as is.
            __this.SetSelectionEnabled (p0);
        }
#pragma warning restore 0169

#pragma warning disable 0169
        // Forwards the flag to Java's setSelectionEnabled; JValue(bool) encodes it as the JNI
        // boolean that the Z in (Z)V expects.
        [Register ("setSelectionEnabled", "(Z)V", "GetSetSelectionEnabled_ZHandler")]
        public virtual unsafe void SetSelectionEnabled (bool p0)
        {
            const string __id = "setSelectionEnabled.(Z)V";
            if (id_setSelectionEnabled_Z == IntPtr.Zero)
                id_setSelectionEnabled_Z = JNIEnv.GetMethodID (class_ref, "setSelectionEnabled", "(Z)V");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                if (((object) this).GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (((Android.Runtime.IJavaObject)this).Handle, id_setSelectionEnabled_Z, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod (((Android.Runtime.IJavaObject)this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSelectionEnabled", "(Z)V"), __args);
            } finally {
            }
        }
#pragma warning restore 0169

        static Delegate cb_setTitleFormatter_Lcom_dorberel_materialcalendarview_format_TitleFormatter_;
        static IntPtr id_setTitleFormatter_Lcom_dorberel_materialcalendarview_format_TitleFormatter_;
#pragma warning disable 0169
        static Delegate GetSetTitleFormatter_Lcom_dorberel_materialcalendarview_format_TitleFormatter_Handler ()
        {
            if (cb_setTitleFormatter_Lcom_dorberel_materialcalendarview_format_TitleFormatter_ == null)
                cb_setTitleFormatter_Lcom_dorberel_materialcalendarview_format_TitleFormatter_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTitleFormatter_Lcom_dorberel_materialcalendarview_format_TitleFormatter_);
            return cb_setTitleFormatter_Lcom_dorberel_materialcalendarview_format_TitleFormatter_;
        }

        static void n_SetTitleFormatter_Lcom_dorberel_materialcalendarview_format_TitleFormatter_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            CalendarPagerAdapter __this = global::Java.Lang.Object.GetObject<CalendarPagerAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps Java's TitleFormatter reference as ITitleFormatter before calling the managed
            // SetTitleFormatter.
            global::Com.Dorberel.Materialcalendarview.Format.ITitleFormatter p0 = global::Java.Lang.Object.GetObject<global::Com.Dorberel.Materialcalendarview.Format.ITitleFormatter> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetTitleFormatter (p0);
        }
#pragma warning restore 0169

#pragma warning disable 0169
        // Passes the formatter's JNI handle to Java's setTitleFormatter; a null formatter is sent
        // as a null reference.
        [Register ("setTitleFormatter", "(Lcom/dorberel/materialcalendarview/format/TitleFormatter;)V", "GetSetTitleFormatter_Lcom_dorberel_materialcalendarview_format_TitleFormatter_Handler")]
        public virtual unsafe void SetTitleFormatter (global::Com.Dorberel.Materialcalendarview.Format.ITitleFormatter p0)
        {
            const string __id = "setTitleFormatter.(Lcom/dorberel/materialcalendarview/format/TitleFormatter;)V";
            if (id_setTitleFormatter_Lcom_dorberel_materialcalendarview_format_TitleFormatter_ == IntPtr.Zero)
                id_setTitleFormatter_Lcom_dorberel_materialcalendarview_format_TitleFormatter_ = JNIEnv.GetMethodID (class_ref, "setTitleFormatter", "(Lcom/dorberel/materialcalendarview/format/TitleFormatter;)V");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                if (((object) this).GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (((Android.Runtime.IJavaObject)this).Handle, id_setTitleFormatter_Lcom_dorberel_materialcalendarview_format_TitleFormatter_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod (((Android.Runtime.IJavaObject)this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTitleFormatter", "(Lcom/dorberel/materialcalendarview/format/TitleFormatter;)V"), __args);
            } finally {
            }
        }
#pragma warning restore 0169

        static Delegate cb_setWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_;
        static IntPtr id_setWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_;
#pragma warning disable 0169
        static Delegate GetSetWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_Handler ()
        {
            if (cb_setWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_ == null)
                cb_setWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_);
            return cb_setWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_;
        }

        static void n_SetWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            CalendarPagerAdapter __this = global::Java.Lang.Object.GetObject<CalendarPagerAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps Java's WeekDayFormatter reference as IWeekDayFormatter and forwards it.
            global::Com.Dorberel.Materialcalendarview.Format.IWeekDayFormatter p0 = global::Java.Lang.Object.GetObject<global::Com.Dorberel.Materialcalendarview.Format.IWeekDayFormatter> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetWeekDayFormatter (p0);
        }
#pragma warning restore 0169

#pragma warning disable 0169
        // Same shape as SetDayFormatter and SetTitleFormatter: one object handle in a one-slot
        // array and a void result.
        [Register ("setWeekDayFormatter", "(Lcom/dorberel/materialcalendarview/format/WeekDayFormatter;)V", "GetSetWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_Handler")]
        public virtual unsafe void SetWeekDayFormatter (global::Com.Dorberel.Materialcalendarview.Format.IWeekDayFormatter p0)
        {
            const string __id = "setWeekDayFormatter.(Lcom/dorberel/materialcalendarview/format/WeekDayFormatter;)V";
            if (id_setWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_ == IntPtr.Zero)
                id_setWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_ = JNIEnv.GetMethodID (class_ref, "setWeekDayFormatter", "(Lcom/dorberel/materialcalendarview/format/WeekDayFormatter;)V");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                if (((object) this).GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (((Android.Runtime.IJavaObject)this).Handle, id_setWeekDayFormatter_Lcom_dorberel_materialcalendarview_format_WeekDayFormatter_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod (((Android.Runtime.IJavaObject)this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setWeekDayFormatter", "(Lcom/dorberel/materialcalendarview/format/WeekDayFormatter;)V"), __args);
            } finally {
            }
        }
#pragma warning restore 0169

        static Delegate cb_setWeekDayTextAppearance_I;
        static IntPtr id_setWeekDayTextAppearance_I;
#pragma warning disable 0169
        static Delegate GetSetWeekDayTextAppearance_IHandler ()
        {
            if (cb_setWeekDayTextAppearance_I == null)
                cb_setWeekDayTextAppearance_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetWeekDayTextAppearance_I);
            return cb_setWeekDayTextAppearance_I;
        }

        static void n_SetWeekDayTextAppearance_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            CalendarPagerAdapter __this = global::Java.Lang.Object.GetObject<CalendarPagerAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Forwards Java's int to SetWeekDayTextAppearance so a managed override runs.
            __this.SetWeekDayTextAppearance (p0);
        }
#pragma warning restore 0169

#pragma warning disable 0169
        // Passes the int to Java's setWeekDayTextAppearance; the protected WeekDayTextAppearance
        // getter reads its value from Java, not from a managed copy.
        [Register ("setWeekDayTextAppearance", "(I)V", "GetSetWeekDayTextAppearance_IHandler")]
        public virtual unsafe void SetWeekDayTextAppearance (int p0)
        {
            const string __id = "setWeekDayTextAppearance.(I)V";
            if (id_setWeekDayTextAppearance_I == IntPtr.Zero)
                id_setWeekDayTextAppearance_I = JNIEnv.GetMethodID (class_ref, "setWeekDayTextAppearance", "(I)V");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // As in every wrapper, the nonvirtual branch resolves the method ID on
                // ThresholdClass each call rather than using the cached
                // id_setWeekDayTextAppearance_I.
                if (((object) this).GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (((Android.Runtime.IJavaObject)this).Handle, id_setWeekDayTextAppearance_I, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod (((Android.Runtime.IJavaObject)this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setWeekDayTextAppearance", "(I)V"), __args);
            } finally {
            }
        }
#pragma warning restore 0169

    }
}
