/*
 * Query parameter whose value is read once, when the parameter is constructed.
 */
using DraviTix.Core.Extensions;
using DraviTix.Core.Translations;

namespace DraviTix.Core.Clients.Parameters
{
    // lang=en|ka|ru, the language the app shows.
    public class LanguageParameter : BaseParameter
    {
        /// <summary>
        /// A parameter built before a language switch keeps the earlier code.
        /// </summary>
        public LanguageParameter() : base("lang", WordsOptions.Instance.CurrentLanguage.GetLanguageCode())
        {
        }
    }
}
