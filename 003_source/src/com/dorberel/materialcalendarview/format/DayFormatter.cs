/*
 * Maps the Java interface DayFormatter to C#. Its one method, Format, takes a CalendarDay.
 */
namespace Com.Dorberel.Materialcalendarview.Format
{
	[global::Android.Runtime.Register ("com/dorberel/materialcalendarview/format/DayFormatter", "", "Com.Dorberel.Materialcalendarview.Format.IDayFormatterInvoker")]
	public interface IDayFormatter : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{
		/// <summary>
		/// The Java method returns java.lang.String, so the C# method returns string directly
		/// instead of ICharSequence.
		/// </summary>
		[global::Android.Runtime.Register ("format", "(Lcom/dorberel/materialcalendarview/CalendarDay;)Ljava/lang/String;",
		                                   "GetFormat_Lcom_dorberel_materialcalendarview_CalendarDay_Handler:Com.Dorberel.Materialcalendarview.Format.IDayFormatterInvoker, MaterialCalendar")]
		string Format (MaterialCalendarLibrary.CalendarDay day);
	}
}
