/*
 * Maps Java class names in the com/dorberel/materialcalendarview package to managed types.
 * RegisterPackages gives TypeManager the package prefix together with a converter. When a Java
 * name under that prefix needs a managed type, the converter builds its mapping table on first use
 * and passes it to Lookup, which resolves the name through TypeManager and Type.GetType.
 */
using System;
using Android.Runtime;

namespace Java.Interop
{
	internal class __TypeRegistrations {

		/// <summary>
		/// Each entry has the form "javaName:managedName". The field stays null until the first
		/// lookup fills it, and that array is reused afterwards.
		/// </summary>
		static string[] package_com_dorberel_materialcalendarview_mappings;

		/// <summary>
		/// The package array and the converter array are matched by index, so any added package
		/// needs its converter at the same position.
		/// </summary>
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new string[] {
						"com/dorberel/materialcalendarview",
					},
					new Converter<string, Type>[] {
						lookup_com_dorberel_materialcalendarview_package,
					});
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			// This step yields only the managed type name as text; null means the Java name has no
			// entry in the table.
			string managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			if (managedType == null)
				return null;
			// Type.GetType returns null instead of throwing when the name cannot be resolved, so
			// callers get null in both failure cases.
			return Type.GetType (managedType);
		}

		static Type lookup_com_dorberel_materialcalendarview_package (string klass)
		{
			// For example, klass
			// "com/dorberel/materialcalendarview/CalendarPagerView$LayoutParams" matches the entry
			// whose managed side is "MaterialCalendarLibrary.CalendarPagerView/LayoutParams":
			// Java's $ for a nested class is written as / on the managed side.
			if (package_com_dorberel_materialcalendarview_mappings == null) {
				package_com_dorberel_materialcalendarview_mappings = new string[] {
					"com/dorberel/materialcalendarview/BuildConfig:MaterialCalendarLibrary.BuildConfig",
					"com/dorberel/materialcalendarview/CalendarDay:MaterialCalendarLibrary.CalendarDay",
					"com/dorberel/materialcalendarview/CalendarMode:MaterialCalendarLibrary.CalendarMode",
					"com/dorberel/materialcalendarview/CalendarPagerAdapter:MaterialCalendarLibrary.CalendarPagerAdapter",
					"com/dorberel/materialcalendarview/CalendarPagerView:MaterialCalendarLibrary.CalendarPagerView",
					"com/dorberel/materialcalendarview/CalendarPagerView$LayoutParams:MaterialCalendarLibrary.CalendarPagerView/LayoutParams",
					"com/dorberel/materialcalendarview/CalendarUtils:MaterialCalendarLibrary.CalendarUtils",
					"com/dorberel/materialcalendarview/DayView:MaterialCalendarLibrary.DayView",
					"com/dorberel/materialcalendarview/DayViewFacade:MaterialCalendarLibrary.DayViewFacade",
					"com/dorberel/materialcalendarview/DayViewFacade$Span:MaterialCalendarLibrary.DayViewFacade/Span",
					"com/dorberel/materialcalendarview/MaterialCalendarView:MaterialCalendarLibrary.MaterialCalendarView",
					"com/dorberel/materialcalendarview/MaterialCalendarView$LayoutParams:MaterialCalendarLibrary.MaterialCalendarView/LayoutParams",
					"com/dorberel/materialcalendarview/MaterialCalendarView$SavedState:MaterialCalendarLibrary.MaterialCalendarView/SavedState",
					"com/dorberel/materialcalendarview/MaterialCalendarView$State:MaterialCalendarLibrary.MaterialCalendarView/State",
					"com/dorberel/materialcalendarview/MaterialCalendarView$StateBuilder:MaterialCalendarLibrary.MaterialCalendarView/StateBuilder",
					"com/dorberel/materialcalendarview/WeekPagerAdapter:MaterialCalendarLibrary.WeekPagerAdapter",
					"com/dorberel/materialcalendarview/WeekPagerAdapter$Weekly:MaterialCalendarLibrary.WeekPagerAdapter/Weekly",
					"com/dorberel/materialcalendarview/WeekView:MaterialCalendarLibrary.WeekView",
				};
			}
			return Lookup (package_com_dorberel_materialcalendarview_mappings, klass);
		}
	}
}
