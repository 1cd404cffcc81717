using System;
using Android.Runtime;

namespace MaterialCalendarLibrary
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='BuildConfig']"
	[global::Android.Runtime.Register ("com/dorberel/materialcalendarview/BuildConfig", DoNotGenerateAcw=true)]
	public sealed partial class BuildConfig : global::Java.Lang.Object {
	}
}
