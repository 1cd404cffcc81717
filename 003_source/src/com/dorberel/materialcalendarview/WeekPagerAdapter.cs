using Android.Runtime;

namespace MaterialCalendarLibrary
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='WeekPagerAdapter']"
	[global::Android.Runtime.Register ("com/dorberel/materialcalendarview/WeekPagerAdapter", DoNotGenerateAcw=true)]
	public partial class WeekPagerAdapter : global::MaterialCalendarLibrary.CalendarPagerAdapter {
	}
}
