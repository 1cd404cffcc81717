/*
 * Lists three languages, each marked with a Language attribute holding four identifying strings
 * for that language.
 */
using DraviTix.Core.Attributes;
using Xamarin.Forms;

namespace DraviTix.Core.Translations
{
    public enum Language
    {
        [Language("en", "en-US", "ENG", "English")]
        English,

        [Language("ka", "ka-GE", "ქართ", "ქართული")]
        Georgian,

        [Language("ru", "ru-RU", "RUS", "Russian")]
        Russian
    }
}
