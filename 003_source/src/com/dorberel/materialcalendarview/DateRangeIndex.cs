/*
 * Declares the C# side of the Java interface com/dorberel/materialcalendarview/DateRangeIndex.
 * IDateRangeIndexInvoker in the MaterialCalendar assembly carries the calls for Java objects that
 * implement it.
 */
namespace MaterialCalendarLibrary
{
	[global::Android.Runtime.Register ("com/dorberel/materialcalendarview/DateRangeIndex", "", "MaterialCalendarLibrary.IDateRangeIndexInvoker")]
	public interface IDateRangeIndex : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{
		int Count {
			[global::Android.Runtime.Register ("getCount", "()I", "GetGetCountHandler:MaterialCalendarLibrary.IDateRangeIndexInvoker, MaterialCalendar")]
			get;
		}

		/// <summary>
		/// GetItem takes an int and returns a CalendarDay, and IndexOf maps a CalendarDay back to
		/// an int, as their JNI signatures show.
		/// </summary>
		[global::Android.Runtime.Register ("getItem", "(I)Lcom/dorberel/materialcalendarview/CalendarDay;",
		                                   "GetGetItem_IHandler:MaterialCalendarLibrary.IDateRangeIndexInvoker, MaterialCalendar")]
		CalendarDay GetItem (int p0);

		[global::Android.Runtime.Register ("indexOf", "(Lcom/dorberel/materialcalendarview/CalendarDay;)I",
		                                   "GetIndexOf_Lcom_dorberel_materialcalendarview_CalendarDay_Handler:MaterialCalendarLibrary.IDateRangeIndexInvoker, MaterialCalendar")]
		int IndexOf (CalendarDay day);
	}
}
