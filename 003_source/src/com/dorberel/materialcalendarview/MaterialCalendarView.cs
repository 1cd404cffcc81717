using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Java.IO;
using Java.Lang;
using Java.Util;
using Java.Util.Concurrent;

namespace MaterialCalendarLibrary
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView']"
	[global::Android.Runtime.Register ("com/dorberel/materialcalendarview/MaterialCalendarView", DoNotGenerateAcw=true)]
	public partial class MaterialCalendarView {
	}
}
