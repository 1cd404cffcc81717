using System;
using Android.Runtime;

namespace MaterialCalendarLibrary
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarMode']"
	[global::Android.Runtime.Register ("com/dorberel/materialcalendarview/CalendarMode", DoNotGenerateAcw=true)]
	public sealed partial class CalendarMode : global::Java.Lang.Enum {
	}
}
