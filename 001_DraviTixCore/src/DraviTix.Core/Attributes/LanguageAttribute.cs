/*
 * Attaches language metadata (a code, a culture code, a short name and a full name) to a field,
 * which the Enum extension methods read back through reflection.
 */
using System;
namespace DraviTix.Core.Attributes
{

    [AttributeUsage(AttributeTargets.Field)]
    public class LanguageAttribute : Attribute
    {
        public string Code { get; }
        public string CultureCode { get; }
        public string Shortname { get; }
        public string Fullname { get; }

        public LanguageAttribute(string code, string cultureCode, string shortname, string fullname)
        {
            Code = code;
            Shortname = shortname;
            Fullname = fullname;
            CultureCode = cultureCode;
        }
    }
}
