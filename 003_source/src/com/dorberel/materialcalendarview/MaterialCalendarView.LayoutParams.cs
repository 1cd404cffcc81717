using System;
using Android.Runtime;

namespace MaterialCalendarLibrary
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView.LayoutParams']"
	public partial class MaterialCalendarView {
		/// <summary>
		/// Binds the Java nested class MaterialCalendarView$LayoutParams to this managed
		/// layout-params type.
		/// </summary>
		[Register ("com/dorberel/materialcalendarview/MaterialCalendarView$LayoutParams", DoNotGenerateAcw=true)]
		public class LayoutParams : global::Android.Views.ViewGroup.LayoutParams {

			/// <summary>
			/// Wraps a Java object that already exists; transfer says whether the wrapper takes
			/// over the given JNI reference.
			/// </summary>
			protected LayoutParams (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
