/*
 * Exposes the Java builder's setMinimumDate method to managed code in two overloads, one taking a
 * Calendar and one taking a Date, each returning a builder so calls can be chained. Managed calls
 * go into Java through JNI using a lazily cached method ID. Calls from Java arrive at the n_
 * callbacks, which the handler named in each Register attribute wraps into a cached delegate. The
 * callbacks turn raw JNI handles back into managed objects, run the virtual managed method so
 * managed overrides take effect, and return its result as a local JNI handle. The Calendar and
 * Date paths run in parallel and share no cached state.
 */
using Android.Runtime;
using Java.Util;
using System;

namespace MaterialCalendarLibrary
{
    public partial class MaterialCalendarView
    {
        public partial class StateBuilder
        {
            /// <summary>
            /// Creates the delegate for the Calendar callback on first request and caches it, so
            /// later requests reuse the same wrapper instead of building another.
            /// </summary>
            private static Delegate GetSetMinimumDate_Ljava_util_Calendar_Handler()
            {
                if (cb_setMinimumDate_Ljava_util_Calendar_ == null)
                    cb_setMinimumDate_Ljava_util_Calendar_ = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, IntPtr>(n_SetMinimumDate_Ljava_util_Calendar_));
                return cb_setMinimumDate_Ljava_util_Calendar_;
            }

            private static IntPtr n_SetMinimumDate_Ljava_util_Calendar_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                // DoNotTransfer leaves ownership of both incoming handles with the Java caller, so
                // the managed wrappers must not release them.
                global::MaterialCalendarLibrary.MaterialCalendarView.StateBuilder __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView.StateBuilder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                // The nullable type means a null Calendar from Java is passed to the managed
                // method unchanged.
                Java.Util.Calendar? p0 = global::Java.Lang.Object.GetObject<Java.Util.Calendar>(native_p0, JniHandleOwnership.DoNotTransfer);
                // Calling through the virtual method lets a managed subclass override run. The
                // returned builder becomes a local reference for the Java caller to receive.
                IntPtr __ret = JNIEnv.ToLocalJniHandle(__this.SetMinimumDate(p0));
                return __ret;
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView.StateBuilder']/method[@name='setMinimumDate' and count(parameter)=1 and parameter[1][@type='java.util.Calendar']]"
            [Register("setMinimumDate", "(Ljava/util/Calendar;)Lcom/dorberel/materialcalendarview/MaterialCalendarView$StateBuilder;", "GetSetMinimumDate_Ljava_util_Calendar_Handler")]
            public virtual unsafe global::MaterialCalendarLibrary.MaterialCalendarView.StateBuilder SetMinimumDate(Java.Util.Calendar p0)
            {
                // The method ID is looked up only once. IntPtr.Zero marks that no lookup has
                // happened yet.
                if (id_setMinimumDate_Ljava_util_Calendar_ == IntPtr.Zero)
                    id_setMinimumDate_Ljava_util_Calendar_ = JNIEnv.GetMethodID(class_ref, "setMinimumDate", "(Ljava/util/Calendar;)Lcom/dorberel/materialcalendarview/MaterialCalendarView$StateBuilder;");
                try
                {
                    // A one-slot argument array on the stack carries the Calendar reference into
                    // the JNI call.
                    JValue* __args = stackalloc JValue[1];
                    __args[0] = new JValue(p0);
                    global::MaterialCalendarLibrary.MaterialCalendarView.StateBuilder __ret;
                    // If the instance is exactly the bound type, a normal virtual Java call is
                    // made. For a managed subclass, the non-virtual call on ThresholdClass runs
                    // the Java implementation directly, because a virtual call would dispatch back
                    // into the managed override and recurse. The method ID in that branch is
                    // looked up on every call.
                    if (this.GetType() == ThresholdType)
                        __ret = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView.StateBuilder>(JNIEnv.CallObjectMethod(Handle, id_setMinimumDate_Ljava_util_Calendar_, __args), JniHandleOwnership.TransferLocalRef)!;
                    else
                        __ret = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView.StateBuilder>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setMinimumDate", "(Ljava/util/Calendar;)Lcom/dorberel/materialcalendarview/MaterialCalendarView$StateBuilder;"), __args), JniHandleOwnership.TransferLocalRef)!;
                    return __ret;
                }
                finally
                {
                }
            }

            /// <summary>
            /// Uses the same lazy caching as the Calendar handler, but with its own delegate field
            /// for the Date overload.
            /// </summary>
            private static Delegate GetSetMinimumDate_Ljava_util_Date_Handler()
            {
                if (cb_setMinimumDate_Ljava_util_Date_ == null)
                    cb_setMinimumDate_Ljava_util_Date_ = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, IntPtr>(n_SetMinimumDate_Ljava_util_Date_));
                return cb_setMinimumDate_Ljava_util_Date_;
            }

            /// <summary>
            /// Mirrors the Calendar callback. A null Date from Java reaches the managed method as
            /// null.
            /// </summary>
            private static IntPtr n_SetMinimumDate_Ljava_util_Date_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::MaterialCalendarLibrary.MaterialCalendarView.StateBuilder __this = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView.StateBuilder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                Java.Util.Date? p0 = global::Java.Lang.Object.GetObject<Java.Util.Date>(native_p0, JniHandleOwnership.DoNotTransfer);
                IntPtr __ret = JNIEnv.ToLocalJniHandle(__this.SetMinimumDate(p0));
                return __ret;
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView.StateBuilder']/method[@name='setMinimumDate' and count(parameter)=1 and parameter[1][@type='java.util.Date']]"
            [Register("setMinimumDate", "(Ljava/util/Date;)Lcom/dorberel/materialcalendarview/MaterialCalendarView$StateBuilder;", "GetSetMinimumDate_Ljava_util_Date_Handler")]
            public virtual unsafe global::MaterialCalendarLibrary.MaterialCalendarView.StateBuilder SetMinimumDate(Java.Util.Date p0)
            {
                // Has its own cached ID because its JNI signature differs from the Calendar
                // overload's signature.
                if (id_setMinimumDate_Ljava_util_Date_ == IntPtr.Zero)
                    id_setMinimumDate_Ljava_util_Date_ = JNIEnv.GetMethodID(class_ref, "setMinimumDate", "(Ljava/util/Date;)Lcom/dorberel/materialcalendarview/MaterialCalendarView$StateBuilder;");
                try
                {
                    JValue* __args = stackalloc JValue[1];
                    __args[0] = new JValue(p0);
                    global::MaterialCalendarLibrary.MaterialCalendarView.StateBuilder __ret;
                    // Makes the same virtual or non-virtual dispatch choice as the Calendar
                    // overload, for the same reason.
                    if (this.GetType() == ThresholdType)
                        __ret = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView.StateBuilder>(JNIEnv.CallObjectMethod(Handle, id_setMinimumDate_Ljava_util_Date_, __args), JniHandleOwnership.TransferLocalRef)!;
                    else
                        __ret = global::Java.Lang.Object.GetObject<global::MaterialCalendarLibrary.MaterialCalendarView.StateBuilder>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setMinimumDate", "(Ljava/util/Date;)Lcom/dorberel/materialcalendarview/MaterialCalendarView$StateBuilder;"), __args), JniHandleOwnership.TransferLocalRef)!;
                    return __ret;
                }
                finally
                {
                }
            }
        }
    }
}
