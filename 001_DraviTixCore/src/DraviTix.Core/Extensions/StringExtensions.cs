/*
 * Treats null, empty and whitespace-only strings as empty, and IsNotEmpty is its exact negation.
 */
namespace DraviTix.Core.Extensions
{
    public static class StringExtensions
    {
        public static bool IsEmpty(this string str)
            => string.IsNullOrWhiteSpace(str);

        public static bool IsNotEmpty(this string str)
            => !str.IsEmpty();
    }
}
