using Android.Runtime;

namespace MaterialCalendarLibrary
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='WeekView']"
	[global::Android.Runtime.Register ("com/dorberel/materialcalendarview/WeekView", DoNotGenerateAcw=true)]
	public partial class WeekView : global::Android.Widget.LinearLayout {
	}
}
