/*
 * Reads LanguageAttribute properties from an enum member by finding, through reflection, the field
 * named by the value's ToString.
 */
using System;
using System.Globalization;
using System.Reflection;
using DraviTix.Core.Attributes;

namespace DraviTix.Core.Extensions
{
    public static class AttributeExtensions
    {
        public static string GetLanguageCode(this Enum enumValue)
        {
            // An undefined number or a combined flags value matches no field, and a member without
            // the attribute has none, so both cases give null.
            var memberInfo = (enumValue.GetType()).GetField(enumValue.ToString());
            return memberInfo?.GetCustomAttribute<LanguageAttribute>()?.Code;
        }

        public static CultureInfo GetLanguageCultureInfo(this Enum enumValue)
        {
            var memberInfo = (enumValue.GetType()).GetField(enumValue.ToString());
            // A missing attribute passes null to GetCultureInfo, which throws instead of returning
            // null.
            return CultureInfo.GetCultureInfo(memberInfo?.GetCustomAttribute<LanguageAttribute>()?.CultureCode);
        }

        public static string GetLanguageShortname(this Enum enumValue)
        {
            var memberInfo = (enumValue.GetType()).GetField(enumValue.ToString());
            return memberInfo?.GetCustomAttribute<LanguageAttribute>()?.Shortname;
        }

        public static string GetLanguageFullname(this Enum enumValue)
        {
            var memberInfo = (enumValue.GetType()).GetField(enumValue.ToString());
            return memberInfo?.GetCustomAttribute<LanguageAttribute>()?.Fullname;
        }
    }
}
