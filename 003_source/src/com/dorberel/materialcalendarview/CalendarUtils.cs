using System;
using Android.Runtime;

namespace MaterialCalendarLibrary
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarUtils']"
	[global::Android.Runtime.Register ("com/dorberel/materialcalendarview/CalendarUtils", DoNotGenerateAcw=true)]
	public sealed partial class CalendarUtils : global::Java.Lang.Object {
	}
}
