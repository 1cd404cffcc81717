using Android.Runtime;

namespace MaterialCalendarLibrary
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerAdapter']"
	public abstract partial class CalendarPagerAdapter : global::Android.Support.V4.View.PagerAdapter {
	}
}
