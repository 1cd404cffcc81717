/*
 * Wraps the Java DotSpan, an Android line-background span, so managed code can create one with a
 * float, an int, both or neither, and call its drawBackground. Each constructor creates the
 * matching Java object over JNI and attaches its handle to this wrapper. DrawBackground packs its
 * eleven arguments into a JValue array and calls Java, while n_DrawBackground carries Java's calls
 * back into a managed override. The string overload wraps the text in a Java string and forwards
 * to the CharSequence version.
 */
using System;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Java.Lang;

namespace Com.Dorberel.Materialcalendarview.Spans
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dorberel.materialcalendarview.spans']/class[@name='DotSpan']"
	[global::Android.Runtime.Register ("com/dorberel/materialcalendarview/spans/DotSpan", DoNotGenerateAcw=true)]
	public class DotSpan : global::Java.Lang.Object, global::Android.Text.Style.ILineBackgroundSpan, global::Android.Text.Style.IParagraphStyle {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dorberel.materialcalendarview.spans']/class[@name='DotSpan']/field[@name='DEFAULT_RADIUS']"
		[Register ("DEFAULT_RADIUS")]
		public const float DefaultRadius = (float) 3.0;

		/// <summary>
		/// FindClass sets this on the first read of class_ref, and it is reused for every later JNI
		/// call on this class.
		/// </summary>
		internal static global::System.IntPtr java_class_handle;
		internal static global::System.IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dorberel/materialcalendarview/spans/DotSpan", ref java_class_handle);
			}
		}

		/// <summary>
		/// Together with ThresholdType, this lets DrawBackground tell an exact DotSpan from a
		/// managed subclass.
		/// </summary>
		protected override global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DotSpan); }
		}

		/// <summary>
		/// Wraps a Java DotSpan that already exists; transfer decides whether the wrapper owns the
		/// given reference.
		/// </summary>
		protected DotSpan (global::System.IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Each constructor signature has its own cached method ID because JNI identifies a
		/// constructor by its signature: (FI)V here, then (F)V, (I)V and ()V.
		/// </summary>
		static global::System.IntPtr id_ctor_FI;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.dorberel.materialcalendarview.spans']/class[@name='DotSpan']/constructor[@name='DotSpan' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='int']]"
		[Register (".ctor", "(FI)V", "")]
		public unsafe DotSpan (float p0, int p1)
			: base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already present means the Java object exists, for example when
			// construction began on the Java side, so no second object is made.
			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				// The argument order must match (FI)V: the float comes first, then the int.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// For a managed subclass, the Java object is created from the subclass's own Java
				// type so that Java calls to drawBackground can reach a managed override.
				if (((object) this).GetType () != typeof (DotSpan)) {
					SetHandle (
							JNIEnv.StartCreateInstance (((object) this).GetType (), "(FI)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(FI)V", __args);
					return;
				}

				if (id_ctor_FI == global::System.IntPtr.Zero)
					id_ctor_FI = JNIEnv.GetMethodID (class_ref, "<init>", "(FI)V");
				// The object is allocated and its handle attached before FinishCreateInstance runs
				// the Java constructor, so the wrapper is already bound if that constructor calls
				// back into managed code.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_FI, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_FI, __args);
			} finally {
			}
		}

		static global::System.IntPtr id_ctor_F;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.dorberel.materialcalendarview.spans']/class[@name='DotSpan']/constructor[@name='DotSpan' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register (".ctor", "(F)V", "")]
		public unsafe DotSpan (float p0)
			: base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (((object) this).GetType () != typeof (DotSpan)) {
					SetHandle (
							JNIEnv.StartCreateInstance (((object) this).GetType (), "(F)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(F)V", __args);
					return;
				}

				if (id_ctor_F == global::System.IntPtr.Zero)
					id_ctor_F = JNIEnv.GetMethodID (class_ref, "<init>", "(F)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_F, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_F, __args);
			} finally {
			}
		}

		static global::System.IntPtr id_ctor_I;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.dorberel.materialcalendarview.spans']/class[@name='DotSpan']/constructor[@name='DotSpan' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register (".ctor", "(I)V", "")]
		public unsafe DotSpan (int p0)
			: base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// C# picks this overload for int arguments: new DotSpan(5) calls (I)V, while new
			// DotSpan(5f) calls (F)V.
			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (((object) this).GetType () != typeof (DotSpan)) {
					SetHandle (
							JNIEnv.StartCreateInstance (((object) this).GetType (), "(I)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(I)V", __args);
					return;
				}

				if (id_ctor_I == global::System.IntPtr.Zero)
					id_ctor_I = JNIEnv.GetMethodID (class_ref, "<init>", "(I)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_I, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_I, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached ID of the no-argument Java constructor.
		/// </summary>
		static global::System.IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.dorberel.materialcalendarview.spans']/class[@name='DotSpan']/constructor[@name='DotSpan' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public DotSpan ()
			: base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				if (((object) this).GetType () != typeof (DotSpan)) {
					SetHandle (
							JNIEnv.StartCreateInstance (((object) this).GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == global::System.IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// The handler below creates this delegate once and reuses it. The Register attribute on
		/// DrawBackground names that handler, so the runtime can connect Java's drawBackground to
		/// n_DrawBackground.
		/// </summary>
		static global::System.Delegate cb_drawBackground_Landroid_graphics_Canvas_Landroid_graphics_Paint_IIIIILjava_lang_CharSequence_III;
		static global::System.Delegate GetDrawBackground_Landroid_graphics_Canvas_Landroid_graphics_Paint_IIIIILjava_lang_CharSequence_IIIHandler ()
		{
			if (cb_drawBackground_Landroid_graphics_Canvas_Landroid_graphics_Paint_IIIIILjava_lang_CharSequence_III == null)
				cb_drawBackground_Landroid_graphics_Canvas_Landroid_graphics_Paint_IIIIILjava_lang_CharSequence_III = JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, int, int, int, int, int, global::System.IntPtr, int, int, int>) n_DrawBackground_Landroid_graphics_Canvas_Landroid_graphics_Paint_IIIIILjava_lang_CharSequence_III);
			return cb_drawBackground_Landroid_graphics_Canvas_Landroid_graphics_Paint_IIIIILjava_lang_CharSequence_III;
		}

		/// <summary>
		/// Entry point for Java calling drawBackground on a managed subclass. Arguments arrive as
		/// raw references and ints in signature order.
		/// </summary>
		static void n_DrawBackground_Landroid_graphics_Canvas_Landroid_graphics_Paint_IIIIILjava_lang_CharSequence_III (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1, int p2, int p3, int p4, int p5, int p6, global::System.IntPtr native_p7, int p8, int p9, int p10)
		{
			// Every object argument is wrapped with DoNotTransfer because the references belong to
			// the Java caller and must not be released here.
			DotSpan __this = global::Java.Lang.Object.GetObject<DotSpan> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Canvas p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Paint p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Paint> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence p7 = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_p7, JniHandleOwnership.DoNotTransfer);
			__this.DrawBackground (p0, p1, p2, p3, p4, p5, p6, p7, p8, p9, p10);
		}

		static global::System.IntPtr id_drawBackground_Landroid_graphics_Canvas_Landroid_graphics_Paint_IIIIILjava_lang_CharSequence_III;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dorberel.materialcalendarview.spans']/class[@name='DotSpan']/method[@name='drawBackground']"
		[Register ("drawBackground", "(Landroid/graphics/Canvas;Landroid/graphics/Paint;IIIIILjava/lang/CharSequence;III)V", "GetDrawBackground_Landroid_graphics_Canvas_Landroid_graphics_Paint_IIIIILjava_lang_CharSequence_IIIHandler")]
		public virtual unsafe void DrawBackground (global::Android.Graphics.Canvas p0, global::Android.Graphics.Paint p1, int p2, int p3, int p4, int p5, int p6, global::Java.Lang.ICharSequence p7, int p8, int p9, int p10)
		{
			if (id_drawBackground_Landroid_graphics_Canvas_Landroid_graphics_Paint_IIIIILjava_lang_CharSequence_III == global::System.IntPtr.Zero)
				id_drawBackground_Landroid_graphics_Canvas_Landroid_graphics_Paint_IIIIILjava_lang_CharSequence_III = JNIEnv.GetMethodID (class_ref, "drawBackground", "(Landroid/graphics/Canvas;Landroid/graphics/Paint;IIIIILjava/lang/CharSequence;III)V");
			// The CharSequence must become a JNI reference before the call. This local reference
			// is deleted in the finally block even if the call throws.
			global::System.IntPtr native_p7 = CharSequence.ToLocalJniHandle (p7);
			try {
				// There are eleven slots, one per parameter in signature order. Slot 7 holds the
				// converted reference rather than p7 itself.
				JValue* __args = stackalloc JValue [11];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				__args [5] = new JValue (p5);
				__args [6] = new JValue (p6);
				__args [7] = new JValue (native_p7);
				__args [8] = new JValue (p8);
				__args [9] = new JValue (p9);
				__args [10] = new JValue (p10);

				// For an exact DotSpan, this is a virtual call. For a managed subclass, it is a
				// non-virtual call bound to the Java DotSpan, so an override that calls base runs
				// the Java drawing code instead of recursing into itself.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_drawBackground_Landroid_graphics_Canvas_Landroid_graphics_Paint_IIIIILjava_lang_CharSequence_III, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "drawBackground", "(Landroid/graphics/Canvas;Landroid/graphics/Paint;IIIIILjava/lang/CharSequence;III)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p7);
			}
		}

		/// <summary>
		/// Convenience overload taking a .NET string; a null string is forwarded as a null
		/// CharSequence.
		/// </summary>
		public void DrawBackground (global::Android.Graphics.Canvas p0, global::Android.Graphics.Paint p1, int p2, int p3, int p4, int p5, int p6, string p7, int p8, int p9, int p10)
		{
			// A temporary Java string holds the text for the duration of the call.
			global::Java.Lang.String jls_p7 = p7 == null ? null : new global::Java.Lang.String (p7);
			DrawBackground (p0, p1, p2, p3, p4, p5, p6, jls_p7, p8, p9, p10);
			// Disposing releases the temporary's Java reference at once instead of leaving it to
			// the garbage collector.
			if (jls_p7 != null)
				jls_p7.Dispose ();
		}
	}
}
