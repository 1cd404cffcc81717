// Stands in for the Java class com.dorberel.materialcalendarview.CalendarDay: a day whose month is zero-based, as in java.util.Calendar.
using System;
using Android.Runtime;

namespace Android.Device.Materialcalendarview
{
    [JavaClass("com/dorberel/materialcalendarview/CalendarDay")]
    internal sealed class CalendarDay : JavaObject
    {
        int year, month, day;

        public CalendarDay() { }
        internal CalendarDay(DateTime date) => init(date.Year, date.Month - 1, date.Day);

        public void init(int year, int month, int day)
        {
            this.year = year;
            this.month = month;
            this.day = day;
        }

        public int getYear() => year;
        public int getMonth() => month;
        public int getDay() => day;

        internal DateTime Date => new DateTime(year, month + 1, day);

        public override bool equals(object o) => o is CalendarDay c && c.year == year && c.month == month && c.day == day;
        public override int hashCode() => year * 10000 + month * 100 + day;
    }
}
