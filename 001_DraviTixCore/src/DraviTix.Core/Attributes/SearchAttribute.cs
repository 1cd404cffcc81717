/*
 * Holds an interface's display name in three languages and picks one from the current language
 * each time Name is read.
 */
using System;
using DraviTix.Core.Translations;

namespace DraviTix.Core.Attributes
{
    [AttributeUsage(AttributeTargets.Interface)]
    public class SearchAttribute : Attribute
    {
        public string Name
        {
            get
            {
                // Since this runs on each access, Name follows later language switches, and a
                // language other than these three yields an empty string.
                switch (WordsOptions.Instance.CurrentLanguage)
                {
                    case Language.English:
                        return NameEN;
                    case Language.Georgian:
                        return NameGE;
                    case Language.Russian:
                        return NameRU;
                    default:
                        return string.Empty;

                }
            }
        }
        /// <summary>
        /// Only the English name is exposed directly.
        /// </summary>
        public string NameEN { get; private set;  }
        string NameGE { get; set; }
        string NameRU { get; set; }

        public SearchAttribute(string En, string Ge, string Ru)
        {
            NameEN = En;
            NameGE = Ge;
            NameRU = Ru;
        }
    }
}
