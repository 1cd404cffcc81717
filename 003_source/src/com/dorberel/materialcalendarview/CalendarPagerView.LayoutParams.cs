using Android.Runtime;

namespace MaterialCalendarLibrary
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='CalendarPagerView.LayoutParams']"
	public partial class CalendarPagerView {
		public partial class LayoutParams {
		}
	}
}
