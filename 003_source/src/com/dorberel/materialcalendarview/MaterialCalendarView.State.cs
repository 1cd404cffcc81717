using System;
using Android.Runtime;

namespace MaterialCalendarLibrary
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dorberel.materialcalendarview']/class[@name='MaterialCalendarView.State']"
	public partial class MaterialCalendarView {
		/// <summary>
		/// Binds the Java nested class MaterialCalendarView$State to a managed peer, which declares
		/// no members of its own here.
		/// </summary>
		[Register ("com/dorberel/materialcalendarview/MaterialCalendarView$State", DoNotGenerateAcw=true)]
		public class State : global::Java.Lang.Object {
		}
	}
}
