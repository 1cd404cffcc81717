/*
 * Gives month names in English, Georgian or Russian, full or abbreviated, from one shared
 * instance. Six parallel twelve-entry arrays are indexed by month minus one, so each must keep
 * January to December order.
 */
using System.Collections.Generic;

namespace DraviTix.Core.Translations
{
    public sealed class Months
    {
        /// <summary>
        /// Built once when the type is first used; the private constructor stops other instances.
        /// </summary>
        public static Months Instance { get; } = new Months();

        /// <summary>
        /// All six arrays share one index per month; adding a language means a full and an
        /// abbreviated array plus a switch case.
        /// </summary>
        readonly string[] englishAbbreviated = { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
        readonly string[] georgianAbbreviated = { "იან", "თებ", "მარ", "აპრ", "მაი", "ივნ", "ივლ", "აგვ", "სექ", "ოქტ", "ნოე", "დეკ" };
        readonly string[] russianAbbreviated = { "Янв", "Фев", "Мар", "Апр", "Май", "Июн", "Июл", "Авг", "Сен", "Окт", "Ноя", "Дек" };
        readonly string[] english = { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
        readonly string[] georgian = { "იანვარი", "თებერვალი", "მარტი", "აპრილი", "მაისი", "ივნისი", "ივლისი", "აგვისტო", "სექტემბერი", "ოქტომბერი", "ნოემბერი", "დეკემბერი" };
        readonly string[] russian = { "Январь", "Февраль", "Март", "Апрель", "Май", "Июнь", "Июль", "Август", "Сентябрь", "Октябрь", "Ноябрь", "Декабрь" };

        Months()
        {
        }

        public IEnumerable<string> EnglishAbbreviated => englishAbbreviated;
        public IEnumerable<string> GeorgianAbbreviated => georgianAbbreviated;
        public IEnumerable<string> RussianAbbreviated => russianAbbreviated;

        // month: 1..12
        public string GetMonthName(int month, bool abbreviated, Language language)
        {
            // Any language other than Georgian or Russian falls back to English. Example: month 3,
            // abbreviated, English reads index 2, "Mar"; month 0 or 13 throws
            // IndexOutOfRangeException.
            switch (language)
            {
                case Language.Georgian:
                    return (abbreviated ? georgianAbbreviated : georgian)[month - 1];
                case Language.Russian:
                    return (abbreviated ? russianAbbreviated : russian)[month - 1];
                default:
                    return (abbreviated ? englishAbbreviated : english)[month - 1];
            }
        }
    }
}
