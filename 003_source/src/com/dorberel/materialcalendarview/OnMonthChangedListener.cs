namespace MaterialCalendarLibrary
{
	[global::Android.Runtime.Register ("com/dorberel/materialcalendarview/OnMonthChangedListener", "", "MaterialCalendarLibrary.IOnMonthChangedListenerInvoker")]
	public interface IOnMonthChangedListener : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{
		[global::Android.Runtime.Register ("onMonthChanged", "(Lcom/dorberel/materialcalendarview/MaterialCalendarView;Lcom/dorberel/materialcalendarview/CalendarDay;)V",
		                                   "GetOnMonthChanged_Lcom_dorberel_materialcalendarview_MaterialCalendarView_Lcom_dorberel_materialcalendarview_CalendarDay_Handler:MaterialCalendarLibrary.IOnMonthChangedListenerInvoker, MaterialCalendar")]
		void OnMonthChanged (MaterialCalendarLibrary.MaterialCalendarView p0, MaterialCalendarLibrary.CalendarDay p1);
	}
}
