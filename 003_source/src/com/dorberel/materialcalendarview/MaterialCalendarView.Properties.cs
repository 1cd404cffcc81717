/*
 * Exposes a Java calendar view's properties to C# by forwarding each getter and setter through
 * JNI, and lets Java call back into managed subclasses that override them. Each accessor resolves
 * its JNI method ID once against class_ref and caches it in an id_ field. It then makes a virtual
 * call when the object is exactly ThresholdType, or a nonvirtual call on ThresholdClass otherwise.
 * Each Register attribute pairs a Java method name and JNI signature with a connector method,
 * which builds a delegate to a static n_ callback, caches it in a cb_ field and returns it. That
 * callback finds the managed peer of the calling Java object and reads or writes the same
 * property, so an override runs.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace MaterialCalendarLibrary
{
    /// <summary>
    /// View to show calendars
    /// </summary>
	public partial class MaterialCalendarView : global::Android.Views.ViewGroup
	{
        /// <summary>
        /// Gets the first day of week.
        /// </summary>
        /// <value>The first day of week.</value>
        public virtual int FirstDayOfWeek {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='getFirstDayOfWeek' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getFirstDayOfWeek", "()I", "GetGetFirstDayOfWeekHandler")]
			get {
				if (id_getFirstDayOfWeek == IntPtr.Zero)
					id_getFirstDayOfWeek = JNIEnv.GetMethodID (class_ref, "getFirstDayOfWeek", "()I");
				try {
					// When the runtime type is exactly ThresholdType, a virtual call lets Java
					// choose the implementation. For a managed subclass, a virtual call could
					// route through the registered callback into the subclass's own override and
					// recurse. The nonvirtual call on ThresholdClass runs the Java class's
					// implementation directly instead. Only a getter is bound, so FirstDayOfWeek
					// is read-only from C#.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getFirstDayOfWeek);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFirstDayOfWeek", "()I"));
				} finally {
				}
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Connector named by the Register attribute on LeftArrowMask's getter. It builds the
		/// JNI-callable delegate only on first use, caches it in cb_getLeftArrowMask and returns
		/// that same instance afterwards.
		/// </summary>
		static Delegate GetGetLeftArrowMaskHandler ()
		{
			if (cb_getLeftArrowMask == null)
				cb_getLeftArrowMask = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLeftArrowMask);
			return cb_getLeftArrowMask;
		}

		/// <summary>
		/// Java uses this entry point to read LeftArrowMask from a managed subclass. The Java
		/// object is mapped to its managed peer with DoNotTransfer, since the caller still owns
		/// that reference, and the property is read so any override runs. ToLocalJniHandle hands
		/// back a new local reference that Java then manages.
		/// </summary>
		static IntPtr n_GetLeftArrowMask (IntPtr jnienv, IntPtr native__this)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.LeftArrowMask);
		}
		#pragma warning restore 0169

		#pragma warning disable 0169
		/// <summary>
		/// Connector for the setter side. The Action shape takes the environment, the Java object
		/// and the Drawable handle and returns nothing, matching the
		/// (Landroid/graphics/drawable/Drawable;)V signature.
		/// </summary>
		static Delegate GetSetLeftArrowMask_Landroid_graphics_drawable_Drawable_Handler ()
		{
			if (cb_setLeftArrowMask_Landroid_graphics_drawable_Drawable_ == null)
				cb_setLeftArrowMask_Landroid_graphics_drawable_Drawable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLeftArrowMask_Landroid_graphics_drawable_Drawable_);
			return cb_setLeftArrowMask_Landroid_graphics_drawable_Drawable_;
		}

		/// <summary>
		/// Both incoming handles are wrapped with DoNotTransfer because they belong to the calling
		/// JNI frame; taking ownership would release references Java still uses. Assigning the
		/// property runs the managed setter, including a subclass override.
		/// </summary>
		static void n_SetLeftArrowMask_Landroid_graphics_drawable_Drawable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Drawables.Drawable p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.LeftArrowMask = p0;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Gets or sets the left arrow mask.
		/// </summary>
		/// <value>The left arrow mask.</value>
		public virtual unsafe global::Android.Graphics.Drawables.Drawable LeftArrowMask {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='getLeftArrowMask' and count(parameter)=0]"
            [global::Android.Runtime.Register("getLeftArrowMask", "()Landroid/graphics/drawable/Drawable;", "GetGetLeftArrowMaskHandler")]
			get {
				// CallObjectMethod returns a local reference. TransferLocalRef gives that
				// reference to GetObject, which returns a managed Drawable for it and takes over
				// releasing it, so it must not be deleted here as well. A null Java result comes
				// back as null.
				if (id_getLeftArrowMask == IntPtr.Zero)
					id_getLeftArrowMask = JNIEnv.GetMethodID (class_ref, "getLeftArrowMask", "()Landroid/graphics/drawable/Drawable;");
				try {
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (JNIEnv.CallObjectMethod  (Handle, id_getLeftArrowMask), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLeftArrowMask", "()Landroid/graphics/drawable/Drawable;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='setLeftArrowMask' and count(parameter)=1 and parameter[1][@type='android.graphics.drawable.Drawable']]"
			[global::Android.Runtime.Register("setLeftArrowMask", "(Landroid/graphics/drawable/Drawable;)V", "GetSetLeftArrowMask_Landroid_graphics_drawable_Drawable_Handler")]
			set {
				// The setter caches its own ID, separate from the getter's, because the name and
				// signature differ. (Landroid/graphics/drawable/Drawable;)V means one object
				// argument and no result.
				if (id_setLeftArrowMask_Landroid_graphics_drawable_Drawable_ == IntPtr.Zero)
					id_setLeftArrowMask_Landroid_graphics_drawable_Drawable_ = JNIEnv.GetMethodID (class_ref, "setLeftArrowMask", "(Landroid/graphics/drawable/Drawable;)V");
				try {
					// A one-element argument array is stack-allocated, which is why the property
					// is unsafe; the array lives only for this call. The JValue carries the
					// Drawable's JNI handle as the single argument.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					// The same split as in the getter applies. A managed subclass that calls the
					// base setter needs the nonvirtual path, otherwise Java would dispatch back
					// into the subclass's override.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setLeftArrowMask_Landroid_graphics_drawable_Drawable_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLeftArrowMask", "(Landroid/graphics/drawable/Drawable;)V"), __args);
				} finally {
				}
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Connector for MaximumDate's getter, built lazily and cached in cb_getMaximumDate; this
		/// property has no setter connector.
		/// </summary>
		static Delegate GetGetMaximumDateHandler ()
		{
			if (cb_getMaximumDate == null)
				cb_getMaximumDate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMaximumDate);
			return cb_getMaximumDate;
		}

		/// <summary>
		/// Reads MaximumDate on the managed peer and returns it to Java as a local reference to the
		/// CalendarDay's Java object, so a subclass override decides what Java sees.
		/// </summary>
		static IntPtr n_GetMaximumDate (IntPtr jnienv, IntPtr native__this)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MaximumDate);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Read-only from C#: only getMaximumDate is bound. Each read makes a fresh JNI call, so
		/// the value reflects the Java object's current state rather than a managed copy.
		/// </summary>
		public virtual global::MaterialCalendarLibrary.CalendarDay MaximumDate {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='getMaximumDate' and count(parameter)=0]"
            [global::Android.Runtime.Register("getMaximumDate", "()Lcom/dorberel/materialcalendarview/CalendarDay;", "GetGetMaximumDateHandler")]
			get {
				if (id_getMaximumDate == IntPtr.Zero)
					id_getMaximumDate = JNIEnv.GetMethodID (class_ref, "getMaximumDate", "()Lcom/dorberel/materialcalendarview/CalendarDay;");
				try {
					// TransferLocalRef hands the returned reference to GetObject, so the
					// CalendarDay wrapper owns it; a null from Java yields null.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.CalendarDay> (JNIEnv.CallObjectMethod  (Handle, id_getMaximumDate), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.CalendarDay> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMaximumDate", "()Lcom/dorberel/materialcalendarview/CalendarDay;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Connector for MinimumDate, mirroring the MaximumDate connector and cached in
		/// cb_getMinimumDate.
		/// </summary>
		static Delegate GetGetMinimumDateHandler ()
		{
			if (cb_getMinimumDate == null)
				cb_getMinimumDate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMinimumDate);
			return cb_getMinimumDate;
		}

		/// <summary>
		/// Returns the managed peer's MinimumDate to Java as a new local reference, letting a
		/// subclass override control the value Java receives.
		/// </summary>
		static IntPtr n_GetMinimumDate (IntPtr jnienv, IntPtr native__this)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MinimumDate);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Read-only counterpart of MaximumDate, bound to getMinimumDate with the same CalendarDay
		/// return type; the ID cache and the dispatch split follow the same rules.
		/// </summary>
		public virtual global::MaterialCalendarLibrary.CalendarDay MinimumDate {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='getMinimumDate' and count(parameter)=0]"
            [global::Android.Runtime.Register("getMinimumDate", "()Lcom/dorberel/materialcalendarview/CalendarDay;", "GetGetMinimumDateHandler")]
			get {
				if (id_getMinimumDate == IntPtr.Zero)
					id_getMinimumDate = JNIEnv.GetMethodID (class_ref, "getMinimumDate", "()Lcom/dorberel/materialcalendarview/CalendarDay;");
				try {
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.CalendarDay> (JNIEnv.CallObjectMethod  (Handle, id_getMinimumDate), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.CalendarDay> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMinimumDate", "()Lcom/dorberel/materialcalendarview/CalendarDay;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Connector for isPagingEnabled. The Func returns bool, which is marshalled to the Java
		/// boolean result.
		/// </summary>
		static Delegate GetIsPagingEnabledHandler ()
		{
			if (cb_isPagingEnabled == null)
				cb_isPagingEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsPagingEnabled);
			return cb_isPagingEnabled;
		}

		/// <summary>
		/// Reads PagingEnabled on the managed peer so a subclass override answers Java's
		/// isPagingEnabled call.
		/// </summary>
		static bool n_IsPagingEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PagingEnabled;
		}
		#pragma warning restore 0169

		#pragma warning disable 0169
		/// <summary>
		/// Connector for setPagingEnabled; the Z in its name and the (Z)V signature mark a single
		/// boolean argument.
		/// </summary>
		static Delegate GetSetPagingEnabled_ZHandler ()
		{
			if (cb_setPagingEnabled_Z == null)
				cb_setPagingEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetPagingEnabled_Z);
			return cb_setPagingEnabled_Z;
		}

		/// <summary>
		/// Java's boolean arrives as p0 and is assigned through the property, so a managed override
		/// of the setter sees it.
		/// </summary>
		static void n_SetPagingEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PagingEnabled = p0;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Bound to two Java methods, isPagingEnabled for reads and setPagingEnabled for writes,
		/// each with its own cached ID. The getter follows the Java is prefix rather than get.
		/// </summary>
		public virtual unsafe bool PagingEnabled {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='isPagingEnabled' and count(parameter)=0]"
            [global::Android.Runtime.Register("isPagingEnabled", "()Z", "GetIsPagingEnabledHandler")]
			get {
				// CallBooleanMethod converts the JNI boolean to a C# bool. The ID is cached in
				// id_isPagingEnabled once it is resolved.
				if (id_isPagingEnabled == IntPtr.Zero)
					id_isPagingEnabled = JNIEnv.GetMethodID (class_ref, "isPagingEnabled", "()Z");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isPagingEnabled);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isPagingEnabled", "()Z"));
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='setPagingEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register("setPagingEnabled", "(Z)V", "GetSetPagingEnabled_ZHandler")]
			set {
				if (id_setPagingEnabled_Z == IntPtr.Zero)
					id_setPagingEnabled_Z = JNIEnv.GetMethodID (class_ref, "setPagingEnabled", "(Z)V");
				try {
					// The bool is packed into a single stack JValue as the (Z)V argument; nothing
					// is returned.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setPagingEnabled_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPagingEnabled", "(Z)V"), __args);
				} finally {
				}
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Connector for RightArrowMask's getter, with the same lazy build-and-cache pattern as
		/// LeftArrowMask, stored in cb_getRightArrowMask.
		/// </summary>
		static Delegate GetGetRightArrowMaskHandler ()
		{
			if (cb_getRightArrowMask == null)
				cb_getRightArrowMask = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRightArrowMask);
			return cb_getRightArrowMask;
		}

		/// <summary>
		/// Reads RightArrowMask on the managed peer and returns a new local reference, so Java gets
		/// the Drawable a subclass chooses.
		/// </summary>
		static IntPtr n_GetRightArrowMask (IntPtr jnienv, IntPtr native__this)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.RightArrowMask);
		}
		#pragma warning restore 0169

		#pragma warning disable 0169
		static Delegate GetSetRightArrowMask_Landroid_graphics_drawable_Drawable_Handler ()
		{
			if (cb_setRightArrowMask_Landroid_graphics_drawable_Drawable_ == null)
				cb_setRightArrowMask_Landroid_graphics_drawable_Drawable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRightArrowMask_Landroid_graphics_drawable_Drawable_);
			return cb_setRightArrowMask_Landroid_graphics_drawable_Drawable_;
		}

		/// <summary>
		/// Wraps both handles without taking ownership and assigns the Drawable to RightArrowMask
		/// on the managed peer.
		/// </summary>
		static void n_SetRightArrowMask_Landroid_graphics_drawable_Drawable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Drawables.Drawable p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RightArrowMask = p0;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Same get/set binding shape as LeftArrowMask but against getRightArrowMask and
		/// setRightArrowMask. It has separate cached IDs and callbacks, so changing one arrow's
		/// binding does not affect the other.
		/// </summary>
		public virtual unsafe global::Android.Graphics.Drawables.Drawable RightArrowMask {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='getRightArrowMask' and count(parameter)=0]"
            [global::Android.Runtime.Register("getRightArrowMask", "()Landroid/graphics/drawable/Drawable;", "GetGetRightArrowMaskHandler")]
			get {
				if (id_getRightArrowMask == IntPtr.Zero)
					id_getRightArrowMask = JNIEnv.GetMethodID (class_ref, "getRightArrowMask", "()Landroid/graphics/drawable/Drawable;");
				try {
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (JNIEnv.CallObjectMethod  (Handle, id_getRightArrowMask), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRightArrowMask", "()Landroid/graphics/drawable/Drawable;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='setRightArrowMask' and count(parameter)=1 and parameter[1][@type='android.graphics.drawable.Drawable']]"
			[global::Android.Runtime.Register("setRightArrowMask", "(Landroid/graphics/drawable/Drawable;)V", "GetSetRightArrowMask_Landroid_graphics_drawable_Drawable_Handler")]
			set {
				if (id_setRightArrowMask_Landroid_graphics_drawable_Drawable_ == IntPtr.Zero)
					id_setRightArrowMask_Landroid_graphics_drawable_Drawable_ = JNIEnv.GetMethodID (class_ref, "setRightArrowMask", "(Landroid/graphics/drawable/Drawable;)V");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setRightArrowMask_Landroid_graphics_drawable_Drawable_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRightArrowMask", "(Landroid/graphics/drawable/Drawable;)V"), __args);
				} finally {
				}
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Connector for SelectedDate's getter, cached in cb_getSelectedDate.
		/// </summary>
		static Delegate GetGetSelectedDateHandler ()
		{
			if (cb_getSelectedDate == null)
				cb_getSelectedDate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSelectedDate);
			return cb_getSelectedDate;
		}

		/// <summary>
		/// Returns the managed peer's SelectedDate to Java as a local reference to its CalendarDay
		/// object.
		/// </summary>
		static IntPtr n_GetSelectedDate (IntPtr jnienv, IntPtr native__this)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SelectedDate);
		}
		#pragma warning restore 0169

		#pragma warning disable 0169
		static Delegate GetSetSelectedDate_Lcom_dorberel_materialcalendarview_CalendarDay_Handler ()
		{
			if (cb_setSelectedDate_Lcom_dorberel_materialcalendarview_CalendarDay_ == null)
				cb_setSelectedDate_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSelectedDate_Lcom_dorberel_materialcalendarview_CalendarDay_);
			return cb_setSelectedDate_Lcom_dorberel_materialcalendarview_CalendarDay_;
		}

		/// <summary>
		/// Java's CalendarDay argument is wrapped without taking its reference and assigned to
		/// SelectedDate, so a managed override of the setter receives a CalendarDay peer.
		/// </summary>
		static void n_SetSelectedDate_Lcom_dorberel_materialcalendarview_CalendarDay_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::MaterialCalendarLibrary.CalendarDay p0 = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.CalendarDay> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SelectedDate = p0;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Read-write single-date binding. The getter wraps the Java CalendarDay with
		/// TransferLocalRef, and the setter passes the managed CalendarDay's handle back in one
		/// stack JValue.
		/// </summary>
		public virtual unsafe global::MaterialCalendarLibrary.CalendarDay SelectedDate {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='getSelectedDate' and count(parameter)=0]"
            [global::Android.Runtime.Register("getSelectedDate", "()Lcom/dorberel/materialcalendarview/CalendarDay;", "GetGetSelectedDateHandler")]
			get {
				if (id_getSelectedDate == IntPtr.Zero)
					id_getSelectedDate = JNIEnv.GetMethodID (class_ref, "getSelectedDate", "()Lcom/dorberel/materialcalendarview/CalendarDay;");
				try {
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.CalendarDay> (JNIEnv.CallObjectMethod  (Handle, id_getSelectedDate), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.CalendarDay> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSelectedDate", "()Lcom/dorberel/materialcalendarview/CalendarDay;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='setSelectedDate' and count(parameter)=1 and parameter[1][@type='com.dorberel.materialcalendarview.CalendarDay']]"
			[global::Android.Runtime.Register("setSelectedDate", "(Lcom/dorberel/materialcalendarview/CalendarDay;)V", "GetSetSelectedDate_Lcom_dorberel_materialcalendarview_CalendarDay_Handler")]
			set {
				if (id_setSelectedDate_Lcom_dorberel_materialcalendarview_CalendarDay_ == IntPtr.Zero)
					id_setSelectedDate_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNIEnv.GetMethodID (class_ref, "setSelectedDate", "(Lcom/dorberel/materialcalendarview/CalendarDay;)V");
				try {
					JValue* __args = stackalloc JValue [1];
					// The CalendarDay is passed by its JNI handle through JValue, so the Java
					// setter receives the Java object that backs the managed value.
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setSelectedDate_Lcom_dorberel_materialcalendarview_CalendarDay_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSelectedDate", "(Lcom/dorberel/materialcalendarview/CalendarDay;)V"), __args);
				} finally {
				}
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Connector for getSelectedDates, whose JNI signature returns a java.util.List.
		/// </summary>
		static Delegate GetGetSelectedDatesHandler ()
		{
			if (cb_getSelectedDates == null)
				cb_getSelectedDates = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSelectedDates);
			return cb_getSelectedDates;
		}

		/// <summary>
		/// JavaList&lt;CalendarDay&gt;.ToLocalJniHandle turns the IList&lt;CalendarDay&gt; returned
		/// by SelectedDates into a local java.util.List reference for Java.
		/// </summary>
		static IntPtr n_GetSelectedDates (IntPtr jnienv, IntPtr native__this)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::MaterialCalendarLibrary.CalendarDay>.ToLocalJniHandle (__this.SelectedDates);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Read-only list of CalendarDay, exposed through the generic IList interface. Each read
		/// makes a new JNI call and builds a new wrapper.
		/// </summary>
		public virtual global::System.Collections.Generic.IList<global::MaterialCalendarLibrary.CalendarDay> SelectedDates {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='getSelectedDates' and count(parameter)=0]"
            [global::Android.Runtime.Register("getSelectedDates", "()Ljava/util/List;", "GetGetSelectedDatesHandler")]
			get {
				if (id_getSelectedDates == IntPtr.Zero)
					id_getSelectedDates = JNIEnv.GetMethodID (class_ref, "getSelectedDates", "()Ljava/util/List;");
				try {
					// FromJniHandle takes ownership of the returned local reference via
					// TransferLocalRef and presents the Java list as an IList of CalendarDay.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::MaterialCalendarLibrary.CalendarDay>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSelectedDates), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::MaterialCalendarLibrary.CalendarDay>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSelectedDates", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		#pragma warning disable 0169
		static Delegate GetGetSelectionColorHandler ()
		{
			if (cb_getSelectionColor == null)
				cb_getSelectionColor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, Int32>) n_GetSelectionColor);
			return cb_getSelectionColor;
		}

		/// <summary>
		/// Returns the managed peer's SelectionColor, letting a subclass override supply the int
		/// Java reads.
		/// </summary>
		static Int32 n_GetSelectionColor (IntPtr jnienv, IntPtr native__this)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SelectionColor;
		}
		#pragma warning restore 0169

		#pragma warning disable 0169
		static Delegate GetSetSelectionColor_IHandler ()
		{
			if (cb_setSelectionColor_I == null)
				cb_setSelectionColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, Int32>) n_SetSelectionColor_I);
			return cb_setSelectionColor_I;
		}

		/// <summary>
		/// Assigns Java's int to SelectionColor on the managed peer so an overriding setter runs.
		/// </summary>
		static void n_SetSelectionColor_I (IntPtr jnienv, IntPtr native__this, Int32 p0)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SelectionColor = p0;
		}
		#pragma warning restore 0169

		/// <summary>
		/// The int crosses JNI unchanged in both directions. No conversion or range check happens
		/// on the C# side, so which values are accepted is up to the Java setter.
		/// </summary>
		public virtual unsafe int SelectionColor {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='getSelectionColor' and count(parameter)=0]"
            [global::Android.Runtime.Register("getSelectionColor", "()I", "GetGetSelectionColorHandler")]
			get {
				if (id_getSelectionColor == IntPtr.Zero)
					id_getSelectionColor = JNIEnv.GetMethodID (class_ref, "getSelectionColor", "()I");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getSelectionColor);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSelectionColor", "()I"));
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='setSelectionColor' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register("setSelectionColor", "(I)V", "GetSetSelectionColor_IHandler")]
			set {
				if (id_setSelectionColor_I == IntPtr.Zero)
					id_setSelectionColor_I = JNIEnv.GetMethodID (class_ref, "setSelectionColor", "(I)V");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setSelectionColor_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSelectionColor", "(I)V"), __args);
				} finally {
				}
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Connector for getSelectionMode, cached in cb_getSelectionMode.
		/// </summary>
		static Delegate GetGetSelectionModeHandler ()
		{
			if (cb_getSelectionMode == null)
				cb_getSelectionMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, Int32>) n_GetSelectionMode);
			return cb_getSelectionMode;
		}

		/// <summary>
		/// Reads SelectionMode on the managed peer for Java's getSelectionMode call.
		/// </summary>
		static Int32 n_GetSelectionMode (IntPtr jnienv, IntPtr native__this)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SelectionMode;
		}
		#pragma warning restore 0169

		#pragma warning disable 0169
		static Delegate GetSetSelectionMode_IHandler ()
		{
			if (cb_setSelectionMode_I == null)
				cb_setSelectionMode_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, Int32>) n_SetSelectionMode_I);
			return cb_setSelectionMode_I;
		}

		/// <summary>
		/// Passes Java's int through unchanged to the managed SelectionMode setter.
		/// </summary>
		static void n_SetSelectionMode_I (IntPtr jnienv, IntPtr native__this, Int32 p0)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SelectionMode = p0;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Plain int property bound to getSelectionMode and setSelectionMode. The C# side does not
		/// validate the value, so any int that is set is forwarded as is to Java.
		/// </summary>
		public virtual unsafe int SelectionMode {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='getSelectionMode' and count(parameter)=0]"
            [global::Android.Runtime.Register("getSelectionMode", "()I", "GetGetSelectionModeHandler")]
			get {
				if (id_getSelectionMode == IntPtr.Zero)
					id_getSelectionMode = JNIEnv.GetMethodID (class_ref, "getSelectionMode", "()I");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getSelectionMode);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSelectionMode", "()I"));
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='setSelectionMode' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register("setSelectionMode", "(I)V", "GetSetSelectionMode_IHandler")]
			set {
				if (id_setSelectionMode_I == IntPtr.Zero)
					id_setSelectionMode_I = JNIEnv.GetMethodID (class_ref, "setSelectionMode", "(I)V");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setSelectionMode_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSelectionMode", "(I)V"), __args);
				} finally {
				}
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Connector for getShowOtherDates, cached in cb_getShowOtherDates.
		/// </summary>
		static Delegate GetGetShowOtherDatesHandler ()
		{
			if (cb_getShowOtherDates == null)
				cb_getShowOtherDates = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, Int32>) n_GetShowOtherDates);
			return cb_getShowOtherDates;
		}

		/// <summary>
		/// Reads ShowOtherDates on the managed peer so a subclass override answers Java.
		/// </summary>
		static Int32 n_GetShowOtherDates (IntPtr jnienv, IntPtr native__this)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ShowOtherDates;
		}
		#pragma warning restore 0169

		#pragma warning disable 0169
		static Delegate GetSetShowOtherDates_IHandler ()
		{
			if (cb_setShowOtherDates_I == null)
				cb_setShowOtherDates_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, Int32>) n_SetShowOtherDates_I);
			return cb_setShowOtherDates_I;
		}

		/// <summary>
		/// Forwards Java's int to the managed ShowOtherDates setter without interpreting it.
		/// </summary>
		static void n_SetShowOtherDates_I (IntPtr jnienv, IntPtr native__this, Int32 p0)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowOtherDates = p0;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Int property bound to getShowOtherDates and setShowOtherDates. The C# side passes the
		/// int through untouched, so its meaning rests with the Java class.
		/// </summary>
		public virtual unsafe int ShowOtherDates {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='getShowOtherDates' and count(parameter)=0]"
            [global::Android.Runtime.Register("getShowOtherDates", "()I", "GetGetShowOtherDatesHandler")]
			get {
				if (id_getShowOtherDates == IntPtr.Zero)
					id_getShowOtherDates = JNIEnv.GetMethodID (class_ref, "getShowOtherDates", "()I");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getShowOtherDates);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getShowOtherDates", "()I"));
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='setShowOtherDates' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register("setShowOtherDates", "(I)V", "GetSetShowOtherDates_IHandler")]
			set {
				if (id_setShowOtherDates_I == IntPtr.Zero)
					id_setShowOtherDates_I = JNIEnv.GetMethodID (class_ref, "setShowOtherDates", "(I)V");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setShowOtherDates_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setShowOtherDates", "(I)V"), __args);
				} finally {
				}
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Connector for getTileHeight, built on first use and cached in cb_getTileHeight like the
		/// others.
		/// </summary>
		static Delegate GetGetTileHeightHandler ()
		{
			if (cb_getTileHeight == null)
				cb_getTileHeight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, Int32>) n_GetTileHeight);
			return cb_getTileHeight;
		}

		/// <summary>
		/// Reads TileHeight from the managed peer and returns it to Java as the JNI int result, so
		/// an override of TileHeight decides what Java sees.
		/// </summary>
		static Int32 n_GetTileHeight (IntPtr jnienv, IntPtr native__this)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TileHeight;
		}
		#pragma warning restore 0169
	}
}
