using System;
using Android.Runtime;

namespace MaterialCalendarLibrary
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarDay']"
	[global::Android.Runtime.Register ("com/dorberel/materialcalendarview/CalendarDay", DoNotGenerateAcw=true)]
	public partial class CalendarDay : global::Java.Lang.Object, global::Java.Lang.IComparable, global::Java.IO.ISerializable {
	}
}
