namespace MaterialCalendarLibrary
{
	[global::Android.Runtime.Register ("com/dorberel/materialcalendarview/OnDateSelectedListener", "", "MaterialCalendarLibrary.IOnDateSelectedListenerInvoker")]
	public interface IOnDateSelectedListener : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{
		[global::Android.Runtime.Register ("onDateSelected", "(Lcom/dorberel/materialcalendarview/MaterialCalendarView;Lcom/dorberel/materialcalendarview/CalendarDay;Z)V",
		                                   "GetOnDateSelected_Lcom_dorberel_materialcalendarview_MaterialCalendarView_Lcom_dorberel_materialcalendarview_CalendarDay_ZHandler:MaterialCalendarLibrary.IOnDateSelectedListenerInvoker, MaterialCalendar")]
		void OnDateSelected (MaterialCalendarLibrary.MaterialCalendarView p0, MaterialCalendarLibrary.CalendarDay p1, bool p2);
	}
}
