/*
 * Holds the selected UI language as a lazily created singleton. Construction restores the saved
 * choice from ILocalStrings, and the CurrentLanguage setter updates Words.Culture and saves the
 * new value.
 */
using System;
using DraviTix.Core.Extensions;
using DraviTix.Core.Abstractions.Services;
using MPDC.Container;
using DraviTix.Core.Translations;

namespace DraviTix.Core.Translations
{
    public sealed class WordsOptions
    {
        static volatile WordsOptions instance;
        static object syncRoot = new object();

        Language _currentLanguage;

        WordsOptions()
        {
            // A missing or unparseable saved value falls back to English.
            if (Enum.TryParse(MPDCContainer.Instance.Get<ILocalStrings>().Get("Language"), out Language savedLanguage))
            {
                _currentLanguage = savedLanguage;
            } else
            {
                _currentLanguage = Language.English;
            }
            // The culture is applied here so translations match the restored language before any
            // setter call.
            Words.Culture = _currentLanguage.GetLanguageCultureInfo();
        }

        public Language CurrentLanguage
        {
            get
            {
                return _currentLanguage;
            }
            set
            {
                _currentLanguage = value;
                Words.Culture = _currentLanguage.GetLanguageCultureInfo();
                // The language is saved by enum name, which is what the constructor parses back.
                MPDCContainer.Instance.Get<ILocalStrings>().Save("Language", value.ToString());
            }
        }
        
        public static WordsOptions Instance
        {
            get
            {
                // The outer check skips locking once the instance exists. The inner check stops
                // two threads that both saw null from each creating an instance.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new WordsOptions();
                        }
                    }
                }

                return instance;
            }
        }
    }
}
