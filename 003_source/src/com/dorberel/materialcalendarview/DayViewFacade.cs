using System;
using Android.Runtime;

namespace MaterialCalendarLibrary
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='DayViewFacade']"
	[global::Android.Runtime.Register ("com/dorberel/materialcalendarview/DayViewFacade", DoNotGenerateAcw=true)]
	public partial class DayViewFacade : global::Java.Lang.Object {
	}
}
