using System;
using Android.Runtime;

namespace MaterialCalendarLibrary
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView.StateBuilder']"
	public partial class MaterialCalendarView {
		[Register ("com/dorberel/materialcalendarview/MaterialCalendarView$StateBuilder", DoNotGenerateAcw=true)]
		public partial class StateBuilder : global::Java.Lang.Object {
		}
	}
}
