/*
 * Forwards a calendar view's tile sizes, title animation orientation, top bar visibility,
 * decorator registration, navigation checks, selection clearing and date or month dispatch from
 * managed code to the Java object behind Handle through JNI. Each managed member looks up its Java
 * method ID on first use, caches it in a static field, puts any arguments into a stack-allocated
 * JValue array, and chooses a virtual or non-virtual JNI call depending on whether the instance is
 * a managed subclass. The reverse path starts at the static Get…Handler methods named in the
 * Register attributes. Each one builds and caches a delegate to an n_ method. That method finds
 * the managed peer from the Java this handle and calls the virtual managed member, so managed
 * overrides run when Java invokes these methods. Array and collection arguments become JNI
 * references before the call, and arrays are copied back afterward.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Android.Runtime;

namespace MaterialCalendarLibrary {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']"
	public partial class MaterialCalendarView : global::Android.Views.ViewGroup {

		/// <summary>
		/// JNI method ID for getTileHeight, looked up against class_ref on first use; IntPtr.Zero
		/// means the lookup has not happened yet. The field is static, so one lookup serves every
		/// instance.
		/// </summary>
		static IntPtr id_getTileHeight;
		/// <summary>
		/// Lazy cache for the setter's ID; the _I suffix follows the (I)V signature, which takes
		/// one int and returns nothing.
		/// </summary>
		static IntPtr id_setTileHeight_I;
		/// <summary>
		/// Keeps no managed state. Every read and write is a JNI round trip to the Java object
		/// behind Handle, so the value is whatever the Java side stores or computes.
		/// </summary>
		public virtual unsafe int TileHeight {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='getTileHeight' and count(parameter)=0]"
			[Register ("getTileHeight", "()I", "GetGetTileHeightHandler")]
			get {
				if (id_getTileHeight == IntPtr.Zero)
					id_getTileHeight = JNIEnv.GetMethodID (class_ref, "getTileHeight", "()I");
				try {

					// A plain instance takes the virtual call with the cached ID. In a managed
					// subclass the Java override calls back through n_ into the managed override,
					// so a base call from there would loop. The non-virtual call on ThresholdClass
					// runs the Java base implementation directly. That branch looks up its ID on
					// every call instead of caching it.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getTileHeight);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTileHeight", "()I"));
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='setTileHeight' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setTileHeight", "(I)V", "GetSetTileHeight_IHandler")]
			set {
				// Resolves the (I)V ID once: one int parameter, void result.
				if (id_setTileHeight_I == IntPtr.Zero)
					id_setTileHeight_I = JNIEnv.GetMethodID (class_ref, "setTileHeight", "(I)V");
				try {
					// One JValue slot per Java parameter, allocated on the stack so nothing needs
					// freeing. The pointer is valid only until the setter returns, which is after
					// the synchronous JNI call has finished with it.
					JValue* __args = stackalloc JValue [1];
					// JValue(int) stores the value as a Java int, so the number reaches Java
					// unchanged.
					__args [0] = new JValue (value);
					// Same dispatch choice as the getter: a virtual call for a plain instance, or
					// a non-virtual call on ThresholdClass for a managed subclass, so the write is
					// not sent back into a managed override.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setTileHeight_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTileHeight", "(I)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached ID for getTileSize, filled on first read in the same way as the tile height pair.
		/// </summary>
		static IntPtr id_getTileSize;
		/// <summary>
		/// Cached ID for setTileSize, filled on first write.
		/// </summary>
		static IntPtr id_setTileSize_I;
		/// <summary>
		/// Another pass-through int. Reads and writes go straight to the Java getTileSize and
		/// setTileSize; nothing here ties its value to TileWidth or TileHeight.
		/// </summary>
		public virtual unsafe int TileSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='getTileSize' and count(parameter)=0]"
			[Register ("getTileSize", "()I", "GetGetTileSizeHandler")]
			get {
				if (id_getTileSize == IntPtr.Zero)
					id_getTileSize = JNIEnv.GetMethodID (class_ref, "getTileSize", "()I");
				try {

					// Virtual call for a plain instance, non-virtual call on ThresholdClass for a
					// managed subclass, as in TileHeight.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getTileSize);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTileSize", "()I"));
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='setTileSize' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setTileSize", "(I)V", "GetSetTileSize_IHandler")]
			set {
				// Lazy (I)V lookup for the setter.
				if (id_setTileSize_I == IntPtr.Zero)
					id_setTileSize_I = JNIEnv.GetMethodID (class_ref, "setTileSize", "(I)V");
				try {
					// A single stack slot holds the int argument for the call.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					// The same dispatch split as the getter keeps a managed override from being
					// re-entered.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setTileSize_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTileSize", "(I)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached getTileWidth ID, zero until the first read.
		/// </summary>
		static IntPtr id_getTileWidth;
		/// <summary>
		/// Cached setTileWidth ID, zero until the first write.
		/// </summary>
		static IntPtr id_setTileWidth_I;
		/// <summary>
		/// Pass-through int mapped to the Java getTileWidth and setTileWidth, with no managed copy
		/// of the value.
		/// </summary>
		public virtual unsafe int TileWidth {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='getTileWidth' and count(parameter)=0]"
			[Register ("getTileWidth", "()I", "GetGetTileWidthHandler")]
			get {
				if (id_getTileWidth == IntPtr.Zero)
					id_getTileWidth = JNIEnv.GetMethodID (class_ref, "getTileWidth", "()I");
				try {

					// Dispatch split as in TileHeight: virtual for plain instances, non-virtual on
					// ThresholdClass for managed subclasses.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getTileWidth);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTileWidth", "()I"));
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='setTileWidth' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setTileWidth", "(I)V", "GetSetTileWidth_IHandler")]
			set {
				// Resolved once with the (I)V signature.
				if (id_setTileWidth_I == IntPtr.Zero)
					id_setTileWidth_I = JNIEnv.GetMethodID (class_ref, "setTileWidth", "(I)V");
				try {
					// Stack-allocated argument slot, valid for the duration of this call only.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					// Same virtual or non-virtual choice as the getter.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setTileWidth_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTileWidth", "(I)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached ID for getTitleAnimationOrientation.
		/// </summary>
		static IntPtr id_getTitleAnimationOrientation;
		/// <summary>
		/// Cached ID for setTitleAnimationOrientation.
		/// </summary>
		static IntPtr id_setTitleAnimationOrientation_I;
		/// <summary>
		/// The int is passed through as an opaque code. No range check is made here, and the Java
		/// setter receives any int exactly as given.
		/// </summary>
		public virtual unsafe int TitleAnimationOrientation {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='getTitleAnimationOrientation' and count(parameter)=0]"
			[Register ("getTitleAnimationOrientation", "()I", "GetGetTitleAnimationOrientationHandler")]
			get {
				// First read resolves the ()I ID; later reads reuse it.
				if (id_getTitleAnimationOrientation == IntPtr.Zero)
					id_getTitleAnimationOrientation = JNIEnv.GetMethodID (class_ref, "getTitleAnimationOrientation", "()I");
				try {

					// Virtual or non-virtual dispatch, chosen as in TileHeight.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getTitleAnimationOrientation);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTitleAnimationOrientation", "()I"));
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='setTitleAnimationOrientation' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setTitleAnimationOrientation", "(I)V", "GetSetTitleAnimationOrientation_IHandler")]
			set {
				// First write resolves the (I)V ID.
				if (id_setTitleAnimationOrientation_I == IntPtr.Zero)
					id_setTitleAnimationOrientation_I = JNIEnv.GetMethodID (class_ref, "setTitleAnimationOrientation", "(I)V");
				try {
					// One JValue slot carries the orientation code.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					// The non-virtual branch keeps a managed override of this setter from being
					// re-entered.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setTitleAnimationOrientation_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTitleAnimationOrientation", "(I)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached ID for getTopbarVisible.
		/// </summary>
		static IntPtr id_getTopbarVisible;
		/// <summary>
		/// Cached ID for setTopbarVisible; the _Z suffix marks the Java boolean parameter.
		/// </summary>
		static IntPtr id_setTopbarVisible_Z;
		/// <summary>
		/// Boolean pass-through to the Java top bar visibility getter and setter.
		/// </summary>
		public virtual unsafe bool TopbarVisible {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='getTopbarVisible' and count(parameter)=0]"
			[Register ("getTopbarVisible", "()Z", "GetGetTopbarVisibleHandler")]
			get {
				// The ()Z signature takes no arguments and returns a Java boolean, which
				// CallBooleanMethod turns into a managed bool.
				if (id_getTopbarVisible == IntPtr.Zero)
					id_getTopbarVisible = JNIEnv.GetMethodID (class_ref, "getTopbarVisible", "()Z");
				try {

					// Same dispatch split, using the boolean variants of the call methods.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_getTopbarVisible);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTopbarVisible", "()Z"));
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='setTopbarVisible' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setTopbarVisible", "(Z)V", "GetSetTopbarVisible_ZHandler")]
			set {
				// Resolves the (Z)V ID once.
				if (id_setTopbarVisible_Z == IntPtr.Zero)
					id_setTopbarVisible_Z = JNIEnv.GetMethodID (class_ref, "setTopbarVisible", "(Z)V");
				try {
					JValue* __args = stackalloc JValue [1];
					// JValue(bool) stores a Java boolean, which matches the (Z)V signature.
					__args [0] = new JValue (value);
					// Virtual call for a plain instance, non-virtual call on ThresholdClass for a
					// managed subclass.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setTopbarVisible_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTopbarVisible", "(Z)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached connector delegate for Java-to-managed calls to setTileHeight; it stays null
		/// until the handler first runs.
		/// </summary>
		static Delegate cb_setTileHeight_I;
#pragma warning disable 0169
		/// <summary>
		/// Named in the setter's Register attribute. The runtime calls it to get the delegate it
		/// binds as the native implementation for a managed subclass, and creating the delegate
		/// once means every binding shares it.
		/// </summary>
		static Delegate GetSetTileHeight_IHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps n_SetTileHeight_I so that a managed exception
			// is caught at the native boundary and does not unwind through Java frames.
			if (cb_setTileHeight_I == null)
				cb_setTileHeight_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetTileHeight_I);
			return cb_setTileHeight_I;
		}

		/// <summary>
		/// Entry point from Java. jnienv and native__this come from JNI, and p0 is the int
		/// argument.
		/// </summary>
		static void n_SetTileHeight_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// Finds the managed peer for the Java this. DoNotTransfer leaves the JNI reference
			// owned by the caller, so it is neither freed nor kept here.
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Assigns through the virtual property, so a managed override of the TileHeight setter
			// receives the call.
			__this.TileHeight = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Connector delegate cache for getTileSize calls that start in Java.
		/// </summary>
		static Delegate cb_getTileSize;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate on first request and returns the cached one after that.
		/// </summary>
		static Delegate GetGetTileSizeHandler ()
		{
			if (cb_getTileSize == null)
				cb_getTileSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetTileSize);
			return cb_getTileSize;
		}

		/// <summary>
		/// Called from Java when a managed subclass's getTileSize runs.
		/// </summary>
		static int n_GetTileSize (IntPtr jnienv, IntPtr native__this)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The virtual read reaches any managed override, and the int goes back to Java as the
			// method's result.
			return __this.TileSize;
		}
#pragma warning restore 0169

		/// <summary>
		/// Connector delegate cache for setTileSize.
		/// </summary>
		static Delegate cb_setTileSize_I;
#pragma warning disable 0169
		static Delegate GetSetTileSize_IHandler ()
		{
			if (cb_setTileSize_I == null)
				cb_setTileSize_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetTileSize_I);
			return cb_setTileSize_I;
		}

		/// <summary>
		/// Java-side setTileSize calls land here with the new int in p0.
		/// </summary>
		static void n_SetTileSize_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A managed override of the TileSize setter sees the value here.
			__this.TileSize = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Connector delegate cache for getTileWidth.
		/// </summary>
		static Delegate cb_getTileWidth;
#pragma warning disable 0169
		static Delegate GetGetTileWidthHandler ()
		{
			if (cb_getTileWidth == null)
				cb_getTileWidth = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetTileWidth);
			return cb_getTileWidth;
		}

		/// <summary>
		/// Resolves the managed peer and returns its TileWidth to Java.
		/// </summary>
		static int n_GetTileWidth (IntPtr jnienv, IntPtr native__this)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TileWidth;
		}
#pragma warning restore 0169

		/// <summary>
		/// Connector delegate cache for setTileWidth.
		/// </summary>
		static Delegate cb_setTileWidth_I;
#pragma warning disable 0169
		static Delegate GetSetTileWidth_IHandler ()
		{
			if (cb_setTileWidth_I == null)
				cb_setTileWidth_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetTileWidth_I);
			return cb_setTileWidth_I;
		}

		/// <summary>
		/// Forwards a Java-side setTileWidth into the managed property.
		/// </summary>
		static void n_SetTileWidth_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.TileWidth = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Connector delegate cache for getTitleAnimationOrientation.
		/// </summary>
		static Delegate cb_getTitleAnimationOrientation;
#pragma warning disable 0169
		static Delegate GetGetTitleAnimationOrientationHandler ()
		{
			if (cb_getTitleAnimationOrientation == null)
				cb_getTitleAnimationOrientation = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetTitleAnimationOrientation);
			return cb_getTitleAnimationOrientation;
		}

		/// <summary>
		/// Returns the managed, possibly overridden, orientation code to Java.
		/// </summary>
		static int n_GetTitleAnimationOrientation (IntPtr jnienv, IntPtr native__this)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TitleAnimationOrientation;
		}
#pragma warning restore 0169

		/// <summary>
		/// Connector delegate cache for setTitleAnimationOrientation.
		/// </summary>
		static Delegate cb_setTitleAnimationOrientation_I;
#pragma warning disable 0169
		static Delegate GetSetTitleAnimationOrientation_IHandler ()
		{
			if (cb_setTitleAnimationOrientation_I == null)
				cb_setTitleAnimationOrientation_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetTitleAnimationOrientation_I);
			return cb_setTitleAnimationOrientation_I;
		}

		/// <summary>
		/// Passes the Java caller's int unchanged into the managed setter.
		/// </summary>
		static void n_SetTitleAnimationOrientation_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.TitleAnimationOrientation = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Connector delegate cache for getTopbarVisible; Func with a bool result matches the ()Z
		/// signature.
		/// </summary>
		static Delegate cb_getTopbarVisible;
#pragma warning disable 0169
		static Delegate GetGetTopbarVisibleHandler ()
		{
			if (cb_getTopbarVisible == null)
				cb_getTopbarVisible = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetTopbarVisible);
			return cb_getTopbarVisible;
		}

		/// <summary>
		/// A managed bool return is handed back to Java as a boolean.
		/// </summary>
		static bool n_GetTopbarVisible (IntPtr jnienv, IntPtr native__this)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TopbarVisible;
		}
#pragma warning restore 0169

		/// <summary>
		/// Connector delegate cache for setTopbarVisible.
		/// </summary>
		static Delegate cb_setTopbarVisible_Z;
#pragma warning disable 0169
		static Delegate GetSetTopbarVisible_ZHandler ()
		{
			if (cb_setTopbarVisible_Z == null)
				cb_setTopbarVisible_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetTopbarVisible_Z);
			return cb_setTopbarVisible_Z;
		}

		/// <summary>
		/// p0 arrives already converted from the Java boolean.
		/// </summary>
		static void n_SetTopbarVisible_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.TopbarVisible = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Connector delegate cache for addDecorator calls that start in Java.
		/// </summary>
		static Delegate cb_addDecorator_Lcom_dorberel_materialcalendarview_DayViewDecorator_;
#pragma warning disable 0169
		static Delegate GetAddDecorator_Lcom_dorberel_materialcalendarview_DayViewDecorator_Handler ()
		{
			if (cb_addDecorator_Lcom_dorberel_materialcalendarview_DayViewDecorator_ == null)
				cb_addDecorator_Lcom_dorberel_materialcalendarview_DayViewDecorator_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddDecorator_Lcom_dorberel_materialcalendarview_DayViewDecorator_);
			return cb_addDecorator_Lcom_dorberel_materialcalendarview_DayViewDecorator_;
		}

		/// <summary>
		/// native_p0 is a JNI reference to the decorator object passed by the Java caller.
		/// </summary>
		static void n_AddDecorator_Lcom_dorberel_materialcalendarview_DayViewDecorator_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the decorator argument as an IDayViewDecorator without taking ownership of its
			// reference.
			global::MaterialCalendarLibrary.IDayViewDecorator p0 = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.IDayViewDecorator> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual AddDecorator, so a managed override receives decorators added from
			// Java.
			__this.AddDecorator (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='addDecorator' and count(parameter)=1 and parameter[1][@type='com.dorberel.materialcalendarview.DayViewDecorator']]"
		[Register ("addDecorator", "(Lcom/dorberel/materialcalendarview/DayViewDecorator;)V", "GetAddDecorator_Lcom_dorberel_materialcalendarview_DayViewDecorator_Handler")]
		public virtual unsafe void AddDecorator (global::MaterialCalendarLibrary.IDayViewDecorator p0)
		{
			// Resolves the ID once, using the single-decorator signature.
			if (id_addDecorator_Lcom_dorberel_materialcalendarview_DayViewDecorator_ == IntPtr.Zero)
				id_addDecorator_Lcom_dorberel_materialcalendarview_DayViewDecorator_ = JNIEnv.GetMethodID (class_ref, "addDecorator", "(Lcom/dorberel/materialcalendarview/DayViewDecorator;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// The JValue built from the decorator carries its Java object reference into the
				// call.
				__args [0] = new JValue (p0);
				// Virtual or non-virtual dispatch, chosen by comparing the runtime type with
				// ThresholdType.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_addDecorator_Lcom_dorberel_materialcalendarview_DayViewDecorator_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addDecorator", "(Lcom/dorberel/materialcalendarview/DayViewDecorator;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Connector delegate cache for the array overload of addDecorators.
		/// </summary>
		static Delegate cb_addDecorators_arrayLcom_dorberel_materialcalendarview_DayViewDecorator_;
#pragma warning disable 0169
		static Delegate GetAddDecorators_arrayLcom_dorberel_materialcalendarview_DayViewDecorator_Handler ()
		{
			if (cb_addDecorators_arrayLcom_dorberel_materialcalendarview_DayViewDecorator_ == null)
				cb_addDecorators_arrayLcom_dorberel_materialcalendarview_DayViewDecorator_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddDecorators_arrayLcom_dorberel_materialcalendarview_DayViewDecorator_);
			return cb_addDecorators_arrayLcom_dorberel_materialcalendarview_DayViewDecorator_;
		}

		/// <summary>
		/// native_p0 is a Java array of decorators passed from Java.
		/// </summary>
		static void n_AddDecorators_arrayLcom_dorberel_materialcalendarview_DayViewDecorator_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.GetArray builds a managed IDayViewDecorator array from the Java array's
			// elements.
			global::MaterialCalendarLibrary.IDayViewDecorator[] p0 = (global::MaterialCalendarLibrary.IDayViewDecorator[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (global::MaterialCalendarLibrary.IDayViewDecorator));
			__this.AddDecorators (p0);
			// After the managed call, the array's contents are written back into the Java array,
			// so element changes made by an override are visible to the Java caller. A null array
			// skips the copy.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='addDecorators' and count(parameter)=1 and parameter[1][@type='com.dorberel.materialcalendarview.DayViewDecorator...']]"
		[Register ("addDecorators", "([Lcom/dorberel/materialcalendarview/DayViewDecorator;)V", "GetAddDecorators_arrayLcom_dorberel_materialcalendarview_DayViewDecorator_Handler")]
		public virtual unsafe void AddDecorators (params global::MaterialCalendarLibrary.IDayViewDecorator[] p0)
		{
			// Resolves the array-signature ID once; the leading [ in the signature marks an array
			// parameter.
			if (id_addDecorators_arrayLcom_dorberel_materialcalendarview_DayViewDecorator_ == IntPtr.Zero)
				id_addDecorators_arrayLcom_dorberel_materialcalendarview_DayViewDecorator_ = JNIEnv.GetMethodID (class_ref, "addDecorators", "([Lcom/dorberel/materialcalendarview/DayViewDecorator;)V");
			// NewArray creates a Java array holding the decorators' references as a local
			// reference that this method owns. For example, AddDecorators(a, b) produces p0 of
			// length 2 and a two-element Java array.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				// The array's reference is the call's only argument.
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_addDecorators_arrayLcom_dorberel_materialcalendarview_DayViewDecorator_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addDecorators", "([Lcom/dorberel/materialcalendarview/DayViewDecorator;)V"), __args);
			} finally {
				// Runs in finally, so it also runs when the Java call throws. Elements the Java
				// side left in the array are copied back into p0, and then the local reference is
				// released. A null p0 skips both steps; a call with no arguments passes an empty,
				// non-null array, so both steps still run.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Connector delegate cache for the Collection overload of addDecorators.
		/// </summary>
		static Delegate cb_addDecorators_Ljava_util_Collection_;
#pragma warning disable 0169
		static Delegate GetAddDecorators_Ljava_util_Collection_Handler ()
		{
			if (cb_addDecorators_Ljava_util_Collection_ == null)
				cb_addDecorators_Ljava_util_Collection_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddDecorators_Ljava_util_Collection_);
			return cb_addDecorators_Ljava_util_Collection_;
		}

		/// <summary>
		/// native_p0 is a java.util.Collection reference passed from Java.
		/// </summary>
		static void n_AddDecorators_Ljava_util_Collection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// FromJniHandle wraps the Java collection as an ICollection of decorators without
			// taking ownership of the reference.
			global::System.Collections.Generic.ICollection<global::MaterialCalendarLibrary.IDayViewDecorator> p0 = global::Android.Runtime.JavaCollection<global::MaterialCalendarLibrary.IDayViewDecorator>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			// Overload resolution picks the ICollection overload here, so a managed override of
			// that overload is called.
			__this.AddDecorators (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='addDecorators' and count(parameter)=1 and parameter[1][@type='java.util.Collection&lt;com.dorberel.materialcalendarview.DayViewDecorator&gt;']]"
		[Register ("addDecorators", "(Ljava/util/Collection;)V", "GetAddDecorators_Ljava_util_Collection_Handler")]
		public virtual unsafe void AddDecorators (global::System.Collections.Generic.ICollection<global::MaterialCalendarLibrary.IDayViewDecorator> p0)
		{
			// Resolves the (Ljava/util/Collection;)V ID once.
			if (id_addDecorators_Ljava_util_Collection_ == IntPtr.Zero)
				id_addDecorators_Ljava_util_Collection_ = JNIEnv.GetMethodID (class_ref, "addDecorators", "(Ljava/util/Collection;)V");
			// ToLocalJniHandle gives a local JNI reference to a Java collection with p0's
			// elements, and this method owns that reference. An IDayViewDecorator[] argument binds
			// to the params overload instead, because its parameter type matches exactly; a List
			// of decorators comes here.
			IntPtr native_p0 = global::Android.Runtime.JavaCollection<global::MaterialCalendarLibrary.IDayViewDecorator>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_addDecorators_Ljava_util_Collection_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addDecorators", "(Ljava/util/Collection;)V"), __args);
			} finally {
				// Frees the local collection reference whether or not the call throws. Unlike the
				// array overload, nothing is copied back into p0.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Connector delegate cache for allowClickDaysOutsideCurrentMonth.
		/// </summary>
		static Delegate cb_allowClickDaysOutsideCurrentMonth;
#pragma warning disable 0169
		static Delegate GetAllowClickDaysOutsideCurrentMonthHandler ()
		{
			if (cb_allowClickDaysOutsideCurrentMonth == null)
				cb_allowClickDaysOutsideCurrentMonth = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_AllowClickDaysOutsideCurrentMonth);
			return cb_allowClickDaysOutsideCurrentMonth;
		}

		/// <summary>
		/// Returns the managed, possibly overridden, answer to the Java caller.
		/// </summary>
		static bool n_AllowClickDaysOutsideCurrentMonth (IntPtr jnienv, IntPtr native__this)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AllowClickDaysOutsideCurrentMonth ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='allowClickDaysOutsideCurrentMonth' and count(parameter)=0]"
		[Register ("allowClickDaysOutsideCurrentMonth", "()Z", "GetAllowClickDaysOutsideCurrentMonthHandler")]
		public virtual bool AllowClickDaysOutsideCurrentMonth ()
		{
			// Resolves the ()Z ID once; the method takes no arguments and returns a boolean.
			if (id_allowClickDaysOutsideCurrentMonth == IntPtr.Zero)
				id_allowClickDaysOutsideCurrentMonth = JNIEnv.GetMethodID (class_ref, "allowClickDaysOutsideCurrentMonth", "()Z");
			try {

				// With no arguments there is no JValue array, and only the virtual or non-virtual
				// choice remains.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_allowClickDaysOutsideCurrentMonth);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "allowClickDaysOutsideCurrentMonth", "()Z"));
			} finally {
			}
		}

		/// <summary>
		/// Connector delegate cache for canGoBack.
		/// </summary>
		static Delegate cb_canGoBack;
#pragma warning disable 0169
		static Delegate GetCanGoBackHandler ()
		{
			if (cb_canGoBack == null)
				cb_canGoBack = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_CanGoBack);
			return cb_canGoBack;
		}

		/// <summary>
		/// Lets a managed override of CanGoBack answer calls made from Java.
		/// </summary>
		static bool n_CanGoBack (IntPtr jnienv, IntPtr native__this)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CanGoBack ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='canGoBack' and count(parameter)=0]"
		[Register ("canGoBack", "()Z", "GetCanGoBackHandler")]
		public virtual bool CanGoBack ()
		{
			// Resolves the ()Z ID once.
			if (id_canGoBack == IntPtr.Zero)
				id_canGoBack = JNIEnv.GetMethodID (class_ref, "canGoBack", "()Z");
			try {

				// The boolean result comes straight from the Java method; nothing is computed on
				// the managed side.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_canGoBack);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "canGoBack", "()Z"));
			} finally {
			}
		}

		/// <summary>
		/// Connector delegate cache for canGoForward.
		/// </summary>
		static Delegate cb_canGoForward;
#pragma warning disable 0169
		static Delegate GetCanGoForwardHandler ()
		{
			if (cb_canGoForward == null)
				cb_canGoForward = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_CanGoForward);
			return cb_canGoForward;
		}

		/// <summary>
		/// Lets a managed override of CanGoForward answer calls made from Java.
		/// </summary>
		static bool n_CanGoForward (IntPtr jnienv, IntPtr native__this)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CanGoForward ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='canGoForward' and count(parameter)=0]"
		[Register ("canGoForward", "()Z", "GetCanGoForwardHandler")]
		public virtual bool CanGoForward ()
		{
			// Resolves the ()Z ID once.
			if (id_canGoForward == IntPtr.Zero)
				id_canGoForward = JNIEnv.GetMethodID (class_ref, "canGoForward", "()Z");
			try {

				// Same dispatch split, which keeps a managed override from calling itself through
				// base.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_canGoForward);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "canGoForward", "()Z"));
			} finally {
			}
		}

		/// <summary>
		/// Connector delegate cache for clearSelection; Action with two IntPtr parameters matches
		/// the argument-free, void signature.
		/// </summary>
		static Delegate cb_clearSelection;
#pragma warning disable 0169
		static Delegate GetClearSelectionHandler ()
		{
			if (cb_clearSelection == null)
				cb_clearSelection = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearSelection);
			return cb_clearSelection;
		}

		/// <summary>
		/// Forwards a Java-side clearSelection to the managed method.
		/// </summary>
		static void n_ClearSelection (IntPtr jnienv, IntPtr native__this)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearSelection ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='clearSelection' and count(parameter)=0]"
		[Register ("clearSelection", "()V", "GetClearSelectionHandler")]
		public virtual void ClearSelection ()
		{
			// Resolves the ()V ID once.
			if (id_clearSelection == IntPtr.Zero)
				id_clearSelection = JNIEnv.GetMethodID (class_ref, "clearSelection", "()V");
			try {

				// No arguments and a void result, so the call passes only the handle and the
				// method ID.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_clearSelection);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clearSelection", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Connector delegate cache for dispatchOnDateSelected, which takes a CalendarDay and a
		/// boolean.
		/// </summary>
		static Delegate cb_dispatchOnDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_Z;
#pragma warning disable 0169
		static Delegate GetDispatchOnDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_ZHandler ()
		{
			if (cb_dispatchOnDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_Z == null)
				cb_dispatchOnDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_DispatchOnDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_Z);
			return cb_dispatchOnDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_Z;
		}

		/// <summary>
		/// native_p0 is the CalendarDay reference, and p1 is the boolean already converted from
		/// JNI.
		/// </summary>
		static void n_DispatchOnDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the CalendarDay argument without taking ownership of its reference.
			global::MaterialCalendarLibrary.CalendarDay p0 = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.CalendarDay> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Calls the protected virtual method, so a managed subclass that overrides
			// DispatchOnDateSelected receives selections dispatched from Java.
			__this.DispatchOnDateSelected (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']/method[@name='dispatchOnDateSelected' and count(parameter)=2 and parameter[1][@type='com.dorberel.materialcalendarview.CalendarDay'] and parameter[2][@type='boolean']]"
		[Register ("dispatchOnDateSelected", "(Lcom/dorberel/materialcalendarview/CalendarDay;Z)V", "GetDispatchOnDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_ZHandler")]
		protected virtual unsafe void DispatchOnDateSelected (global::MaterialCalendarLibrary.CalendarDay p0, bool p1)
		{
			// Resolves the two-parameter ID once; the signature lists CalendarDay and then Z.
			if (id_dispatchOnDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_Z == IntPtr.Zero)
				id_dispatchOnDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_Z = JNIEnv.GetMethodID (class_ref, "dispatchOnDateSelected", "(Lcom/dorberel/materialcalendarview/CalendarDay;Z)V");
			try {
				// Two slots in Java parameter order: the CalendarDay reference first, then the
				// boolean. Swapping them would not match the signature.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// Virtual for a plain instance, non-virtual on ThresholdClass for a managed
				// subclass, as for the other members.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_dispatchOnDateSelected_Lcom_dorberel_materialcalendarview_CalendarDay_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "dispatchOnDateSelected", "(Lcom/dorberel/materialcalendarview/CalendarDay;Z)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Connector delegate cache for dispatchOnMonthChanged.
		/// </summary>
		static Delegate cb_dispatchOnMonthChanged_Lcom_dorberel_materialcalendarview_CalendarDay_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate once, typed as Action with three IntPtr parameters for the single
		/// object argument.
		/// </summary>
		static Delegate GetDispatchOnMonthChanged_Lcom_dorberel_materialcalendarview_CalendarDay_Handler ()
		{
			if (cb_dispatchOnMonthChanged_Lcom_dorberel_materialcalendarview_CalendarDay_ == null)
				cb_dispatchOnMonthChanged_Lcom_dorberel_materialcalendarview_CalendarDay_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DispatchOnMonthChanged_Lcom_dorberel_materialcalendarview_CalendarDay_);
			return cb_dispatchOnMonthChanged_Lcom_dorberel_materialcalendarview_CalendarDay_;
		}

		/// <summary>
		/// native_p0 is the CalendarDay reference for the month passed from Java.
		/// </summary>
		static void n_DispatchOnMonthChanged_Lcom_dorberel_materialcalendarview_CalendarDay_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::MaterialCalendarLibrary.MaterialCalendarView __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps that CalendarDay as a managed object without taking ownership of the JNI
			// reference.
			global::MaterialCalendarLibrary.CalendarDay p0 = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.CalendarDay> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Calls the managed DispatchOnMonthChanged, so an override sees month changes
			// dispatched from Java.
			__this.DispatchOnMonthChanged (p0);
		}
#pragma warning restore 0169
	}
}
