/*
 * Maps the Java listener interface OnRangeSelectedListener to C#. Instances backed by Java objects
 * are handled by IOnRangeSelectedListenerInvoker.
 */
namespace MaterialCalendarLibrary
{
	[global::Android.Runtime.Register ("com/dorberel/materialcalendarview/OnRangeSelectedListener", "", "MaterialCalendarLibrary.IOnRangeSelectedListenerInvoker")]
	public interface IOnRangeSelectedListener : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{
		/// <summary>
		/// The java.util.List argument arrives as IList&lt;CalendarDay&gt;, passed together with
		/// the MaterialCalendarView.
		/// </summary>
		[global::Android.Runtime.Register ("onRangeSelected", "(Lcom/dorberel/materialcalendarview/MaterialCalendarView;Ljava/util/List;)V",
		                                   "GetOnRangeSelected_Lcom_dorberel_materialcalendarview_MaterialCalendarView_Ljava_util_List_Handler:MaterialCalendarLibrary.IOnRangeSelectedListenerInvoker, MaterialCalendar")]
		void OnRangeSelected (MaterialCalendarLibrary.MaterialCalendarView p0, System.Collections.Generic.IList<MaterialCalendarLibrary.CalendarDay> p1);
	}
}
