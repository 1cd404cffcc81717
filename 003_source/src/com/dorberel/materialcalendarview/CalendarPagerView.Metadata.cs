using Android.Runtime;

namespace MaterialCalendarLibrary
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView']"
	public partial class CalendarPagerView : global::Android.Views.ViewGroup {
	}
}
