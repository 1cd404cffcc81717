/*
 * Declares the managed peer of the Java nested class DayViewFacade$Span, bound by name, with no
 * Android callable wrapper produced for it.
 */
using System;
using Android.Runtime;

namespace MaterialCalendarLibrary
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='DayViewFacade.Span']"
	public partial class DayViewFacade {
		[Register ("com/dorberel/materialcalendarview/DayViewFacade$Span", DoNotGenerateAcw=true)]
		public class Span : global::Java.Lang.Object {
		}
	}
}
