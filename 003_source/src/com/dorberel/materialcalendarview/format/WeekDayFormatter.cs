/*
 * Maps the Java interface WeekDayFormatter to C#. IWeekDayFormatterInvoker handles instances
 * backed by Java objects.
 */
namespace Com.Dorberel.Materialcalendarview.Format
{
	[global::Android.Runtime.Register ("com/dorberel/materialcalendarview/format/WeekDayFormatter", "", "Com.Dorberel.Materialcalendarview.Format.IWeekDayFormatterInvoker")]
	public interface IWeekDayFormatter : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{
		/// <summary>
		/// Takes a Java int and returns a CharSequence, as the (I) signature shows.
		/// </summary>
		[global::Android.Runtime.Register ("format", "(I)Ljava/lang/CharSequence;",
		                                   "GetFormat_IHandler:Com.Dorberel.Materialcalendarview.Format.IWeekDayFormatterInvoker, MaterialCalendar")]
		global::Java.Lang.ICharSequence FormatFormatted (int dayOfWeek);
	}
}
