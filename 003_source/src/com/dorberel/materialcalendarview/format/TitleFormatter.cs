/*
 * Maps the Java interface TitleFormatter to C#, with ITitleFormatterInvoker handling Java-backed
 * instances. MonthArrayTitleFormatter implements it.
 */
namespace Com.Dorberel.Materialcalendarview.Format
{
	[global::Android.Runtime.Register ("com/dorberel/materialcalendarview/format/TitleFormatter", "", "Com.Dorberel.Materialcalendarview.Format.ITitleFormatterInvoker")]
	public interface ITitleFormatter : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{
		/// <summary>
		/// Java format returns a CharSequence, so the C# name is FormatFormatted and it returns
		/// ICharSequence.
		/// </summary>
		[global::Android.Runtime.Register ("format", "(Lcom/dorberel/materialcalendarview/CalendarDay;)Ljava/lang/CharSequence;",
		                                   "GetFormat_Lcom_dorberel_materialcalendarview_CalendarDay_Handler:Com.Dorberel.Materialcalendarview.Format.ITitleFormatterInvoker, MaterialCalendar")]
		global::Java.Lang.ICharSequence FormatFormatted (MaterialCalendarLibrary.CalendarDay day);
	}
}
