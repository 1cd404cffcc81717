using System;
using Android.Runtime;

namespace MaterialCalendarLibrary
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView.SavedState']"
	public partial class MaterialCalendarView {
		/// <summary>
		/// Binds MaterialCalendarView$SavedState to a managed subclass of AbsSavedState, the type
		/// Android uses for saved view state.
		/// </summary>
		[Register ("com/dorberel/materialcalendarview/MaterialCalendarView$SavedState", DoNotGenerateAcw=true)]
		public class SavedState : global::Android.Views.AbsSavedState {

			/// <summary>
			/// Used when the runtime wraps a Java instance it already holds, so no new Java object
			/// is created.
			/// </summary>
			protected SavedState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
