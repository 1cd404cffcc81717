using System;
using Android.Runtime;

namespace MaterialCalendarLibrary
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='WeekPagerAdapter.Weekly']"
	public partial class WeekPagerAdapter {
		[Register ("com/dorberel/materialcalendarview/WeekPagerAdapter$Weekly", DoNotGenerateAcw=true)]
		public partial class Weekly : global::Java.Lang.Object {
		}
	}
}
