using Android.Runtime;

namespace MaterialCalendarLibrary
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='DayView']"
	[global::Android.Runtime.Register ("com/dorberel/materialcalendarview/DayView", DoNotGenerateAcw=true)]
	public partial class DayView : global::Android.Widget.FrameLayout {
	}
}
