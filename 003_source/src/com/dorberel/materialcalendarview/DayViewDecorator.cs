/*
 * Maps the Java interface DayViewDecorator to C#. Instances backed by Java objects are handled by
 * IDayViewDecoratorInvoker.
 */
namespace MaterialCalendarLibrary
{
	[global::Android.Runtime.Register ("com/dorberel/materialcalendarview/DayViewDecorator", "", "MaterialCalendarLibrary.IDayViewDecoratorInvoker")]
	public interface IDayViewDecorator : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{
		[global::Android.Runtime.Register ("decorate", "(Lcom/dorberel/materialcalendarview/DayViewFacade;)V",
		                                   "GetDecorate_Lcom_dorberel_materialcalendarview_DayViewFacade_Handler:MaterialCalendarLibrary.IDayViewDecoratorInvoker, MaterialCalendar")]
		void Decorate (MaterialCalendarLibrary.DayViewFacade p0);

		/// <summary>
		/// ShouldDecorate takes a CalendarDay and returns a Java boolean (Z). Decorate receives a
		/// DayViewFacade and returns nothing.
		/// </summary>
		[global::Android.Runtime.Register ("shouldDecorate", "(Lcom/dorberel/materialcalendarview/CalendarDay;)Z",
		                                   "GetShouldDecorate_Lcom_dorberel_materialcalendarview_CalendarDay_Handler:MaterialCalendarLibrary.IDayViewDecoratorInvoker, MaterialCalendar")]
		bool ShouldDecorate (MaterialCalendarLibrary.CalendarDay p0);
	}
}
